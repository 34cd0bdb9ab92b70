/*
 * Loads an agent by id through DapperExtensions on the caller's open transaction. It returns null
 * when no row matches and the first row if several match.
 */
using System.Linq;
using CashbookUtilities2.DataAccess.Evolution;
using DapperExtensions;
using EvbeVia;

namespace CashbookUtilities2.Extensions.EvolutionDapper
{
    public static class EvolutionAgentFunctions
    {
        public static EvolutionAgent Find(EvolutionDatabaseTransaction transaction, int agentId)
        {
            IFieldPredicate predicate = Predicates.Field<EvolutionAgent>(f => f.AgentId, Operator.Eq, agentId);
            var agents = transaction.Connection.GetList<EvolutionAgent>(predicate: predicate, transaction: transaction.Transaction);
            return agents.FirstOrDefault();
        }
    }
}
