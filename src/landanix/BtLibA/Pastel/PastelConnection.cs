/*
 * Maps each logical Pastel column to the physical column name used by the selected Pastel version,
 * so query code can ask for a field by meaning and get the name that fits the connected database.
 * One object holds the version, set at construction and changeable through PastelVersionDB, and
 * every version-aware method reads it on each call. In those switches v6 and v7 share one set of
 * names, and the default branch serves v8, v9 and vNone alike. Period, line and column numbers
 * become part of a name through .NET custom numeric format strings, where 0 forces a digit and #
 * drops a leading zero.
 */
using System;

using landanix.Database;

namespace landanix.BtLibA.Pastel
{
    public class TPastelFieldNames
    {
        private TPastelVersion FPastelVersionDB = TPastelVersion.vNone;

        public TPastelFieldNames(TPastelVersion APastelVersion)
        {
            this.FPastelVersionDB = APastelVersion;
        }

        /// <summary>
        /// Setting this changes every name returned afterwards; strings already handed out keep the
        /// old version's names.
        /// </summary>
        public TPastelVersion PastelVersionDB
        {
            get
            {
                return FPastelVersionDB;
            }
            set
            {
                FPastelVersionDB = value;
            }
        }

        /// <summary>
        /// Throws only for vNone. None of the name methods call it, and they give the v8/v9 names
        /// for vNone, so call this first wherever an undefined version must be rejected rather than
        /// silently mapped.
        /// </summary>
        public void CheckPastelVersion()
        {
            if (FPastelVersionDB == TPastelVersion.vNone)
                throw new System.Exception("The Pastel Version must be defined!");
        }

        #region Ledger Functions

        public string GL_FinancialCategory()
        {
            return "FinancialCategory";
        }

        /// <summary>
        /// The 00 placeholders always give two digits: period 3 gives BalanceLast03 and period 12
        /// gives BalanceLast12. There is no version switch, so every version gets the same name.
        /// </summary>
        public string GL_LastYearBalance(int APeriod)
        {
            return APeriod.ToString("BalanceLast00");
        }

        /// <summary>
        /// Same two-digit padding as GL_LastYearBalance: period 1 gives BalanceThis01.
        /// </summary>
        public string GL_ThisYearBalance(int APeriod)
        {
            return APeriod.ToString("BalanceThis00");
        }

