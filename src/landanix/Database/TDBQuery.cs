/*
 * Wraps one SQL statement run on a TDBDatabaseConnection, with results read either from a buffered
 * DataTable (Query) or from a forward-only DbDataReader. The constructor calls the abstract
 * CreateAdapter and CreateCommands, so a subclass must supply the DataAdapter and SelectCommand
 * that OpenQuery and OpenReader then reuse. OpenQuery fills Query through FillSchema and Fill,
 * while OpenReader sets UseDataReader and calls CreateDataReader. That flag then steers every
 * row-number accessor to Query.Rows[n] or to the reader's current row. Both open paths open the
 * connection when needed and report errors through LastExceptionMessage, and CloseQuery undoes
 * whichever mode was used.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using landanix.Database;
using landanix.Tools.DateTimeTools;
using landanix.Tools.StringConverter;

namespace landanix.Database
{
    public abstract class TDBQuery : TDBQueryBaseClass
    {
        /// <summary>
        /// True only while a fill or reader creation is running; both open methods reset it in
        /// their finally blocks.
        /// </summary>
        protected bool _FillingQuery = false;

        public TDBDatabaseConnection DatabaseConnection { get; set; }
		public DbDataAdapter DataAdapter { get; set; }
		public DbCommand SelectCommand { get; set; }
		public DbCommand InsertCommand { get; set; }
		public DbCommand DeleteCommand { get; set; }
		public DbCommand UpdateCommand { get; set; }
        public Boolean UseDataReader { get; set; }
        public DbDataReader DataReader  { get; set;}
        /// <summary>
        /// When true, CreateQuery adds the table to the connection's DataSet and CloseQuery removes
        /// it, so it should hold the same value at both points for the add and remove to pair up.
        /// </summary>
        public Boolean MustAddToDataSet { get; set; }

        /// <summary>
        /// Counts only rows buffered in the DataTable; rows reached through DataReader are not
        /// counted.
        /// </summary>
        public int RecordCount { get { return Query.Rows.Count; } }

        public bool FillingQuery { get => _FillingQuery; set => _FillingQuery = value; }

        public abstract void CreateAdapter();
        public abstract void CreateCommands();
        public abstract void CreateDataReader();



        /// <summary>
        /// The abstract calls run the subclass overrides before the subclass constructor body, so
        /// DatabaseConnection is set first to give them a connection to build on.
        /// </summary>
        public TDBQuery(String AQueryName, TDBDatabaseConnection ADatabaseConnection)
        {
			MustAddToDataSet = false;
            DatabaseConnection = ADatabaseConnection;
            UseDataReader = false;

            CreateAdapter();
            CreateCommands();

            _QueryName = AQueryName;
        }

        /// <summary>
        /// In table mode only the reference is dropped, while reader mode closes and disposes the
        /// reader and the select command; UseDataReader is left unchanged.
        /// </summary>
        public override void CloseQuery()
        {
			// Done before Query can be set to null, so the connection removes the real table from
			// its DataSet.
			if (MustAddToDataSet)
				DatabaseConnection.RemoveQueryFromDataSet(Query);
            if (UseDataReader == false)
                Query = null;
            else
            {
                DataReader.Close();
                DataReader.Dispose();
                SelectCommand.Dispose();
            }
        }

        protected override void CreateQuery(string AQueryName)
        {
            Query = new DataTable(AQueryName);

			if (MustAddToDataSet)
				DatabaseConnection.FDataSet.Tables.Add(Query);
		}

        public Boolean FieldExists(String AFieldName)
        {
            // Uses a culture-sensitive, case-sensitive comparison, so "ID" does not match "Id",
            // and it checks only the DataTable's columns even in reader mode.
            foreach (DataColumn dc in _Query.Columns)
                if (dc.ColumnName.CompareTo(AFieldName) == 0)
                    return true;
            return false;
        }

        /// <summary>
        /// In reader mode ARowNumber is ignored and the reader's current row is used; a DBNull
        /// value turns into an empty string before the converter sees it.
        /// </summary>
        public Int16 FieldAsShort(Int32 ARowNumber, String AColumnName)
        {
            if (UseDataReader == false)
                return TStringConverter.StringToShort(Query.Rows[ARowNumber][AColumnName].ToString());
            else
                return TStringConverter.StringToShort(DataReader[AColumnName].ToString());
        }

        /// <summary>
        /// read a field as a short integer
        /// </summary>
        /// <param name="ARow"></param>
        /// <param name="AColumnName"></param>
        /// <returns></returns>
        public Int16 FieldAsShort(DataRow ARow, String AColumnName)
        {
            if (ARow == null)
                throw new Exception("ARow may not be null.");
            return TStringConverter.StringToShort(ARow[AColumnName].ToString());
        }

        public Int32 FieldAsInt(Int32 ARowNumber, String AColumnName)
        {
            if (UseDataReader == false)
                return TStringConverter.StringToInt(Query.Rows[ARowNumber][AColumnName].ToString());
            else
                return TStringConverter.StringToInt(DataReader[AColumnName].ToString());
        }

        /// <summary>
        /// read a field as an integer
        /// </summary>
        /// <param name="ARow"></param>
        /// <param name="AColumnName"></param>
        /// <returns></returns>
        public Int32 FieldAsInt(DataRow ARow, String AColumnName)
        {
            if (ARow == null)
                throw new Exception("ARow may not be null.");
            return TStringConverter.StringToInt(ARow[AColumnName].ToString());
        }

        /// <summary>
        /// Returns the character code of the first character: "Y" gives 89 and "1" gives 49, while
        /// an empty value or DBNull gives 0. Convert.ToByte throws OverflowException for characters
        /// above code 255.
        /// </summary>
        public byte FieldAsPastelBool(Int32 ARowNumber, String AColumnName)
        {
            String sepBoolenString;
            if (UseDataReader == false)
                sepBoolenString = Query.Rows[ARowNumber][AColumnName].ToString();
            else
                sepBoolenString = DataReader[AColumnName].ToString();
            if (sepBoolenString.Length == 0)
                return (byte)0;
            else
                return (byte)(System.Convert.ToByte(sepBoolenString[0]));
        }

        /// <summary>
        /// read a field as PastelBool
        /// </summary>
        /// <param name="ARow"></param>
        /// <param name="AColumnName"></param>
        public byte FieldAsPastelBool(DataRow ARow, String AColumnName)
        {
            if (ARow == null)
                throw new Exception("ARow may not be null.");
            // Same rule as the row-number overload: DBNull converts to an empty string and so
            // yields 0.
            if (ARow[AColumnName].ToString().Length == 0)
                return (byte)0;
            else
                return (byte)(System.Convert.ToByte(ARow[AColumnName].ToString()[0]));
        }

        public String FieldAsStr(Int32 ARowNumber, String AColumnName)
        {
            if (UseDataReader == false)
                return Query.Rows[ARowNumber][AColumnName].ToString();
            else
                return DataReader[AColumnName].ToString();
        }

        /// <summary>
        /// read a field as a string
        /// </summary>
        /// <param name="ARow"></param>
        /// <param name="AColumnName"></param>
        /// <returns></returns>
        public String FieldAsStr(DataRow ARow, String AColumnName)
        {
            if (ARow == null)
                throw new Exception("ARow may not be null.");
            return ARow[AColumnName].ToString();
        }

        public Guid FieldAsGuid(Int32 ARowNumber, String AColumnName)
        {
            // The Guid constructor throws FormatException on an empty string, so a DBNull value in
            // this column fails rather than returning Guid.Empty.
            if (UseDataReader == false)
                return new Guid(Query.Rows[ARowNumber][AColumnName].ToString());
            else
                return new Guid(DataReader[AColumnName].ToString());
        }

        /// <summary>
        /// read a field as a guid
        /// </summary>
        /// <param name="ARow"></param>
        /// <param name="AColumnName"></param>
        /// <returns></returns>
        public Guid FieldAsGuid(DataRow ARow, String AColumnName)
        {
            if (ARow == null)
                throw new Exception("ARow may not be null.");
            // As with the row-number overload, a DBNull value gives an empty string and the Guid
            // constructor throws.
            return new Guid(ARow[AColumnName].ToString());
        }

        public byte FieldAsByte(Int32 ARowNumber, String AColumnName)
        {
            if (UseDataReader ==  false)
                return TStringConverter.StringToByte(Query.Rows[ARowNumber][AColumnName].ToString());
            else
                return TStringConverter.StringToByte(DataReader[AColumnName].ToString());
        }

        /// <summary>
        /// read a field as a byte
        /// </summary>
        /// <param name="ARow"></param>
        /// <param name="AColumnName"></param>
        /// <returns></returns>
        public byte FieldAsByte(DataRow ARow, String AColumnName)
        {
            if (ARow == null)
                throw new Exception("ARow may not be null.");
            return TStringConverter.StringToByte(ARow[AColumnName].ToString());
        }

        public Double FieldAsDouble(Int32 ARowNumber, String AColumnName)
        {
            if (UseDataReader == false)
                return TStringConverter.StringToDouble(Query.Rows[ARowNumber][AColumnName].ToString());
            else
                return TStringConverter.StringToDouble(DataReader[AColumnName].ToString());
        }

        /// <summary>
        /// read a field as a double
        /// </summary>
        /// <param name="ARow"></param>
        /// <param name="AColumnName"></param>
        /// <returns></returns>
        public Double FieldAsDouble(DataRow ARow, String AColumnName)
        {
            if (ARow == null)
                throw new Exception("ARow may not be null.");
            return TStringConverter.StringToDouble(ARow[AColumnName].ToString());
        }

		public Single FieldAsFloat(Int32 ARowNumber, String AColumnName)
		{
			if (UseDataReader == false)
				return TStringConverter.StringToFloat(Query.Rows[ARowNumber][AColumnName].ToString());
			else
				return TStringConverter.StringToFloat(DataReader[AColumnName].ToString());
		}

		/// <summary>
		/// read a field as a float
		/// </summary>
		/// <param name="ARow"></param>
		/// <param name="AColumnName"></param>
		/// <returns></returns>
		public Single FieldAsFloat(DataRow ARow, String AColumnName)
		{
			if (ARow == null)
				throw new Exception("ARow may not be null.");
			return TStringConverter.StringToFloat(ARow[AColumnName].ToString());
		}

		public Decimal FieldAsDecimal(Int32 ARowNumber, String AColumnName)
        {
            if (UseDataReader == false)
                return TStringConverter.StringToDecimal(Query.Rows[ARowNumber][AColumnName].ToString());
            else
                return TStringConverter.StringToDecimal(DataReader[AColumnName].ToString());
        }

        /// <summary>
        /// read a field as a decimal
        /// </summary>
        /// <param name="ARow"></param>
        /// <param name="AColumnName"></param>
        /// <returns></returns>
        public Decimal FieldAsDecimal(DataRow ARow, String AColumnName)
        {
            if (ARow == null)
                throw new Exception("ARow may not be null.");
            return TStringConverter.StringToDecimal(ARow[AColumnName].ToString());
        }

        /// <summary>
        /// No parsing is done: only a value that is already a DateTime is returned, and DBNull or a
        /// text column yields DateTime.MinValue.
        /// </summary>
        public DateTime FieldAsDateTime(int ARowNumber, string AColumnName)
        {
			Object dbvalue;
			if (UseDataReader == false)
			{
				dbvalue = Query.Rows[ARowNumber][AColumnName];
				return dbvalue is DateTime ? ((DateTime)dbvalue) : DateTime.MinValue;
			}
			else
			{
				dbvalue = DataReader[AColumnName];
				return dbvalue is DateTime ? ((DateTime)dbvalue) : DateTime.MinValue;
			}
		}

        /// <summary>
        /// read a field as a dateTime
        /// </summary>
        /// <param name="ARow"></param>
        /// <param name="AColumnName"></param>
        /// <returns></returns>
        public DateTime FieldAsDateTime(DataRow ARow, String AColumnName)
        {
            if (ARow == null)
                throw new Exception("ARow may not be null.");
			
			// Unlike the row-number overload, this parses the value's text, so a date stored as a
			// string gives different results in the two overloads.
			return TDateTimeTools.StringToDateTime(ARow[AColumnName].ToString());
		}

        public Boolean FieldAsBool(Int32 ARowNumber, String AColumnName)
        {
            if (UseDataReader == false)
            {
                // DBNull is detected by its type name; any other value must already be a boxed
                // Boolean, so an integer 1 throws InvalidCastException on unboxing.
                if (Query.Rows[ARowNumber][AColumnName].GetType().Name.CompareTo("DBNull") == 0)
                    return false;
                else
                    return (Boolean)(Query.Rows[ARowNumber][AColumnName]);
            }
            else
                return DataReader[AColumnName] is DBNull ? false : (Boolean)(DataReader[AColumnName]);
        }

        /// <summary>
        /// read a field as a boolean
        /// </summary>
        /// <param name="ARow"></param>
        /// <param name="AColumnName"></param>
        /// <returns></returns>
        public Boolean FieldAsBool(DataRow ARow, String AColumnName)
        {
            if (ARow == null)
                throw new Exception("ARow may not be null.");
            // DBNull maps to false; any non-Boolean value throws InvalidCastException.
            return ARow[AColumnName] is DBNull ? false : (Boolean)(ARow[AColumnName]);
        }

        /// <summary>
        /// format the query before sending it to the database
        /// </summary>
        /// <param name="ASQL"></param>
        /// <param name="AValues"></param>
        /// <returns></returns>
        public DataTable OpenQueryFmt(String ASQL, params object[] AValues)
        {
            // Values are inserted as text into the SQL by String.Format, so literal braces must be
            // doubled: "SELECT * FROM T WHERE Id = {0}" with 5 becomes "SELECT * FROM T WHERE Id =
            // 5".
            return OpenQuery(String.Format(ASQL, AValues));
        }

        public override DataTable OpenQuery(string sql)
        {
            // An empty statement returns the current Query as is without touching the connection;
            // a null statement throws NullReferenceException here.
            if (sql.Length == 0)
                return Query;
            
            DatabaseConnection.LastExceptionMessage = ""; // reset last exceptionmessage
            // Remembered so the finally block closes the connection only when this call opened it,
            // leaving a caller's open connection open.
            Boolean prevConnectionState = DatabaseConnection.IsOpen; // check to see if we are connected already.
            if (!DatabaseConnection.CheckOpen(true)) // check connection
            {
                DatabaseConnection.LastExceptionMessage = "Connection is not open";
                return null;
            }


            try
            {
                Application.UseWaitCursor = true;
                SelectCommand.CommandText = sql;
				// The Contains check keeps repeat calls on the same query from adding the table
				// mapping twice.
				if (!DataAdapter.TableMappings.Contains(Query.TableName))
					DataAdapter.TableMappings.Add(Query.TableName, Query.TableName);
				try
                {
                    // Clear discards the previous result so rows do not pile up, and FillSchema
                    // gives columns their source types, which the row-number FieldAsBool and
                    // FieldAsDateTime rely on when they test a value's type.
                    Query.Clear();
                    _FillingQuery = true;
                    DataAdapter.FillSchema(Query, SchemaType.Source);
                    DataAdapter.Fill(Query);
                }
                catch (Exception e)
                {
                    // Callers can read the message from the connection, but the new exception
                    // keeps only the text, so the original exception type and stack trace are
                    // lost; the finally block still runs.
                    DatabaseConnection.LastExceptionMessage = e.Message;
                    /// raising an exception seems to be the only way to pass an error back to the caller.
                    throw new Exception(DatabaseConnection.LastExceptionMessage);
                }
                return Query;
            }
            finally
            {
                _FillingQuery = false;
                Application.UseWaitCursor = false;
                if (!prevConnectionState)
                    DatabaseConnection.Disconnect();
            }
        }

        public bool OpenReaderFmt(String ASQL, params object[] AValues)
        {
            return OpenReader(String.Format(ASQL, AValues));
        }

        /// <summary>
        /// Returns false on an empty statement or a failure instead of throwing; a null statement
        /// throws NullReferenceException.
        /// </summary>
        public bool OpenReader(String ASQL)
        {

            if (ASQL.Length == 0)
                return false;
            
            
            DatabaseConnection.LastExceptionMessage = ""; // reset last exceptionmessage
            Boolean prevConnectionState = DatabaseConnection.IsOpen; // check to see if we are connected already.
            if (!DatabaseConnection.CheckOpen(true)) // check connection
            {
                DatabaseConnection.LastExceptionMessage = "Connection is not open";
                return false;
            }

            try
            {
                Application.UseWaitCursor = true;
                // Set before the reader is created, so it stays true even when CreateDataReader
                // fails, and the accessors then read from DataReader.
                UseDataReader = true;
                SelectCommand.CommandText = ASQL;
                try
                {
                    _FillingQuery = true;
                    CreateDataReader();
                }
                catch (Exception e)
                {
                    DatabaseConnection.LastExceptionMessage = e.Message;
                    return false;
                }
                return true;
            }
            finally
            {
                // Unlike OpenQuery, the connection is not closed here, because the reader still
                // reads from it until CloseQuery.
                _FillingQuery = false;
                Application.UseWaitCursor = false;
            }
        }
    }
}
