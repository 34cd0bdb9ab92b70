/*
 * Maps an agent group's batch-visibility flags from _rtblAgentGroups onto EvolutionAgentGroup for
 * DapperExtensions, renaming each property to its column name.
 */
using DapperExtensions.Mapper;
using System.Data.Common;

namespace CashbookUtilities2.DataAccess.Evolution
{
    public class EvolutionAgentGroup : IEvolutionBatchVisibility
    {
        public int GroupId { get; set; }
        public bool AllBatchesVisible { get; set; }
        public bool OwnBatchesOnly { get; set; }
        public bool NoBatchesVisible { get; set; }
    }

    public class EvolutionAgentGroupMapper : ClassMapper<EvolutionAgentGroup>
    {
        public EvolutionAgentGroupMapper()
        {
            Map(a => a.GroupId).Column("idAgentGroups");
            Map(a => a.AllBatchesVisible).Column("bCBGrpAllVisible");
            Map(a => a.NoBatchesVisible).Column("bCBGrpNoneVisible");
            Map(a => a.OwnBatchesOnly).Column("bCBGrpAgentVisible");
        }

        /// <summary>
        /// Ignores tableName and always uses _rtblAgentGroups.
        /// </summary>
        public override void Table(string tableName)
        {
            base.Table("_rtblAgentGroups");
        }
    }
}
