/*
 * Holds one description rule and applies it to imported statement transactions. A rule matches
 * when DescriptionText occurs anywhere in the description, ignoring case, and an empty
 * DescriptionText matches nothing. MapTypeGDC picks the action: T, G, D or C allocate an account
 * and tax through Map, while 1, 2, 3 and 4 hold the transaction, cut text from it, keep part of
 * it, or replace it. Each action method checks its own code first, so a rule acts through at most
 * one of them.
 */
using System;
using System.Collections.Generic;
using CashbookUtilities2.Model;

namespace CashbookUtilities2
{
    public class TMappedTransaction
    {
        private landanix.Database.TOLEDBDatabaseConnection _DatabaseConnection;
        private int _DescriptionMapSeq;
        private string _DescriptionText;
        private string _ReplaceWithText;
        private string _MapTypeGDC;
        private string _MapAccountCode;
        public landanix.Database.TOLEDBDatabaseConnection DatabaseConnection { get { return _DatabaseConnection; } set { _DatabaseConnection = value; } }
        public int DescriptionMapSeq { get { return _DescriptionMapSeq; } set { _DescriptionMapSeq = value; } }
        public string DescriptionText{ get { return _DescriptionText; } set { _DescriptionText = value; } }
        public string ReplaceWithText { get { return _ReplaceWithText; } set { _ReplaceWithText = value; } }
        public string MapTypeGDC { get { return _MapTypeGDC; } set { _MapTypeGDC = value;} }
        public string MapAccountCode { get{return _MapAccountCode; } set { _MapAccountCode = value; } }
        int _TaxType;
        public int TaxType { get { return _TaxType; } set { _TaxType = value; } } 
        private int _BankAccountSeq;
        public int BankAccountSeq { get { return _BankAccountSeq; } set { _BankAccountSeq = value; } }

        /// <summary>
        /// CutStart is 1-based. The default of -1 gives a negative start, so Truncate and Keep
        /// refuse a rule whose start was never set.
        /// </summary>
        private int _CutStart = -1;
        private int _CutLength = -1;

        public int CutStart { get { return _CutStart; } set { _CutStart = value; } }
        public int CutLength { get { return _CutLength; } set { _CutLength = value; } }

        private Company _Company; 
        /// <summary>
        /// The company's connection is taken only when no connection is assigned yet, so one set
        /// earlier is kept.
        /// </summary>
        public Company Company{get {return _Company; }
            set { _Company = value; 
            if (_DatabaseConnection == null)
            {
                _DatabaseConnection = _Company.AccessDatabaseConnection;
            }
            }
        }
        /// <summary>
        /// A DescriptionMapSeq of zero goes to InsertMappedTransaction, any other value to
        /// SaveMappedTransaction.
        /// </summary>
        public void Save()
        {
            if (_DescriptionMapSeq == 0)
            {
                InsertMappedTransaction();
                return;
            }

            SaveMappedTransaction();
        }
        private void SaveMappedTransaction() { }
        private void InsertMappedTransaction() { }

        public void Delete()
        {
            // Only the database row is removed; the object's fields keep their values.
            _DatabaseConnection.ExecuteQueryFmt("delete from tblDescriptionMap  where DescriptionMapSeq={0}", _DescriptionMapSeq);
        }

        /// <summary>
        /// Only row 0 of the result is read. With no row, the method returns and leaves every
        /// field, DescriptionMapSeq included, as it was.
        /// </summary>
        public void Load(int ADescriptionMapSeq)
        {
            landanix.Database.TOLEDBQuery query = new landanix.Database.TOLEDBQuery("tblAutoAllocation", _DatabaseConnection);
            query.OpenQuery("select * from tblAutoAllocation where DescriptionMapSeq=" + ADescriptionMapSeq.ToString());

            if (query.RecordCount == 0)
            {
                return;
            }

            _DescriptionMapSeq = ADescriptionMapSeq;
            _DescriptionText = query.FieldAsStr(0, "DescriptionText");
            _ReplaceWithText = query.FieldAsStr(0, "ReplaceWithText");
            _MapTypeGDC = query.FieldAsStr(0, "MapTypeGDC");
            _MapAccountCode = query.FieldAsStr(0, "MapAccountCode");
            _TaxType = query.FieldAsInt(0, "TaxType");
            _BankAccountSeq = query.FieldAsInt(0, "BankAccountSeq");
            _CutStart = query.FieldAsInt(0, "CutStart");
            _CutLength = query.FieldAsInt(0, "CutLength");
        }

