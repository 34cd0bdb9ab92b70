/*
 * Maps an agent row of the _rtblAgents table onto EvolutionAgent for DapperExtensions, so that the
 * agent's batch-visibility flags can be read through IEvolutionBatchVisibility.
 * EvolutionAgentMapper binds each property to its column and fixes the table name.
 */
using DapperExtensions.Mapper;

namespace CashbookUtilities2.DataAccess.Evolution
{
    /// <summary>
    /// Table Name: _rtblAgents
    /// </summary>
    public class EvolutionAgent
    :IEvolutionBatchVisibility
    {
        public int AgentId { get; set; }

        public string AgentName { get; set; }

        public bool AllBatchesVisible { get; set; }

        public bool NoBatchesVisible { get; set; }

        public bool OwnBatchesOnly { get; set; }

        public bool UseGroupDefaults { get; set; }
    }

    public class EvolutionAgentMapper : ClassMapper<EvolutionAgent>
    {
        public EvolutionAgentMapper()
        {
            Map(a => a.AgentId).Column("idAgents");
            Map(a => a.AgentName).Column("cAgentName");
            Map(a => a.AllBatchesVisible).Column("bCBAgAllVisible");
            Map(a => a.NoBatchesVisible).Column("bCBAgNoneVisible");
            Map(a => a.OwnBatchesOnly).Column("bCBAgOwnVisible");
            Map(a => a.UseGroupDefaults).Column("bCBUseGrpDefaults");
        }

        /// <summary>
        /// Ignores the name passed in and always binds the mapper to _rtblAgents.
        /// </summary>
        public override void Table(string tableName)
        {
            base.Table("_rtblAgents");
        }
    }
}
