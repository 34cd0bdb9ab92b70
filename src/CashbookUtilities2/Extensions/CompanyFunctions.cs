/*
 * Tells whether a company's accounting system id is 30; a null company yields null, so the result
 * is false.
 */
using CashbookUtilities2.Model;

namespace CashbookUtilities2.Extensions
{
    public static class CompanyFunctions
    {
        public static bool IsPastelEvolutionCompany(this Company company)
        {
            int? accountingSystemId = (int?)company?.AccountingSystemId;

            return accountingSystemId == 30;
        }
    }
}