        private bool CheckCanMap(TStatementTransaction AStatementTransaction, Company ACompany)
        {
            if (_DescriptionText.Length == 0) return false;

            if (!AStatementTransaction.Description.ToUpper().Contains(_DescriptionText.ToUpper()))
                return false;

            return true;
        }
        /// <summary>
        /// Applies only when the description matches and the code is T, G, D or C. It then sets
        /// GDC, account, tax type and a tax portion computed from the amount cast to float.
        /// </summary>
        public bool Map(TStatementTransaction AStatementTransaction, Company ACompany)
        {
            if (!CheckCanMap(AStatementTransaction, ACompany))
                return false;

            if (_MapTypeGDC != "T" &&
                _MapTypeGDC != "G" &&
                _MapTypeGDC != "D" &&
                _MapTypeGDC != "C")
            {
                return false;
            }

            AStatementTransaction.GDC = Model.Mapping.MappedTransactionType.MapTypeGDCToGDCString(_MapTypeGDC);
            // A T rule posts to the company's transfer GL account and ignores MapAccountCode.
            if (_MapTypeGDC == "T")
            {
                AStatementTransaction.AccountNumber = ACompany.TransferGlAccountNumber;
            }
            else
            {
                AStatementTransaction.AccountNumber = _MapAccountCode;
            }

            AStatementTransaction.TaxType = _TaxType;
            AStatementTransaction.TaxAmount = ACompany.AccountingSystem.TaxTable.CalcTaxPortion((float)AStatementTransaction.Amount, _TaxType, true);

            return true;
        }

        /// <summary>
        /// Removes CutLength characters from CutStart, then trims. For 'POS PURCHASE SHOP' with
        /// CutStart 1 and CutLength 4, startPos is 0, Remove(0, 4) runs, and the result is
        /// 'PURCHASE SHOP'.
        /// </summary>
        public bool Truncate(TStatementTransaction AStatementTransaction, Company ACompany)
        {
            if (_MapTypeGDC != "2")
                return false;
            if (!CheckCanMap(AStatementTransaction, ACompany))
                return false;

            int startPos = _CutStart - 1;
            int length = _CutLength;

            // check valid ranges
            if (startPos < 0) return false;
            if (startPos > AStatementTransaction.Description.Length) return false;
            // A length past the end is clipped to what remains: CutLength 100 from startPos 4 of a
            // 17-character text becomes 13. A start exactly at the end passes and clips to zero.
            if (length > (AStatementTransaction.Description.Length - startPos))
                length = AStatementTransaction.Description.Length - startPos;
            // A cut covering the whole description is refused rather than leaving it empty.
            if (length == AStatementTransaction.Description.Length) return false;

            // do the truncate
            AStatementTransaction.Description =  AStatementTransaction.Description.Remove(startPos, length).Trim();
            return true;
        }
        
        /// <summary>
        /// Keeps only the slice, with the same range rules as Truncate. For 'POS PURCHASE SHOP'
        /// with CutStart 5 and CutLength 8, Substring(4, 8) gives 'PURCHASE'. Asking for the whole
        /// text returns false.
        /// </summary>
        public bool Keep(TStatementTransaction AStatementTransaction, Company ACompany)
        {
            if (_MapTypeGDC != "3")
                return false;
            if (!CheckCanMap(AStatementTransaction, ACompany))
                return false;

            int startPos = _CutStart-1;
            int length = _CutLength;

            // check valid ranges
            if (startPos < 0) return false;
            if (startPos > AStatementTransaction.Description.Length) return false;
            if (length > (AStatementTransaction.Description.Length - startPos))
                length = AStatementTransaction.Description.Length - startPos;
            if (length == AStatementTransaction.Description.Length) return false;

            // do the truncate
            AStatementTransaction.Description = AStatementTransaction.Description.Substring(startPos, length).Trim();
            return true;
        }

        public bool ReplaceWith(TStatementTransaction AStatementTransaction, Company ACompany)
        {
            if (_MapTypeGDC != "4")
                return false;
            if (!CheckCanMap(AStatementTransaction, ACompany))
                return false;

            // The whole description is replaced, not just the matched part.
            AStatementTransaction.Description = _ReplaceWithText;
            return true;
        }

        public bool AutoHold(TStatementTransaction AStatementTransaction, Company ACompany)
        {
            if (_MapTypeGDC != "1")
                return false;
            if (!CheckCanMap(AStatementTransaction, ACompany))
                return false;

            // Only Hold changes; description and account stay as they were.
            AStatementTransaction.Hold = true;
            return true;
        }
    }

}
