using System;
using System.Collections.Generic;
using System.Data;

using BtLib;
using landanix.Tools.StringConverter;
using landanix.Tools.DateTimeTools;

namespace landanix.Database
{
    public class TBtQuery : TDBQueryBaseClass
    {
        private TBtDatabase _BtLibDB;
        private string _SearchCondition;

        private string _LastErrorCode = "";
        public string LastErrorCode
        {
            get { return _LastErrorCode; }
            set { _LastErrorCode = value; }
        }

        public TBtDatabase BtLibDB
        {
            get { return _BtLibDB; }
        }

        private List<string> _FieldNames = new List<string>();

        /// <summary>
        /// Main constructor for the TBtQuery class.
		/// </summary>
		/// <param name="ADatabase">TBtDatabase object that the query uses to read the records.</param>
		public TBtQuery(TBtDatabase ADatabase)
            : base()
        {
            _BtLibDB = ADatabase;
        }

		/// <summary>
		/// Open method using ATableName.
		/// </summary>
		/// <param name="ATableName">Name of the table to open.</param>
		public DataTable Open(string ATableName)
        {
            return Open(ATableName, "");
        }

        public string SearchCondition
        {
            get { return _SearchCondition; }
            set { _SearchCondition = value; }
        }

        public List<string> FieldNames
        {
            get { return _FieldNames; }
        }

        /// <summary>
        /// Worker method to run the query.
        /// </summary>
        /// <returns></returns>
        private DataTable RunIt()
        {
            if (BtLibDB == null)
                return null;

            if (BtLibDB.ddf == null)
                return null;

            // This runs before the try, so if GetRecord throws, the exception reaches the caller
            // and Close is not called.
            Record btRecord = BtLibDB.ddf.GetRecord(_QueryName);
            try
            {
                BtLibDB.SetBasePath();
                btRecord.Open();

                // Set up extended
                Extended extended = btRecord.GetExtended();
                // Both values are reset first, so a null or empty SearchCondition runs with no
                // filter.
                extended.SearchCond = "";
                extended.Index = "";
                // Set SearchCondition
                if (!string.IsNullOrEmpty(_SearchCondition))
                    extended.SearchCond = _SearchCondition;
                // Records are fetched in batches of 20. For 45 matching records the reads return
                // 20, 20 and 5, and the short batch of 5 ends the loop.
                extended.MaxRecords = 20;
                extended.ClearField();

                // When no field names were given, every column of the record is requested.
                if (_FieldNames.Count == 0)
                {
                    // Add each field to the extended instance.
                    for (int i = 0; i < btRecord.ColumnCount; i++)
                        extended.AddField(btRecord.GetDataColumn(i).ColumnName);
                }
                else
                {
                    for (int i = 0; i < _FieldNames.Count; i++)
                        extended.AddField(_FieldNames[i]);
                }

                // Read the first record.
                short result = btRecord.Read(BtLib.Operation.Get_First);

                // The first extended read runs in New mode. Mode is switched to Append straight
                // after each read, so every later read runs in Append.
                extended.Mode = ExtendedMode.New;
                DataSet dataSet = extended.GetDataSet();
                do
                {
                    result = extended.Read(BtLib.Operation.Get_Next_Extended);
                    extended.Mode = ExtendedMode.Append;

                    // If no results and not an EOF then stop.
                    if (extended.ResultCount == 0 && result != 60)
                    {
                        break;
                    }

                    if (extended.ResultCount > 0)
                    {
                        extended.Fill(dataSet);
                        // A batch smaller than MaxRecords is taken as the last one, unless its
                        // status is 60.
                        if (extended.ResultCount < extended.MaxRecords && result != 60)
                        {
                            break;
                        }
                    }
                } while (result != 9);

                  _Query = null;
                  // The result is looked up by table name. If the data set has no table named
                  // _QueryName, this returns null.
                  _Query = dataSet.Tables[_QueryName];
                  return _Query;

            }
            // We should only get exceptions for things like the file is not open!
            catch (BtLib.Exception e)
            {
                // Only BtLib exceptions are caught here. LastErrorCode is never cleared on
                // success, so it can still hold text from an earlier failure.
                _LastErrorCode = e.ToString();
                return null;
            }
            finally
            {
                // Runs on success, on a caught BtLib exception, and before any other exception
                // propagates.
                btRecord.Close();
            }
        }

        /// <summary>
        /// Reruns using the table, condition and field list kept from the last Open call.
        /// </summary>
        public DataTable Open()
        {
            return RunIt();
        }

        /// <summary>
        /// The field list is replaced on each call, and no field names means all columns. Passing a
        /// null array throws at Length.
        /// </summary>
        public DataTable Open(string ATableName, string ASearchCondition, params string[] AFieldNames)
        {
            _QueryName = ATableName;
            _SearchCondition = ASearchCondition;

            _FieldNames.Clear();
            if (AFieldNames.Length > 0)
                _FieldNames.AddRange(AFieldNames);

            return RunIt();
        }

        /// <summary>
        /// Method to close the query.
        /// </summary>
        public override void CloseQuery()
        {
            // Clear empties the rows of the table before the reference is dropped, so callers
            // still holding the table see it emptied.
            if (_Query == null)
                return;

            _Query.Clear();
            _Query = null;
        }