        /// <summary>
        /// TPastelApplication.GetGLAccountTaxDefaults builds its LedgerMaster filter from this
        /// name, so that lookup depends on the version being set correctly.
        /// </summary>
        public string GL_AccountNumber()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Number";
                case TPastelVersion.v7:
                    return "Number";
                default:
                    return "AccNumber";
            }
        }

        /// <summary>
        /// Read by GetGLAccountTaxDefaults both as a selected column and when it pulls the tax type
        /// out of the returned row.
        /// </summary>
        public string GL_TaxType()
        {
            return "TaxType";
        }

        public string GL_DefaultTax()
        {
            return "DefaultTax";
        }

        public string GL_NumberSubAccs()
        {
            return "NumberSubAccs";
        }

        public string GL_TRN_CurrCode()
        {
            return "CurrCode";
        }

        public string GL_DiscFlag()
        {
            return "DiscFlag";
        }

        public string GL_GDC()
        {
            return "GDC";
        }


        public string GL_TRN_Reference()
        {
            return "Refrence";
        }

        public string GL_EntryType()
        {
            return "EType";
        }

        public string GL_TRN_Date()
        {
            return "DDate";
        }

        public string GL_TRN_Description()
        {
            return "Description";
        }

        public string GL_TRN_LinkAcc()
        {
            return "LinkAcc";
        }

        /// <summary>
        /// v6/v7 use the plain Description column, which is the same name that GL_TRN_Description
        /// returns for every version; only v8/v9 have a distinct AccDesc.
        /// </summary>
        public string GL_AccDesc()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Description";
                case TPastelVersion.v7:
                    return "Description";
                default:
                    return "AccDesc";
            }
        }

        public string GL_CompanyName()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "CompanyName";
                case TPastelVersion.v7:
                    return "CompanyName";
                default:
                    return "CoName";
            }
        }

        /// <summary>
        /// For v6 and v7 this returns an empty string instead of a column name, so a caller gets no
        /// transfer-account column to query for those versions.
        /// </summary>
        public string GL_TransferAcc()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "";
                case TPastelVersion.v7:
                    return "";
                default:
                    return "TransferAcc";
            }
        }

        /// <summary>
        /// Padding is done by hand instead of with a format string: 5 gives TaxPercentage05 on
        /// v6/v7 and TaxPercent05 otherwise, while 12 gets no extra zero. Any number below 10,
        /// negatives included, gets the 0 prefix.
        /// </summary>
        public string GL_TaxPercentn(int ANumber)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "TaxPercentage" + (ANumber < 10 ? "0" : "") + ANumber.ToString();
                case TPastelVersion.v7:
                    return "TaxPercentage" + (ANumber < 10 ? "0" : "") + ANumber.ToString();
                default:
                    return "TaxPercent" + (ANumber < 10 ? "0" : "") + ANumber.ToString();
            }
        }

        /// <summary>
        /// Padding differs by version here, unlike GL_TaxPercentn: v6/v7 use #0, so 5 gives
        /// TaxDesc5 and 12 gives TaxDesc12, while the default 00 gives TaxDesc05.
        /// </summary>
        public string GL_TaxDescn(int ANumber)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return ANumber.ToString("TaxDesc#0");
                case TPastelVersion.v7:
                    return ANumber.ToString("TaxDesc#0");
                default:
                    return ANumber.ToString("TaxDesc00");
            }
        }

        /// <summary>
        /// On v6/v7 this gives the same column as GL_CurrentPeriod; only v8/v9 have a separate
        /// Per13Processing column.
        /// </summary>
        public string GL_Per13Processing()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "CurrentPeriod";
                case TPastelVersion.v7:
                    return "CurrentPeriod";
                default:
                    return "Per13Processing";
            }
        }

        public string GL_CurrentPeriod()
        {
            return "CurrentPeriod";
        }

        public string GL_NumberPeriodsThis()
        {
            return "NumberPeriodsThis";
        }

        public string GL_NumberPeriodsLast()
        {
            return "NumberPeriodsLast";
        }

        /// <summary>
        /// On v6/v7 the number sits inside the name: 3 gives PeriodDesc03Last. The default branch
        /// hard-codes period 8 as PerDesclast08 with a lower-case l; every other period formats as
        /// PerDescLast plus two digits, for example 3 gives PerDescLast03.
        /// </summary>
        public string GL_PerDescLastn(int APeriodNumber)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriodNumber.ToString("PeriodDesc0#Last");
                case TPastelVersion.v7:
                    return APeriodNumber.ToString("PeriodDesc0#Last");
                default:
                    return (APeriodNumber == 8) ? "PerDesclast08" : APeriodNumber.ToString("PerDescLast0#");
            }
        }

        /// <summary>
        /// Same layout as GL_PerDescLastn but with no special period: 4 gives PeriodDesc04This on
        /// v6/v7 and PerDescThis04 otherwise.
        /// </summary>
        public string GL_PerDescThisn(int APeriodNumber)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriodNumber.ToString("PeriodDesc0#This");
                case TPastelVersion.v7:
                    return APeriodNumber.ToString("PeriodDesc0#This");
                default:
                    return APeriodNumber.ToString("PerDescThis0#");
            }
        }

        /// <summary>
        /// Use this to get the end date for a period.
        /// </summary>
        public string GL_PerEndLastn(int APeriodNumber)
        {
        // On v6/v7 the year word follows the number and on v8/v9 it comes before it: period 7
        // gives PeriodEnd07Last or PerEndLast07.
        switch (PastelVersionDB)
        {
            case TPastelVersion.v6:
                return APeriodNumber.ToString("PeriodEnd0#Last");
            case TPastelVersion.v7:
                return APeriodNumber.ToString("PeriodEnd0#Last");
            default:
                return APeriodNumber.ToString("PerEndLast0#");
            }
        }

        /// <summary>
        /// Use this to get the end date for a period.
        /// </summary>
        public string GL_PerEndThisn(int APeriodNumber)
        {
            // Period 11 gives PeriodEnd11This on v6/v7 and PerEndThis11 otherwise; 0# pads
            // one-digit periods to two digits.
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriodNumber.ToString("PeriodEnd0#This");
                case TPastelVersion.v7:
                    return APeriodNumber.ToString("PeriodEnd0#This");
                default:
                    return APeriodNumber.ToString("PerEndThis0#");
            }
        }

        /// <summary>
        /// Use this to get the start date for a period.
        /// </summary>
        public string GL_PerStartLastn(int APeriodNumber)
        {
            // Built like the end-date names: period 2 gives PeriodStart02Last on v6/v7 and
            // PerStartLast02 otherwise.
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriodNumber.ToString("PeriodStart0#Last");
                case TPastelVersion.v7:
                    return APeriodNumber.ToString("PeriodStart0#Last");
                default:
                    return APeriodNumber.ToString("PerStartLast0#");
            }
        }

        /// <summary>
        /// Use this to get the start date for a period.
        /// </summary>
        public string GL_PerStartThisn(int APeriodNumber)
        {
            // Period 2 gives PeriodStart02This on v6/v7 and PerStartThis02 otherwise.
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriodNumber.ToString("PeriodStart0#This");
                case TPastelVersion.v7:
                    return APeriodNumber.ToString("PeriodStart0#This");
                default:
                    return APeriodNumber.ToString("PerStartThis0#");
            }
        }

        /// <summary>
        /// This is the ledger transaction period column. History_Period uses Period rather than Per
        /// on v6/v7, so the two are not interchangeable even though both give PPeriod on v8/v9.
        /// </summary>
        public string GL_Period()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Per";
                case TPastelVersion.v7:
                    return "Per";
                default:
                    return "PPeriod";
            }
        }

        public string GL_TRN_Amount()
        {
            return "Amount";
        }

        /// <summary>
        /// On v8/v9 the transaction account column has the same name as GL_AccountNumber
        /// (AccNumber); on v6/v7 the two differ (Acc versus Number).
        /// </summary>
        public string GL_TRN_AccountNumber()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Acc";
                case TPastelVersion.v7:
                    return "Acc";
                default:
                    return "AccNumber";
            }
        }

        #endregion

        #region Debtors

        /// <summary>
        /// #0# keeps at least two digits: period 3 gives CurrLastBal03 on v6/v7 and
        /// CurrBalanceLast03 otherwise; 13 gives CurrLastBal13.
        /// </summary>
        public string AR_CurrLastYearSalesBalance(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriod.ToString("CurrLastBal#0#");
                case TPastelVersion.v7:
                    return APeriod.ToString("CurrLastBal#0#");
                default:
                    return APeriod.ToString("CurrBalanceLast#0#");
            }
        }

        /// <summary>
        /// On v8/v9 the result is identical to AR_SalesLast for the same period; only v6/v7 use the
        /// separate LastSalesBal name.
        /// </summary>
        public string AR_LastYearSalesBalance(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriod.ToString("LastSalesBal#0#");
                case TPastelVersion.v7:
                    return APeriod.ToString("LastSalesBal#0#");
                default:
                    return APeriod.ToString("SalesLast#0#");
            }
        }

        /// <summary>
        /// The v6 and v7 labels are empty and fall through to default, so every version gets the
        /// same name: column 2 gives Ageing02. The same fall-through pattern appears in the methods
        /// that follow.
        /// </summary>
        public string AR_Ageing(int AColumn)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                case TPastelVersion.v7:
                default:
                    return AColumn.ToString("Ageing#0#");
            }
        }

        public string AR_UserDefined(int AColumn)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                case TPastelVersion.v7:
                default:
                    return AColumn.ToString("UserDefined#0#");
            }
        }

        /// <summary>
        /// Same for every version: period 5 gives BalanceThis05.
        /// </summary>
        public string AR_BalanceThis(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                case TPastelVersion.v7:
                default:
                    return APeriod.ToString("BalanceThis#0#");
            }
        }

        public string AR_BalanceLast(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                case TPastelVersion.v7:
                default:
                    return APeriod.ToString("BalanceLast#0#");
            }
        }

        public string AR_SalesThis(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                case TPastelVersion.v7:
                default:
                    return APeriod.ToString("SalesThis#0#");
            }
        }

        public string AR_SalesLast(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                case TPastelVersion.v7:
                default:
                    return APeriod.ToString("SalesLast#0#");
            }
        }

        public string AR_CurrBalanceThis(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                case TPastelVersion.v7:
                default:
                    return APeriod.ToString("CurrBalanceThis#0#");
            }
        }

        /// <summary>
        /// On v8/v9 this returns exactly what AR_BalanceLast returns; v6/v7 use the shorter LastBal
        /// prefix, for example LastBal05.
        /// </summary>
        public string AR_LastYearBalance(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriod.ToString("LastBal#0#");
                case TPastelVersion.v7:
                    return APeriod.ToString("LastBal#0#");
                default:
                    return APeriod.ToString("BalanceLast#0#");
            }
        }

        /// <summary>
        /// On v8/v9 customer accounts are keyed by CustomerCode, while v6/v7 use Number, the same
        /// name as GL_AccountNumber on those versions.
        /// </summary>
        public string AR_AccountNumber()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Number";
                case TPastelVersion.v7:
                    return "Number";
                default:
                    return "CustomerCode";
            }
        }

        /// <summary>
        /// Every branch returns TaxCode, unlike GL_TaxType, which returns TaxType.
        /// </summary>
        public string AR_TaxType()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "TaxCode";
                case TPastelVersion.v7:
                    return "TaxCode";
                default:
                    return "TaxCode";
            }
        }

        public string AR_Cell()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Cell";
                case TPastelVersion.v7:
                    return "Cell";
                default:
                    return "Cell";
            }
        }

        public string AR_PaymentTerms()
        {
            return "PaymentTerms";
        }

        public string AR_LastCreditDate()
        {
            return "LastCrDate";
        }

        public string AR_Blocked()
        {
            return "Blocked";
        }

        public string AR_Contact()
        {
            return "Contact";
        }

        /// <summary>
        /// On v6/v7 the # placeholder drops a zero value entirely: 1 gives Address1 and 0 gives
        /// just Address. The default 0# always gives two digits, so 1 gives DelAddress01. On v6/v7
        /// delivery and postal lines share the Address names, so only the table being queried tells
        /// them apart.
        /// </summary>
        public string AR_DeliveryAddress(int ALineNumber)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return ALineNumber.ToString("Address#");
                case TPastelVersion.v7:
                    return ALineNumber.ToString("Address#");
                default:
                    return ALineNumber.ToString("DelAddress0#");
            }
        }

        /// <summary>
        /// On v8/v9, 2 gives PostAddress02; on v6/v7 the name is identical to AR_DeliveryAddress.
        /// </summary>
        public string AR_PostalAddress(int ALineNumber)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return ALineNumber.ToString("Address#");
                case TPastelVersion.v7:
                    return ALineNumber.ToString("Address#");
                default:
                    return ALineNumber.ToString("PostAddress0#");
            }
        }

        /// <summary>
        /// On v6/v7 this is the generic Code column that several other code lookups also return, so
        /// the table the caller opens decides its meaning.
        /// </summary>
        public string AR_DeliveryAddressCode()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Code";
                case TPastelVersion.v7:
                    return "Code";
                default:
                    return "CustDelivCode";
            }
        }

        public string AR_AccDesc()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Description";
                case TPastelVersion.v7:
                    return "Description";
                default:
                    return "CustomerDesc";
            }
        }

        public string AR_Category()
        {
            return "Category";
        }

        public string AR_OpenItem()
        {
            return "OpenItem";
        }

        /// <summary>
        /// Returns Code on v6/v7, like AR_DeliveryAddressCode and IC_CategoryCode; on v8/v9 each
        /// has its own name.
        /// </summary>
        public string AR_CustomerCategoryCode()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Code";
                case TPastelVersion.v7:
                    return "Code";
                default:
                    return "CCCode";
            }
        }

        public string AR_CustomerCategoryDescription()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Description";
                case TPastelVersion.v7:
                    return "Description";
                default:
                    return "CCDesc";
            }
        }
        #endregion

        #region Creditors

        /// <summary>
        /// Gives the same names as AR_BalanceThis on every version; supplier and customer lookups
        /// are kept as separate methods.
        /// </summary>
        public string AP_BalanceThis(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                case TPastelVersion.v7:
                default:
                    return APeriod.ToString("BalanceThis#0#");
            }
        }

        public string AP_SalesThis(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                case TPastelVersion.v7:
                default:
                    return APeriod.ToString("SalesThis#0#");
            }
        }

        public string AP_CurrBalanceThis(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                case TPastelVersion.v7:
                default:
                    return APeriod.ToString("CurrBalanceThis#0#");
            }
        }

        /// <summary>
        /// On v6/v7 the prefix is CurrLastBalance, longer than the CurrLastBal used by the customer
        /// version; on v8/v9 both return CurrBalanceLast, for example period 4 gives
        /// CurrBalanceLast04.
        /// </summary>
        public string AP_CurrLastYearSalesBalance(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriod.ToString("CurrLastBalance#0#");
                case TPastelVersion.v7:
                    return APeriod.ToString("CurrLastBalance#0#");
                default:
                    return APeriod.ToString("CurrBalanceLast#0#");
            }
        }

        /// <summary>
        /// On v6/v7 period 4 gives LastSalesBalance04; on v8/v9 it gives SalesLast04, matching
        /// AR_LastYearSalesBalance.
        /// </summary>
        public string AP_LastYearSalesBalance(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriod.ToString("LastSalesBalance#0#");
                case TPastelVersion.v7:
                    return APeriod.ToString("LastSalesBalance#0#");
                default:
                    return APeriod.ToString("SalesLast#0#");
            }
        }

        /// <summary>
        /// On v6/v7 period 4 gives LastBalance04; on v8/v9 it gives BalanceLast04, the same as the
        /// customer version.
        /// </summary>
        public string AP_LastYearBalance(int APeriod)
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return APeriod.ToString("LastBalance#0#");
                case TPastelVersion.v7:
                    return APeriod.ToString("LastBalance#0#");
                default:
                    return APeriod.ToString("BalanceLast#0#");
            }
        }

        /// <summary>
        /// Supplier accounts are keyed by SupplCode on v8/v9 and by Number on v6/v7.
        /// </summary>
        public string AP_AccountNumber()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Number";
                case TPastelVersion.v7:
                    return "Number";
                default:
                    return "SupplCode";
            }
        }

        public string AP_OpenItem()
        {
            return "OpenItem";
        }

        public string AP_AccDesc()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Description";
                case TPastelVersion.v7:
                    return "Description";
                default:
                    return "SupplDesc";
            }
        }
        #endregion

        #region Job Costing

        /// <summary>
        /// v6/v7 again use the generic Code and Description columns for job costing, while v8/v9
        /// prefix them with Job or JC.
        /// </summary>
        public string JC_JobCode()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Code";
                case TPastelVersion.v7:
                    return "Code";
                default:
                    return "JobCode";
            }
        }

        public string JC_JCDesc()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Description";
                case TPastelVersion.v7:
                    return "Description";
                default:
                    return "JCDesc";
            }
        }
        #endregion

        #region Inventory Control

        /// <summary>
        /// IC_ItemDesc has no switch and stays Description on every version; only the code column
        /// is renamed.
        /// </summary>
        public string IC_ItemCode()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Code";
                case TPastelVersion.v7:
                    return "Code";
                default:
                    return "ItemCode";
            }
        }

        public string IC_ItemDesc()
        {
            return "Description";
        }

        /// <summary>
        /// Two-digit padding on every version: period 1 gives QtySellThis01.
        /// </summary>
        public string IC_QtySellThis(int APeriod)
        {
            return APeriod.ToString("QtySellThis00");
        }

        public string IC_StoreCode()
        {
            return "StoreCode";
        }

        public string IC_Category()
        {
            return "Category";
        }

        public string IC_CategoryCode()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Code";
                case TPastelVersion.v7:
                    return "Code";
                default:
                    return "ICCode";
            }
        }

        public string IC_CategoryDescription()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Description";
                case TPastelVersion.v7:
                    return "Description";
                default:
                    return "ICDesc";
            }
        }

        public string IC_Physical()
        {
            return "Physical";
        }

        /// <summary>
        /// On v8/v9 this matches IC_StoreCode (StoreCode); on v6/v7 it is Code.
        /// </summary>
        public string IC_MultiStoreStoreCode()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Code";
                case TPastelVersion.v7:
                    return "Code";
                default:
                    return "StoreCode";
            }
        }

        public string IC_MultiStoreStoreDescription()
        {
            return "Description";
        }

        /// <summary>
        /// The store code in the multi-store link is Store on v6/v7 and StoreCode on v8/v9.
        /// </summary>
        public string IC_MultiStoreLinkStoreCode()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Store";
                case TPastelVersion.v7:
                    return "Store";
                default:
                    return "StoreCode";
            }
        }

        /// <summary>
        /// Gives the same names as HistoryLines_ItemCode: ProductCode on v6/v7 and ItemCode
        /// otherwise.
        /// </summary>
        public string IC_MultiStoreLinkItemCode()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "ProductCode";
                case TPastelVersion.v7:
                    return "ProductCode";
                default:
                    return "ItemCode";
            }
        }

        #endregion

        #region Sales History

        /// <summary>
        /// On v8/v9 this is PPeriod, the same as GL_Period; on v6/v7 it is Period, not the ledger's
        /// Per.
        /// </summary>
        public string History_Period()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Period";
                case TPastelVersion.v7:
                    return "Period";
                default:
                    return "PPeriod";
            }
        }

        /// <summary>
        /// Document date is Date on v6/v7, which HistoryLines_DDate also returns on those versions.
        /// </summary>
        public string History_DocumentDate()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Date";
                case TPastelVersion.v7:
                    return "Date";
                default:
                    return "DocumentDate";
            }
        }

        public string HistoryLines_UserID()
        {
            return "UserID";
        }

        public string History_CustomerCode()
        {
            return "CustomerCode";
        }

        public string History_DocumentType()
        {
            return "DocumentType";
        }

        public string History_DocumentNumber()
        {
            return "DocumentNumber";
        }

        public string History_OnHold()
        {
            return "OnHold";
        }

        public string History_OrderNumber()
        {
            return "OrderNumber";
        }

        public string History_SalesmanCode()
        {
            return "SalesmanCode";
        }

        /// <summary>
        /// The exclusive/inclusive flag is Exclusive on v6/v7 and ExclIncl on v8/v9.
        /// </summary>
        public string History_ExclIncl()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Exclusive";
                case TPastelVersion.v7:
                    return "Exclusive";
                default:
                    return "ExclIncl";
            }
        }

        public string History_ExtraCosts()
        {
            return "ExtraCosts";
        }

        public string History_CostCode()
        {
            return "CostCode";
        }

        /// <summary>
        /// The closing date is QuoteClosingDate on v6/v7 and ClosingDate on v8/v9.
        /// </summary>
        public string History_ClosingDate()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "QuoteClosingDate";
                case TPastelVersion.v7:
                    return "QuoteClosingDate";
                default:
                    return "ClosingDate";
            }
        }

        public string History_CurrencyCode()
        {
            return "CurrencyCode";
        }

        public string History_ExchangeRate()
        {
            return "ExchangeRate";
        }

        public string History_DiscountPercent()
        {
            return "DiscountPercent";
        }

        public string History_Total()
        {
            return "Total";
        }

        public string History_FCurrTotal()
        {
            return "FCurrTotal";
        }

        public string History_FCurrTotalTax()
        {
            return "FCurrTotalTax";
        }


        public string History_TotalTax()
        {
            return "TotalTax";
        }

        public string History_TotalCost()
        {
            return "TotalCost";
        }

        /// <summary>
        /// The deleted flag is InvoiceDeleted on v6/v7 and InvDeleted on v8/v9.
        /// </summary>
        public string History_InvDeleted()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "InvoiceDeleted";
                case TPastelVersion.v7:
                    return "InvoiceDeleted";
                default:
                    return "InvDeleted";
            }
        }

        public string HistoryLines_ItemCode()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "ProductCode";
                case TPastelVersion.v7:
                    return "ProductCode";
                default:
                    return "ItemCode";
            }
        }

        /// <summary>
        /// On v8/v9 this is DDate, the same as GL_TRN_Date; v6/v7 use Date.
        /// </summary>
        public string HistoryLines_DDate()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Date";
                case TPastelVersion.v7:
                    return "Date";
                default:
                    return "DDate";
            }
        }

        /// <summary>
        /// The line unit column is Unit on v6/v7 and UnitUsed on v8/v9.
        /// </summary>
        public string HistoryLines_UnitUsed()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Unit";
                case TPastelVersion.v7:
                    return "Unit";
                default:
                    return "UnitUsed";
            }
        }

        public string HistoryLines_TaxType()
        {
            return "TaxType";
        }

        public string HistoryLines_DiscountType()
        {
            return "DiscountType";
        }

        public string HistoryLines_DiscountPercentage()
        {
            return "DiscountPercentage";
        }

        public string HistoryLines_Description()
        {
            return "Description";
        }

        public string HistoryLines_CostPrice()
        {
            return "CostPrice";
        }

        public string HistoryLines_UnitPrice()
        {
            return "UnitPrice";
        }

        /// <summary>
        /// The version split applies only to the home-currency amount; HistoryLines_FCurrTaxAmount
        /// stays FCurrTaxAmount on every version.
        /// </summary>
        public string HistoryLines_TaxAmt()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "TaxAmount";
                case TPastelVersion.v7:
                    return "TaxAmount";
                default:
                    return "TaxAmt";
            }
        }

        public string HistoryLines_FCurrUnitPrice()
        {
            return "FCurrUnitPrice";
        }

        public string HistoryLines_FCurrTaxAmount()
        {
            return "FCurrTaxAmount";
        }

        public string HistoryLines_DiscountAmount()
        {
            return "DiscountAmount";
        }

        public string HistoryLines_FCDiscountAmount()
        {
            return "FCDiscountAmount";
        }

        public string HistoryLines_Qty()
        {
            return "Qty";
        }

        public string HistoryLines_CostCode()
        {
            return "CostCode";
        }

        public string HistoryLines_Physical()
        {
            return "Physical";
        }

        public string HistoryLines_MultiStore()
        {
            return "MultiStore";
        }

        public string HistoryLines_SearchType()
        {
            return "SearchType";
        }

        #endregion

        #region Multi Currency

        /// <summary>
        /// On v8/v9 this is CurrCode, the same fixed name that GL_TRN_CurrCode returns on every
        /// version; v6/v7 use Code in the currency table.
        /// </summary>
        public string Currency_CurrCode()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Code";
                case TPastelVersion.v7:
                    return "Code";
                default:
                    return "CurrCode";
            }
        }

        public string Currency_CurrDesc()
        {
            switch (PastelVersionDB)
            {
                case TPastelVersion.v6:
                    return "Description";
                case TPastelVersion.v7:
                    return "Description";
                default:
                    return "CurrDesc";
            }
        }

        /// <summary>
        /// Two digits from 00: period 0 gives RateThis00 and period 12 gives RateThis12.
        /// Currency_RateLast follows the same pattern.
        /// </summary>
        public string Currency_RateThis(int APeriod)
        {
            return APeriod.ToString("RateThis00");
        }

        public string Currency_RateLast(int APeriod)
        {
            return APeriod.ToString("RateLast00");
        }

        public string Currency_EntryMethod()
        {
            return "EntryMethod";
        }

        #endregion


    }
}
