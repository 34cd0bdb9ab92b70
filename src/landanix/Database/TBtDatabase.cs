using System;
using System.Data;
using landanix.Tools.StringConverter;
using landanix.Tools.DateTimeTools;
using BtLib;

namespace landanix.Database
{
    /// <summary>
    /// Wrapper over a BtLib Ddf loaded from the process's current directory. Most record methods
    /// catch BtLib exceptions, store the error in LastErrorCode and return false or null instead of
    /// throwing.
    /// </summary>
    public class TBtDatabase
    {
        private string _DataPath;
        private Ddf _ddf;

        public string DataPath
        {
            get { return _DataPath; }
            set { _DataPath = value; }
        }

        // define the TWriteMessage event
        public event landanix.Common.TWriteMessage OnWriteMessage;

        // Writes a message to the event. The event should be coded
        // in the calling program.
        public void WriteMessage(string AMessage)
        {
            // With no handler attached, the message is silently dropped.
            if (OnWriteMessage != null)
                OnWriteMessage(AMessage);
        }

        /// <summary>
        /// Holds the full exception text after a failed constructor, and only the numeric error
        /// code after a failed record call. It is never reset on success, so it may describe an
        /// earlier failure.
        /// </summary>
        private string _LastErrorCode = "";
        public string LastErrorCode
        {
            get { return _LastErrorCode; }
            set { _LastErrorCode = value; }
        }


        public Ddf ddf
        {
            get { return _ddf; }
        }

        public TBtDatabase(string ADataPath)
        {
            try
            {
                _DataPath = ADataPath;
                // Set up base path for database and report objects.
                SetDataPath(ADataPath);
                // "." resolves against the current directory, so SetDataPath must run first; in
                // the other order the dictionary would be loaded from whatever directory happened
                // to be current.
                _ddf = new Ddf(".");
            }
            catch (BtLib.Exception e)
            {
                // The object is still constructed after a failure. IsOpen and IsConnectionOK then
                // report false, and the record methods throw because ddf is null.
                _LastErrorCode = e.ToString();
                _ddf = null;
            }
        }

        /// <summary>
        /// Sets the path from where the subsequent DataPath should be derived.
        /// </summary>
        /// <param name="ADataPath"></param>
        public static void SetDataPath(string ADataPath)
        {
            // Changes the current directory of the whole process, which affects every relative
            // path in it and not just this database.
            System.IO.Directory.SetCurrentDirectory(ADataPath);
        }

        public void SetBasePath()
        {
            // Points the current directory back at this instance's path, for use after other code
            // has moved it.
            System.IO.Directory.SetCurrentDirectory(_DataPath);
        }

        public void CloseDB()
        {
            // Precondition: the dictionary is loaded. Afterwards IsOpen and IsConnectionOK report
            // false.
            _ddf.Unload();
            _ddf = null;
        }

        public bool IsConnectionOK()
        {
            return _ddf != null;
        }

        public static bool IsDataPathValid(string ADataPath)
        {
            return System.IO.Directory.Exists(ADataPath);
        }

        public bool IsOpen
        {
            get
            {
                return _ddf != null;
            }
        }

        public void RemoveQueryFromDataSet(DataTable AQuery)
        {
        }

        public void CloseTDBQuery(TBtQuery ADBQuery)
        {
            // A null query is ignored, so callers can close without checking.
            if (ADBQuery == null)
                return;

            ADBQuery.CloseQuery();
        }

        public int RecordCount(string ATableName, string ASearchCondition)
        {
            TBtQuery Qry = new TBtQuery(this);
            try
            {
                // A failed Open counts as zero rows, which cannot be told apart from an empty
                // result.
                if (Qry.Open(ATableName, ASearchCondition) == null)
                    return 0;

                return Qry.Query.Rows.Count;
            }
            finally
            {
                // Runs on every path, including the early return, so the query is always closed.
                Qry.CloseQuery();
            }
        }

