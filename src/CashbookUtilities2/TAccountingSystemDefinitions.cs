namespace CashbookUtilities2
{
    /// <summary>
    /// Accounting system considerations
    /// </summary>
    public static class AccountingSystemType
    {
        // must be equall to value in IPICollection.BankAccountID.AccountingSystemID.Constraints
        public const byte astNone                                          = 0;
        public const byte astPastelPartner9 = 1;
        public const byte astPastelXpress9 = 2;
        public const byte astPastelPartner8 = 3;
        public const byte astPastelXpress8 = 4;
        /// <summary>
        /// Any new system ID also needs cases in the three factory methods, or they return null for
        /// it.
        /// </summary>
        public const byte astPastelEvolution = 30;

        // must be equall to value in TUserDetails.UserModules[]
        public const byte modPastelPartner = 1; // (1 << 0)
        /// <summary>
        /// Each module is a single bit, so several can be combined in one value, e.g.
        /// modPastelPartner | modPastelEvolution = 9.
        /// </summary>
        public const byte modPastelXpressStartup = 2; // (1 << 1)
        public const byte modPastelXpress = 4; // (1 << 2)
        public const byte modPastelEvolution = 8; // (1 << 3)

        public static bool IsSQLDatabase(int AAccountingSystemID)
        {
            // Only Evolution counts as SQL; astNone and unknown IDs return false.
            return (AAccountingSystemID == astPastelEvolution);
        }

        public static System.Drawing.Bitmap AccoutingSystemImage(int AAccountingSystemID)
        {
            switch (AAccountingSystemID)
            {
                case astPastelPartner9:
                    return Properties.Resources.Partner2007.ToBitmap();
                case astPastelPartner8:
                    return Properties.Resources.Partner2005.ToBitmap();
                case astPastelXpress9:
                    return Properties.Resources.xpress2007.ToBitmap();
                case astPastelXpress8:
                    return Properties.Resources.xpress2005.ToBitmap();
                case astPastelEvolution:
                    return Properties.Resources.Evolution.ToBitmap();
                // Callers must handle null for astNone and for any unlisted ID.
                default:
                    // no accounting system selected, return null
                    return null;
            }
        }

        public static int MaxDescriptionLength(int AAccountingSystemID)
        {
            switch (AAccountingSystemID)
            {
                case astPastelEvolution: return 35;
                // astNone and unknown IDs also get 36.
                default: return 36; // same for all Pastel Accounting Systems
            }
        }

        public static int MaxReferenceLength(int AAccountingSystemID)
        {
            switch (AAccountingSystemID)
            {
                case astPastelEvolution: return 15;
                // astNone and unknown IDs also get 8.
                default: return 8; // same for all Pastel Accounting Systems
            }
        }
    }

    /// <summary>
    /// Factory to create classes that instantiate calsses that interface with a specific Pastel Accounting System
    /// </summary>
    public static class TAccountingSystemFactory
    {
        /// <summary>
        /// CreateTAccountingSystem returns a class instance that interfaces with a specific Pastel Accounting System
        /// </summary>
        /// <param name="ACompany"></param>
        /// <returns></returns>
        public static TAccountingSystem CreateTAccountingSystem(TCompany ACompany)
        {
            // create specific interface class
            TAccountingSystem lAccountingSystem = null;
            // Unknown IDs, astNone included, return null and leave ACompany.AccountingSystem as it
            // was, so an earlier instance stays attached.
            switch (ACompany.AccountingSystemID)
            {
                case AccountingSystemType.astPastelPartner9:
                case AccountingSystemType.astPastelPartner8:
                case AccountingSystemType.astPastelXpress9:
                case AccountingSystemType.astPastelXpress8:
                    // Partner and Xpress, versions 8 and 9, share one implementation; only
                    // Evolution gets its own.
                    lAccountingSystem = new TPastelAccounting(ACompany);
                    break;
                case AccountingSystemType.astPastelEvolution:
                    lAccountingSystem = new TPastelEvolution(ACompany);
                    break;
                default:
                    return null;
            }

            // set accounting system instance
            ACompany.AccountingSystem = lAccountingSystem;

            // return result
            return lAccountingSystem;
        }

        /// <summary>
        /// CreateFiscalCalendar returns a class instance that interfaces with a specific Pastel Accounting System
        /// </summary>
        /// <param name="ACompany"></param>
        /// <returns></returns>
        public static TelneMex.TAccountingFiscalCalendar CreateTAccountingFiscalCalendar(TCompany ACompany)
        {
            // create specific interface class
            switch (ACompany.AccountingSystemID)
            {
                case AccountingSystemType.astPastelPartner9:
                case AccountingSystemType.astPastelPartner8:
                case AccountingSystemType.astPastelXpress9:
                case AccountingSystemType.astPastelXpress8:
                    // This needs ACompany.AccountingSystem to be assigned already;
                    // CreateTAccountingSystem does that before returning. Otherwise this throws
                    // NullReferenceException.
                    return new landanix.BtLibA.Pastel.TPastelAccountingFiscalCalendar(ACompany.AccountingSystem.GetDatabaseConnection());
                case AccountingSystemType.astPastelEvolution:
                    return new EvbeVia.TPastelEvolutionFiscalCalendar(ACompany.AccountingSystem.GetDatabaseConnection());
                default:
                    return null;
            }
        }

        /// <summary>
        /// CreateTAXTable returns a class instance that interfaces with a specific Pastel Accounting System
        /// </summary>
        /// <param name="ACompany"></param>
        /// <returns></returns>
        public static TelneMex.TAccountingTAXTable CreateTAccountingTAXTable(TCompany ACompany)
        {
            // create specific interface class
            switch (ACompany.AccountingSystemID)
            {
                case AccountingSystemType.astPastelPartner9:
                case AccountingSystemType.astPastelPartner8:
                case AccountingSystemType.astPastelXpress9:
                case AccountingSystemType.astPastelXpress8:
                    // This has the same precondition as the fiscal calendar:
                    // ACompany.AccountingSystem must already be assigned.
                    return new landanix.BtLibA.Pastel.TPastelAccountingTAXTable(ACompany.AccountingSystem.GetDatabaseConnection());
                case AccountingSystemType.astPastelEvolution:
                    return new EvbeVia.TPastelEvolutionTTAXTable(ACompany.AccountingSystem.GetDatabaseConnection());
                default:
                    return null;
            }
        }

    }
}