		/// <summary>
		/// Retrieves the value of the field in the specified row and returns it as an integer.
		/// </summary>
		/// <param name="ARowNumber">Specifies the row number to use when searching for the field value.</param>
		/// <param name="AColumnName">Specifies the column name to use when searching for the field value.</param>
		/// <returns>Returns an integer representing the value of the field.</returns>
		public int FieldAsInt(int ARowNumber, string AColumnName)
        {
            // The row-number overloads read from base.Query, and an out-of-range row throws
            // IndexOutOfRangeException.
            return TStringConverter.StringToInt(base.Query.Rows[ARowNumber][AColumnName].ToString());
        }

		/// <summary>
		/// Retrieves the value of the field in the specified row and returns it as an integer.
		/// </summary>
		/// <param name="ARow">Specifies the DataRow to use when searching for the field value.</param>
		/// <param name="AColumnName">Specifies the column name to use when searching for the field value.</param>
		/// <returns>Returns an integer representing the value of the field.</returns>
		public int FieldAsInt(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            return TStringConverter.StringToInt(ARow[AColumnName].ToString());
        }

        public Int16 FieldAsShort(int ARowNumber, string AColumnName)
        {
            return TStringConverter.StringToShort(base.Query.Rows[ARowNumber][AColumnName].ToString());
        }

        public Int16 FieldAsShort(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            return TStringConverter.StringToShort(ARow[AColumnName].ToString());
        }

        public byte FieldAsPastelBool(int ARowNumber, string AColumnName)
        {
            string value = base.Query.Rows[ARowNumber][AColumnName].ToString();
            // DBNull.ToString() is empty, so a null field gives 0.
            if (value.Length == 0)
                return 0;
            // Returns the character code of the first character, so "Y" gives 89. A character
            // above 255 makes ToByte throw OverflowException.
            return System.Convert.ToByte(value[0]);
        }

        public byte FieldAsPastelBool(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            if (ARow[AColumnName].ToString().Length == 0)
                return 0;
            else
                return System.Convert.ToByte(ARow[AColumnName].ToString()[0]);
        }

        public string FieldAsStr(int ARowNumber, string AColumnName)
        {
            return base.Query.Rows[ARowNumber][AColumnName].ToString();
        }

        public string FieldAsStr(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            return ARow[AColumnName].ToString();
        }

        public Guid FieldAsGuid(int ARowNumber, string AColumnName)
        {
            // new Guid throws FormatException on an empty or DBNull field.
            return new Guid(base.Query.Rows[ARowNumber][AColumnName].ToString());
        }

        public Guid FieldAsGuid(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            return new Guid(ARow[AColumnName].ToString());

        }

        public byte FieldAsByte(int ARowNumber, string AColumnName)
        {
            return TStringConverter.StringToByte(base.Query.Rows[ARowNumber][AColumnName].ToString());
        }

        public byte FieldAsByte(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            return TStringConverter.StringToByte(ARow[AColumnName].ToString());
        }

        public float FieldAsFloat(int ARowNumber, string AColumnName)
        {
            return TStringConverter.StringToFloat(base.Query.Rows[ARowNumber][AColumnName].ToString());
        }

        public float FieldAsFloat(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            return TStringConverter.StringToFloat(ARow[AColumnName].ToString());
        }

        public decimal FieldAsDecimal(int ARowNumber, string AColumnName)
        {
            return TStringConverter.StringToDecimal(base.Query.Rows[ARowNumber][AColumnName].ToString());
        }

        public decimal FieldAsDecimal(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            return TStringConverter.StringToDecimal(ARow[AColumnName].ToString());
        }

        public double FieldAsDouble(int ARowNumber, string AColumnName)
        {
            return TStringConverter.StringToDouble(base.Query.Rows[ARowNumber][AColumnName].ToString());
        }

        public double FieldAsDouble(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            return TStringConverter.StringToDouble(ARow[AColumnName].ToString());
        }

        public DateTime FieldAsDateTime(int ARowNumber, string AColumnName)
        {
            return TDateTimeTools.StringToDateTime(base.Query.Rows[ARowNumber][AColumnName].ToString());
        }

        public DateTime FieldAsDateTime(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            return TDateTimeTools.StringToDateTime(ARow[AColumnName].ToString());
        }

        public bool FieldAsBool(int ARowNumber, string AColumnName)
        {
            // A DBNull field gives false. Any other value is cast directly, so a column that is
            // not boolean throws InvalidCastException.
            if (base.Query.Rows[ARowNumber][AColumnName].GetType().Name.CompareTo("DBNull") == 0)
                return false;
            else 
                return (bool)base.Query.Rows[ARowNumber][AColumnName];
        }

        public bool FieldAsBool(DataRow ARow, string AColumnName)
        {
            if (ARow == null)
                throw new System.Exception("ARow may not be null.");

            if (ARow[AColumnName] is DBNull)
                return false;
            return (bool)ARow[AColumnName];
        }

        /// <summary>
        /// Runs the query without any parameters.
        /// </summary>
        /// <param name="sql">Statement to execute. In this case it can be anything.</param>
        /// <returns>Returns the DataTable with the records in it.</returns>
        public override DataTable OpenQuery(string sql)
        {
            // The sql argument is ignored. The query uses the table, condition and fields from the
            // last Open.
            return RunIt();
        }

        protected override void CreateQuery(string AQueryName)
        {
           // RunIt replaces this table with the one built from the data set.
           _Query = new DataTable(AQueryName);
        }

    }
}