		/// <summary>
		/// Indicates whether a record exists in the table based on the key field name
		/// and key field value.
		/// </summary>
		/// <param name="ATableName">String value of the table name.</param>
		/// <param name="AKeyFieldName">String value of the key field name.</param>
		/// <param name="AKeyFieldValue">Object containing the value of the key field.</param>
		/// <param name="AIndexNumber">Integer representing the index number of the index. -1 will
        /// use the first index on the table, where 0 will use the primary index on the table.</param>
		/// <returns></returns>
		public bool RecordExists(string ATableName, string AKeyFieldName, object AKeyFieldValue,
            short AIndexNumber)
        {
            if (ddf == null)
                throw new System.Exception("[InsertRecord error] BtLibDB.ddf may not be null.");

            Record btRecord = ddf.GetRecord(ATableName);
            try
            {
                // The record file is opened and closed on each call and is never kept open between
                // calls.
                btRecord.Open();
                // Set the index on the table, but only if AIndexNumber is not -1.
                if (AIndexNumber > -1)
                    btRecord.IndexNumber = AIndexNumber;
                // Set the key field to the value it should be.
                btRecord[AKeyFieldName] = AKeyFieldValue;
				// Find the value.
                return (btRecord.Read(BtLib.Operation.Get_Equal) == 0);
            }
            // We should only get exceptions for things like the file is not open!
            catch (BtLib.Exception e)
            {
                // Any BtLib exception is reported as "not found"; only LastErrorCode shows the
                // difference. A non-zero Read status also gives false but leaves LastErrorCode
                // unchanged.
                _LastErrorCode = e.ErrorCode.ToString();
                return false;
            }
            finally
            {
                btRecord.Close();
            }
        }

		/// <summary>
		/// Indicates whether a record exists in the table based on the key field name
		/// and key field value.
		/// </summary>
		/// <param name="ATableName">String value of the table name.</param>
		/// <param name="AKeyFieldName">String value of the key field name.</param>
		/// <param name="AKeyFieldValue">Object containing the value of the key field.</param>
		/// <returns></returns>
		public bool RecordExists(string ATableName, string KeyFieldName, object KeyFieldValue)
        {
            // -1 leaves the record's current index in place.
            return RecordExists(ATableName, KeyFieldName, KeyFieldValue, -1);
        }

		/// <summary>
		/// Retrieves the value of the column value in the specified row.
		/// </summary>
		/// <param name="ATableName">Name of the table.</param>
		/// <param name="AKeyFieldName">Name of the key field to search for a value.</param>
		/// <param name="AKeyFieldValue">Value of the key field to search for.</param>
		/// <param name="AIndexNumber">Index number of the index to search on.</param>
		/// <param name="AColumnName">Name of the column to retrieve.</param>
		/// <returns>Returns an object reference the column value.</returns>
		public object GetColumnValue(string ATableName, string AKeyFieldName, object AKeyFieldValue,
            short AIndexNumber, string AColumnName)
        {
            if (ddf == null)
                throw new System.Exception("[GetColumnvalue error] BtLibDB.ddf may not be null.");

            Record btRecord = ddf.GetRecord(ATableName);
            try
            {
                btRecord.Open();
                // Set the index on the table, but only if AIndexNumber is not -1.
                if (AIndexNumber > -1)
                    btRecord.IndexNumber = AIndexNumber;
                // Set the key field to the value it should be.
                btRecord[AKeyFieldName] = AKeyFieldValue;
                // Find the value.
                if (btRecord.Read(BtLib.Operation.Get_Equal) != 0)
                    return null;

                // A null result means the key was not found or BtLib threw; a stored null value is
                // indistinguishable from either.
                return btRecord[AColumnName];
            }
            // We should only get exceptions for things like the file is not open!
            catch (BtLib.Exception e)
            {
                _LastErrorCode = e.ErrorCode.ToString();
                return null;
            }
            finally
            {
                btRecord.Close();
            }
        }

