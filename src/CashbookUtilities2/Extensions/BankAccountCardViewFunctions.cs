/*
 * Reports whether a bank account card is focused; any focused row handle below zero counts as
 * none.
 */
using DevExpress.XtraGrid.Views.Card;

namespace CashbookUtilities2.Extensions
{
    public static class BankAccountCardViewFunctions
    {
        public static bool IsBankAccountSelected(this CardView card)
        {
            return card.FocusedRowHandle >= 0;
        }
    }
}
