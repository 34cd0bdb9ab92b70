/*
 * Reads agent groups and group memberships through DapperExtensions inside the caller's
 * transaction. AgentGroupMemberships and ListGroups are used in sequence: first the membership
 * rows for an agent, then the groups those rows point to.
 */
using System.Linq;
using CashbookUtilities2.DataAccess.Evolution;
using DapperExtensions;
using EvbeVia;

namespace CashbookUtilities2.Extensions.EvolutionDapper
{
    public static class EvolutionAgentGroupFunctions
    {
        public static EvolutionAgentGroup Find(EvolutionDatabaseTransaction transaction, int agentGroupId)
        {
            IFieldPredicate predicate = Predicates.Field<EvolutionAgentGroup>(f => f.GroupId, Operator.Eq, agentGroupId);
            var agentGroups = transaction.Connection.GetList<EvolutionAgentGroup>(predicate: predicate, transaction: transaction.Transaction);
            return agentGroups.FirstOrDefault();
        }

        /// <summary>
        /// Returns every membership row for the agent, or an empty array if the agent belongs to no
        /// group.
        /// </summary>
        public static EvolutionAgentGroupMembership[] AgentGroupMemberships(EvolutionDatabaseTransaction transaction, int agentId)
        {
            IFieldPredicate predicate =
                Predicates.Field<EvolutionAgentGroupMembership>(f => f.AgentId, Operator.Eq, agentId);

            var result =
                transaction.Connection.GetList<EvolutionAgentGroupMembership>(predicate: predicate,
                    transaction: transaction.Transaction).ToArray();

            return result;
        }

        public static EvolutionAgentGroup[] ListGroups(EvolutionDatabaseTransaction transaction,
            EvolutionAgentGroupMembership[] memberships)
        {
            int[] groupIds = memberships.Select(a => a.GroupId).ToArray();
            // Returns early on an empty id list, so no query is built with an empty value list.
            if (groupIds.Length == 0)
                return new EvolutionAgentGroup[0];

            // Passing an int array with Operator.Eq makes DapperExtensions build an IN list. For
            // example, groups 3 and 7 become GroupId IN (3, 7).
            IFieldPredicate IdPredicate = Predicates.Field<EvolutionAgentGroup>(f => f.GroupId, Operator.Eq, groupIds);

            var predicateGroup = Predicates.Group(GroupOperator.And, IdPredicate);

            var groups = transaction.Connection.GetList<EvolutionAgentGroup>(predicateGroup, transaction: transaction.Transaction);

            var result = groups.ToArray();

            return result;
        }
    }
}