		/// <summary>
		/// Copies a specified DataRow into a new DataRow and returns it.
		/// </summary>
		/// <param name="ATableName">Name of the table.</param>
		/// <param name="ASearchCondition">Name of the search condition.</param>
		/// <returns>Returns a DataRow.</returns>
		public DataRow GetDataRow(string ATableName, string ASearchCondition)
        {
            TBtQuery Qry = new TBtQuery(this);
            try
            {
                if (Qry.Open(ATableName, ASearchCondition) == null)
                    return null;

                if (Qry.Query.Rows.Count == 0)
                    return null;

                DataRow NewRow;
                // Clone copies the schema only. The new row is detached and never added to
                // TestTable, so it outlives the query closed in the finally block.
                DataTable TestTable = Qry.Query.Clone();
                NewRow = TestTable.NewRow();
                CopyDataRow(NewRow, Qry.Query.Rows[0]);
                return NewRow;

            }
            finally
            {
                Qry.CloseQuery();
            }
        }

        public object GetColumnValue(string ATableName, string ASearchCondition, string AColumnName)
        {
            TBtQuery Qry = new TBtQuery(this);
            try
            {
                if (Qry.Open(ATableName, ASearchCondition, AColumnName) == null)
                    return null;

                if (Qry.Query.Rows.Count == 0)
                    return null;

                // When several rows match, only the first one is used.
                return Qry.Query.Rows[0][AColumnName];
            }
            finally
            {
                Qry.CloseQuery();
            }
        }

        public object GetColumnValueFmt(string ATableName, string ASearchCondition, string AColumnName, params object[] AValues)
        {
            // The condition is a composite format string; "ID = {0}" with 42 gives "ID = 42".
            // Values are inserted verbatim, and any literal braces must be doubled.
            return GetColumnValue(ATableName, string.Format(ASearchCondition, AValues), AColumnName);
        }

        public int GetColumnValueAsInt(string ATableName, string AKeyFieldName, object AKeyFieldValue,
            short AIndexNumber, string AColumnName)
        {
            object value = GetColumnValue(ATableName, AKeyFieldName, AKeyFieldValue,
                    AIndexNumber, AColumnName);
            // A missing record and an empty column value both give 0.
            if (value == null)
                return 0;
            else if (value.ToString().Length == 0)
                return 0;
            else
                return TStringConverter.StringToInt(value.ToString());
        }

        public int GetColumnValueAsInt(string ATableName, string ASearchCondition, string AColumnName)
        {
            object value = GetColumnValue(ATableName, ASearchCondition, AColumnName);
            if (value == null)
                return 0;
            else if (value.ToString().Length == 0)
                return 0;
            else
                return TStringConverter.StringToInt(value.ToString());
        }

        public float GetColumnValueAsFloat(string ATableName, string ASearchCondition, string AColumnName)
        {
            object value = GetColumnValue(ATableName, ASearchCondition, AColumnName);
            if (value == null)
                return 0;
            else if (value.ToString().Length == 0)
                return 0;
            else
                return TStringConverter.StringToFloat(value.ToString());
        }

        public decimal GetColumnValueAsDecimal(string ATableName, string AKeyFieldName, object AKeyFieldValue,
           short AIndexNumber, string AColumnName)
        {
            object value = GetColumnValue(ATableName, AKeyFieldName, AKeyFieldValue,
                    AIndexNumber, AColumnName);
            if (value == null)
                return 0;
            else if (value.ToString().Length == 0)
                return 0;
            else
                return TStringConverter.StringToDecimal(value.ToString());
        }

        public decimal GetColumnValueAsDecimal(string ATableName, string ASearchCondition, string AColumnName)
        {
            object value = GetColumnValue(ATableName, ASearchCondition, AColumnName);
            if (value == null)
                return 0;
            else if (value.ToString().Length == 0)
                return 0;
            else
                return TStringConverter.StringToDecimal(value.ToString());
        }

