namespace landanix.BtLibA.Pastel
{
    /// <summary>
    /// The multi-currency settings of a Pastel company: its home currency.
    /// </summary>
    public class TMultiCurrency
    {
        /// <summary>
        /// Both values are stored as given, with no checks, and cannot be changed after
        /// construction.
        /// </summary>
        public TMultiCurrency(TPastelDatabaseConnection APastelDatabaseConnection, string AHomeCurrency)
        {
            PastelDatabaseConnection = APastelDatabaseConnection;
            HomeCurrency = AHomeCurrency;
        }

        public TPastelDatabaseConnection PastelDatabaseConnection { get; }

        public string HomeCurrency { get; }
    }
}
