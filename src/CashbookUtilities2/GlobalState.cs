/*
 * Holds application constants and a demo export counter kept in the registry as a single character
 * after a fixed text prefix.
 */
using CashbookUtilities2.Tools;

namespace CashbookUtilities2
{
    public static class GlobalState
    {
        public const byte ApplicationId = 1;
        public const int DemoExportLimit = 75;

        public const int NumberOfDaysWarning = 30;

        public static int NumberOfTransactionsExported
        {
            get
            {
                // The prefix is 21 characters long, so index 21 holds the counter character; its
                // code point minus 21 gives the count, so code point 31 reads as 10.
                return
                       char.ConvertToUtf32(RegistryHelperFunctions.ReadStringValue("Database ID", "Microsoft Access ID: " + ((char)('A' - 44)), true), 21) - 21;
            }
            set
            {
                // Clamping keeps the stored count at 75 or below, so the character code stays at
                // 96 or below.
                if (value > DemoExportLimit) value = DemoExportLimit;

                RegistryHelperFunctions.SetRegistryStringValue("Database ID",
                                                               "Microsoft Access ID: " +
                                                               char.ConvertFromUtf32(value + 21));
            }
        }
    }
}
