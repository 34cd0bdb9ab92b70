/*
 * Lists amount filters for imports, each with a Description text, plus the prefix types None,
 * General and PaymentsAndReceipts.
 */
using System.ComponentModel;

namespace CashbookUtilities2.ImportLogic
{
    public enum ImportAmountFilter
    {
        [Description("All Transactions")]
        All,

        [Description("Deposits Only")]
        DepositsOnly,

        [Description("Payments Only")]
        PaymentsOnly
    }

    public enum TPrefixType
    {
        None,
        General,
        PaymentsAndReceipts
    }
}