        public double GetColumnValueAsDouble(string ATableName, string AKeyFieldName, object AKeyFieldValue,
           short AIndexNumber, string AColumnName)
        {
            object value = GetColumnValue(ATableName, AKeyFieldName, AKeyFieldValue,
                    AIndexNumber, AColumnName);
            if (value == null)
                return 0;
            else if (value.ToString().Length == 0)
                return 0;
            else
                return TStringConverter.StringToDouble(value.ToString());
        }

        public double GetColumnValueAsDouble(string ATableName, string ASearchCondition, string AColumnName)
        {
            object value = GetColumnValue(ATableName, ASearchCondition, AColumnName);
            if (value == null)
                return 0;
            else if (value.ToString().Length == 0)
                return 0;
            else
                return TStringConverter.StringToDouble(value.ToString());
        }

        public DateTime GetColumnValueAsDateTime(string ATableName, string ASearchCondition, string AColumnName)
        {
            object value = GetColumnValue(ATableName, ASearchCondition, AColumnName);
            // As with the numeric getters, a missing or empty value gives DateTime.MinValue.
            if (value == null)
                return DateTime.MinValue;
            else if (value.ToString().Length == 0)
                return DateTime.MinValue;
            else
                return TDateTimeTools.StringToDateTime(value.ToString());
        }

        public string GetFieldFromTableAsStr(string ATableName, string AFieldName, string ASearchCondition)
        {
            object obj = GetColumnValue(ATableName, ASearchCondition, AFieldName);
            // A missing record or failed query gives an empty string.
            if (obj != null)
                return obj.ToString();
            else
                return "";
        }

        public string SQLFormatString(string AValue)
        {
            // Wraps the value in single quotes: "abc" gives "'abc'".
            string FormatStr = "'{0}'";
            return String.Format(FormatStr, AValue);
        }

        public string SQLFormatStringS(string AValue)
        {
            // Each single quote becomes a backquote before wrapping, so "O'Neil" gives "'O`Neil'".
            // A null value throws NullReferenceException.
            return SQLFormatString(AValue.Replace("'", "`"));
        }

        public string SQLFormatDateDMY(DateTime ADateTime, bool AIncludeTime)
        {
            return TDateTimeTools.DateTimeAsStringDMY(ADateTime, AIncludeTime);
        }

        public string SQLFormatDateDMY(DateTime ADateTime)
        {
            return SQLFormatDateDMY(ADateTime, false);
        }

        /// <summary>
        /// Copies all fields for a row from a specified source DataRow into a new destination DataRow.
        /// </summary>
        /// <param name="ANewRow">The new destination DataRow to copy the values into.</param>
        /// <param name="ASourceRow">The source DataRow to copy the values, from.</param>
        public void CopyDataRowValues(DataRow ANewRow, DataRow ASourceRow)
        {
            // Every value is stored as its ToString text, so DBNull becomes "". Columns are
            // matched by position, so the destination needs at least as many columns, in the same
            // order.
            for (int i = 0; i < ASourceRow.Table.Columns.Count; i++)
                ANewRow[i] = ASourceRow[i].ToString();
        }

        /// <summary>
        /// Copies all fields for a row from a specified source DataRow into a new destination DataRow.
        /// </summary>
        /// <param name="ANewRow">The new destination DataRow to copy the values into.</param>
        /// <param name="ASourceRow">The source DataRow to copy the values, from.</param>
        public void CopyDataRow(DataRow ANewRow, DataRow ASourceRow)
        {
            // Values are copied as they are, matched by position.
            for (int i = 0; i < ASourceRow.Table.Columns.Count; i++)
                ANewRow[i] = ASourceRow[i];
        }

        public DataRow CopyDataRow(DataTable ADestinationTable, DataRow ASourceRow)
        {
            DataRow Dr = ADestinationTable.NewRow();
            CopyDataRow(Dr, ASourceRow);
            // Unlike the other overloads, this one adds the row to the destination table.
            ADestinationTable.Rows.Add(Dr);
            return Dr;
        }

