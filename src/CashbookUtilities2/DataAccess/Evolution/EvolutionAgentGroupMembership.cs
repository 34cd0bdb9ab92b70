/*
 * Maps rows of _rtblAgentGroupMembers, each linking one agent id to one group id, for
 * DapperExtensions, with the table name fixed by the Table override.
 */
using DapperExtensions.Mapper;

namespace CashbookUtilities2.DataAccess.Evolution
{
    public class EvolutionAgentGroupMembership
    {
        public int AgentId { get; set; }
        public int GroupId { get; set; }
    }

    public class EvolutionAgentGroupMembershipMapper : ClassMapper<EvolutionAgentGroupMembership>
    {
        public EvolutionAgentGroupMembershipMapper()
        {
            Map(a => a.AgentId).Column("iAgentID");
            Map(a => a.GroupId).Column("iGroupID");
        }

        public override void Table(string tableName)
        {
            base.Table("_rtblAgentGroupMembers");
        }
    }
}
