/*
 * Reports whether a company card is focused; a focused row handle below zero means none.
 */
using DevExpress.XtraGrid.Views.Card;

namespace CashbookUtilities2.Extensions
{
    public static class CompanyCardViewFunctions
    {
        public static bool IsCompanySelected(this CardView card)
        {
            return card.FocusedRowHandle >= 0;
        }
    }
}
