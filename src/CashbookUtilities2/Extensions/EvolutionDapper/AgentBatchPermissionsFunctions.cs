/*
 * Writes a batch visibility row for the company's agent inside a caller's open Evolution
 * transaction. It loads the agent. If the agent uses group defaults, it looks for one of the
 * agent's groups that can see batches and writes the row for that group. Otherwise, or if no such
 * group exists, it writes the row for the agent itself. Nothing is written when the chosen
 * settings hide all batches.
 */
using System;
using System.Linq;
using CashbookUtilities2.DataAccess.Evolution;
using DapperExtensions;
using EvbeVia;
using RadiusCSharp.Core.Dates;

namespace CashbookUtilities2.Extensions.EvolutionDapper
{
    public static class AgentBatchPermissionsFunctions
    {
        public static void CreateBatchPermissions(EvolutionDatabaseTransaction transaction, int agentId, int batchId)
        {
            // Evolution Agent:
            EvolutionAgent agent = EvolutionAgentFunctions.Find(transaction, agentId);
            // A missing agent throws rather than returning, so no permission row is written.
            if (agent == null)
            {
                throw new Exception($"Could not find user for id: {agentId}. Please specify a valid integration user on the Edit Company screen.");
            }

            IEvolutionBatchVisibility batchVisibility = agent;
            string agentType = "A";
            // UseGroupDefaults will be Y when the Agent's permission are set-up with Use group defaults. Then load the Group.
            if (agent.UseGroupDefaults)
            {
                // For example, an agent whose only group has NoBatchesVisible set gets null here.
                // The agent's own flags then apply and the type stays "A".
                batchVisibility = FindAgentGroup(transaction, agent);
                agentType = batchVisibility != null ? "G" : agentType;
                batchVisibility = batchVisibility ?? agent;
            }

            // No Batches   => Don't assign.

            if (batchVisibility.NoBatchesVisible) return;

            // The owner id is agentId for type A and the group id for type G;
            // PermissionCreatedByAgentId is the agent in both cases.
            EvolutionBatchPermission batchPermission = new EvolutionBatchPermission
            {
                AgentId = batchVisibility is EvolutionAgent ? agentId : ((EvolutionAgentGroup)batchVisibility).GroupId,
                AgentType = agentType,
                BatchId = batchId,
                BatchType = "C",
                BatchVisible = true,
                DatePermissionCreated = ClockFunctions.NowZa(),
                PermissionCreatedByAgentId = agentId
            };

            transaction.Connection.Insert(batchPermission, transaction.Transaction);

        }

        private static IEvolutionBatchVisibility FindAgentGroup(EvolutionDatabaseTransaction transaction, EvolutionAgent agent)
        {
            EvolutionAgentGroupMembership[] memberships = EvolutionAgentGroupFunctions.AgentGroupMemberships(transaction, agent.AgentId);

            EvolutionAgentGroup[] groups = EvolutionAgentGroupFunctions.ListGroups(transaction, memberships);

            IEvolutionBatchVisibility agentGroup = groups.FirstOrDefault(a => a.NoBatchesVisible == false);

            return agentGroup;
        }
    }
}
