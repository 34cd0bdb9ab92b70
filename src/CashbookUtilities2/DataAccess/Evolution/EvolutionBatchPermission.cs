/*
 * Describes a row of _etblBatchPermissions recording whether a batch is visible to an agent, and
 * maps it for DapperExtensions. idBatchPermissions is the key and each other property maps to one
 * named column.
 */
using System;
using DapperExtensions.Mapper;

namespace CashbookUtilities2.DataAccess.Evolution
{
    public class EvolutionBatchPermission
    {
        public int BatchPermissionId { get; set; }
        public int BatchId { get; set; }
        public string BatchType { get; set; }
        public string AgentType { get; set; }
        public int AgentId { get; set; }
        public bool BatchVisible { get; set; }
        public DateTime DatePermissionCreated { get; set; }
        public int PermissionCreatedByAgentId { get; set; }
    }

    public class EvolutionBatchPermissionMapper : ClassMapper<EvolutionBatchPermission>
    {
        public EvolutionBatchPermissionMapper()
        {
            // An Identity key means the database assigns the id on insert, and DapperExtensions
            // sets it back on the object rather than taking it from the caller.
            Map(a => a.BatchPermissionId).Column("idBatchPermissions").Key(KeyType.Identity);
            Map(a => a.BatchId).Column("iBatchID");
            Map(a => a.BatchType).Column("cBatchType");
            Map(a => a.AgentType).Column("cAgentType");
            Map(a => a.AgentId).Column("iAgentID");
            Map(a => a.BatchVisible).Column("bBatchVisible");
            Map(a => a.DatePermissionCreated).Column("dDatePermissionCreated");
            Map(a => a.PermissionCreatedByAgentId).Column("iAgentPermissionCreated");
        }

        public override void Table(string tableName)
        {
            // Ignores its argument and always uses _etblBatchPermissions.
            base.Table("_etblBatchPermissions");
        }
    }
}