        public void DeleteRecords(string ATableName, string ASearchCondition, string APKFieldName)
        {
        }

        /// <summary>
        /// Inserts a record into the speciifed table.
        /// </summary>
        /// <param name="ATableName">Name of the table to insert the record into.</param>
        /// <param name="AFieldNames">String array of field names.</param>
        /// <param name="AFieldValues">Object array of FieldValues that correspond to the AFieldNames array.</param>
        public bool InsertRecord(string ATableName, string[] AFieldNames, object[] AFieldValues)
        {
            if (ddf == null)
                throw new System.Exception("[InsertRecord error] BtLibDB.ddf may not be null.");

            // Names and values pair up by position. A null array throws NullReferenceException.
            if (AFieldNames.Length != AFieldValues.Length)
                throw new System.Exception("[InsertRecord error] The number of Fields do not equalt the number of Values.");

            Record btRecord = ddf.GetRecord(ATableName);
            try
            {
                btRecord.Open();

                // Insert the field value in the array into the field in the table.
                for (int i = 0; i < AFieldNames.Length; i++)
                    btRecord[AFieldNames[i]] = AFieldValues[i];

                // This statement executes the Query.
                short result = btRecord.Write(Operation.Insert);
                // A non-zero status gives false without updating LastErrorCode.
                return result == 0;
            }
            // We should only get exceptions for things like the file is not open!
            catch (BtLib.Exception e)
            {
                _LastErrorCode = e.ErrorCode.ToString();
                return false;
            }
            finally
            {
                btRecord.Close();
            }
        }

        public bool UpdateRecord(string ATableName, string AKeyFieldName, object AKeyFieldValue,
            string[] AFieldNames, object[] AFieldValues)
        {
            // -1 leaves the record's current index in place.
            return UpdateRecord(ATableName, AKeyFieldName, AKeyFieldValue, -1, AFieldNames, AFieldValues);
        }

        /// <param name="ATableName">Name of the table.</param>
        /// <param name="AKeyFieldName">Name of the key field.</param>
        /// <param name="AKeyFieldValue">Value of the key field.</param>
        /// <param name="AIndexNumber">Index number of the index to search on.</param>
        /// <param name="AFieldNames">Array of field names to use in updating the record.</param>
        /// <param name="AFieldValues">Array of values to use in updating the record.</param>
        public bool UpdateRecord(string ATableName, string AKeyFieldName, object AKeyFieldValue, short AIndexNumber,
            string[] AFieldNames, object[] AFieldValues)
        {
            if (ddf == null)
                throw new System.Exception("[UpdateRecord error] BtLibDB.ddf may not be null.");

            if (AFieldNames.Length != AFieldValues.Length)
                throw new System.Exception("[UpdateRecord error] The number of Fields do not equalt the number of Values.");

            Record btRecord = ddf.GetRecord(ATableName);
            try
            {
                btRecord.Open();
                // Set the index on the table, but only if AIndexNumber is not -1.
                if (AIndexNumber > -1)
                    btRecord.IndexNumber = AIndexNumber;
                // Set the key field to the value it should be.
                btRecord[AKeyFieldName] = AKeyFieldValue;
                // Find the value.
                if (btRecord.Read(BtLib.Operation.Get_Equal) == 0)
                {
                    // Insert the field value in the array into the field in the table.
                    for (int i = 0; i < AFieldNames.Length; i++)
                        btRecord[AFieldNames[i]] = AFieldValues[i];
                    // This statement executes the Query.
                    short result = btRecord.Write(Operation.Update);
                    return result == 0;
                }
                // If no record matches the key, nothing is written; an update never inserts a new
                // record.
                return false;
            }
            // We should only get exceptions for things like the file is not open!
            catch (BtLib.Exception e)
            {
                _LastErrorCode = e.ErrorCode.ToString();
                return false;
            }
            finally
            {
                btRecord.Close();
            }
        }
    }
}
