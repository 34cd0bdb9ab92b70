/*
 * Wraps a provider-specific DbConnection (SQL Server, Access, Pervasive or other) behind one API
 * that opens connections on demand, runs SQL text, reads single values, formats literals per
 * database type, and runs simple schema changes. Derived classes supply the connection, commands,
 * parameters and TDBQuery objects through the abstract factory methods; this class adds
 * auto-open/auto-close, error capture and identity retrieval. Each Execute method remembers
 * whether the connection was already open, opens it if needed, and closes it afterwards only if it
 * opened it itself. Connect also applies a per-session date setup, so every new session gets the
 * same date handling. Identity values are read only while FRetrieveSCOPE_IDENTITY is set, and
 * ExecuteQueryIdentity sets it around a single ExecuteQuery call.
 */
using landanix.Tools.StringConverter;
using landanix.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using landanix.Tools;

namespace landanix.Database
{
   public abstract class TDBDatabaseConnection:TDBBaseClass
   {
      public const int MaxLength = int.MaxValue;
      private bool _MDYDateFormat = false;
      protected TDatabaseType.DatabaseType FDBDatabaseType;
      /// <summary>
      /// Starts true so the Access date probe runs on the first successful Connect; it is cleared
      /// only after the probe finishes without an exception, so a failed probe is retried on the
      /// next Connect.
      /// </summary>
      private bool _MustCheckDateFormat = true;
      public System.Data.DataSet FDataSet = new System.Data.DataSet();
      string FLastExceptionMessage;
      private bool FRetrieveSCOPE_IDENTITY = false;

      /// <summary>
      /// Receives IsOpen as it stands right after Connect or Disconnect, so a failed Connect
      /// reports false.
      /// </summary>
      public delegate void TConnectionStateChange(bool AIsOpen);

      public TDBDatabaseConnection(System.Data.Common.DbConnection ADBConnection,TDatabaseType.DatabaseType databaseType)
      {
         FDBDatabaseType = databaseType;
         // You created a database connection object and are passing it into this object. Therefore, you'll be taking care of the database connection 
         LastExceptionMessage = "";

         // No CreateDBConnection call here: the given connection object is used as is.
         DBConnection = ADBConnection;
      }

      public TDBDatabaseConnection(string connectionString,TDatabaseType.DatabaseType databaseType)
      {
         FDBDatabaseType = databaseType;
         LastExceptionMessage = "";
         // Must run before the connection string is assigned, because the ConnectionString setter
         // silently ignores the value while DBConnection is null.
         CreateDBConnection();

         ConnectionString = connectionString;
      }

      public TDBDatabaseConnection(TDatabaseType.DatabaseType databaseType)
      {
         FDBDatabaseType = databaseType;
         LastExceptionMessage = "";
         CreateDBConnection();

         ConnectionString = "";
      }

      /// <summary>
      /// The setter ignores the value while DBConnection is null or not Closed, so a string passed
      /// to Connect(string) on an open connection has no effect and the old one stays in use.
      /// </summary>
      public string ConnectionString { get { return DBConnection.ConnectionString; } set { if(DBConnection == null) return; if(DBConnection.State == System.Data.ConnectionState.Closed) DBConnection.ConnectionString = value; } }
      public System.Data.Common.DbConnection DBConnection { get; set; }
      public TDatabaseType.DatabaseType DBDatabaseType { get { return FDBDatabaseType; } }

      public bool IsOpen { get { return DBConnection.State == System.Data.ConnectionState.Open; } }
      /// <summary>
      /// Every assignment, including the resets to "" at the start of each operation, is forwarded
      /// to WriteMessage, so OnWriteMessage subscribers also see empty messages.
      /// </summary>
      public string LastExceptionMessage { get { return FLastExceptionMessage; } set { FLastExceptionMessage = value; WriteMessage(value); } }
      public int SCOPE_IDENTITY { get; private set; }

      public event TConnectionStateChange OnConnectionStateChange;

      protected void ConnectionStateChange(bool AIsOpen)
      {
         if(OnConnectionStateChange == null) return;
         OnConnectionStateChange(AIsOpen);
      }

      public bool Connect(string AConnectionString)
      {
         ConnectionString = AConnectionString;
         return Connect();

      }

      public bool Connect()
      {
         // Returns true at once for an already open connection without clearing
         // LastExceptionMessage or raising the state-change event.
         if(IsOpen) return true;
         LastExceptionMessage = "";
         if(ConnectionString.Length == 0)
         {
            LastExceptionMessage = "Connection string may not be empty!";
            return false;
         }
         try
         {
            DBConnection.Open();
            // Runs the date setup immediately after opening, because SET DATEFORMAT is a
            // per-session setting on SQL Server and is lost once the connection closes.
            SetSQLDateFormat();
            ConnectionStateChange(IsOpen);
            return IsOpen;
         }
         catch(System.Exception ex)
         {
         LastExceptionMessage = ex.Message;
         // The event is raised on the failure path too, reporting the actual state, usually false.
         ConnectionStateChange(IsOpen);
         return false;
         }
      }

      public void Disconnect()
      {
         if(!IsOpen)return;
         DBConnection.Close();
         ConnectionStateChange(IsOpen);
      }

      /// <summary>
      /// Appends one line to a daily file named Log_yyyyMMdd.txt under a fixed folder, creating the
      /// folder first if it is missing; a new file starts with each calendar day.
      /// </summary>
      public static void LogText(string AText)
      {
         if(!System.IO.Directory.Exists("c:\\Evreza\\sqllog")) System.IO.Directory.CreateDirectory("c:\\Evreza\\sqllog");

         string logFile;
         logFile = string.Format("Log_{0:yyyyMMdd}.txt",DateTime.Today);
         logFile = System.IO.Path.Combine("c:\\Evreza\\sqllog",logFile);

         using(System.IO.StreamWriter sw = new System.IO.StreamWriter(logFile,true))
         {
            try
            {
               sw.WriteLine(AText);
            }
            finally
            {
               sw.Flush();
               sw.Close();
            }
         }
      }
   
      /// <summary>
      /// Closes the connection in every case, even one that was open before the call, so calling
      /// this on a live connection leaves it closed.
      /// </summary>
      public bool IsConnectionOK()
      {
         try
         {
            Connect();
            return IsOpen;
         }
         finally
         {
            Disconnect();
         }
      }

      public int ExecuteQueryFmt(string sql ,params object[] values)
      {
         // The values are placed into the text by string.Format, not bound as parameters, so
         // literal braces in sql must be doubled and strings need SQLFormatString quoting.
         return ExecuteQuery(string.Format(sql,values));
      }

      public int ExecuteScalarQuery(string sql,params object[] parameters)
      {
         LastExceptionMessage = "";
         // Remembers the state before the call so the finally block closes only a connection this
         // method opened itself.
         bool lOldOpen = IsOpen;
         if (!CheckOpen(true))
         {
            LastExceptionMessage = "Connection is not open";
            return -1;
         }

         System.Data.Common.DbCommand DBCommand = CreateCommand(sql);
         // AddRange takes a plain array, so each element must be a DbParameter of the provider
         // that CreateCommand uses.
         DBCommand.Parameters.AddRange(parameters);
         try
         {
            System.Windows.Forms.Application.UseWaitCursor = true;
            try
            {
               // Timeout in seconds: 1800 allows a command to run for up to 30 minutes.
               DBCommand.CommandTimeout = 1800;
               return DBCommand.ExecuteScalar().AsInt();
            }
            catch(System.Exception err)
            {
               WriteMessage(err.ToString());
               LastExceptionMessage = err.Message;
               // Walks the full inner-exception chain into the message log before rethrowing,
               // because the rethrown exception carries only the outer message and no inner
               // exception.
               for (System.Exception ex = err.InnerException; ex != null; ex = ex.InnerException)
               {
                  WriteMessage(ex.Message);
               }
               WriteMessage(sql);
               throw new System.Exception(err.Message);
            }
         }
         finally
         {
            if(!lOldOpen)Disconnect();
            System.Windows.Forms.Application.UseWaitCursor = false;
            DBCommand.Dispose();
         }
      }

      /// <summary>
      /// Unlike the params overloads, this one needs an explicit array; the parameters are bound
      /// through the command rather than formatted into the text.
      /// </summary>
      public int ExecuteQuery(string sql,object[] parameters)
      {
         LastExceptionMessage = "";
         bool lOldOpen = IsOpen;
         if (!CheckOpen(true))
         {
            LastExceptionMessage = "Connection is not open";
            return -1;
         }

         System.Data.Common.DbCommand DBCommand = CreateCommand(sql);
         DBCommand.Parameters.AddRange(parameters);
         try
         {
            System.Windows.Forms.Application.UseWaitCursor = true;
            try
            {
               DBCommand.CommandTimeout = 1800;
               return DBCommand.ExecuteNonQuery();
            }
            catch(System.Exception err)
            {
               WriteMessage(err.ToString());
               LastExceptionMessage = err.Message;
               for (System.Exception ex = err.InnerException; ex != null; ex = ex.InnerException)
               {
                  WriteMessage(ex.Message);
               }
               WriteMessage(sql);
               throw new System.Exception(err.Message);
            }
         }
         finally
         {
            // Runs before the conditional Disconnect because @@IDENTITY is tied to the session;
            // reading it after the connection closed would query a new session.
            ExtractScopeIdentity();
            if(!lOldOpen)Disconnect();
            System.Windows.Forms.Application.UseWaitCursor = false;
            DBCommand.Dispose();
         }
      }

      public int ExecuteQuery(string sql)
      {
         LastExceptionMessage = "";
         bool lOldOpen = IsOpen;
         if (!CheckOpen(true))
         {
            LastExceptionMessage = "Connection is not open";
            return -1;
         }

         System.Data.Common.DbCommand DBCommand = CreateCommand(sql);
         try
         {
            System.Windows.Forms.Application.UseWaitCursor = true;
            try
            {
               DBCommand.CommandTimeout = 1800;
               return DBCommand.ExecuteNonQuery();
            }
            catch(System.Exception err)
            {
               WriteMessage(err.ToString());
               LastExceptionMessage = err.Message;
               for (System.Exception ex = err.InnerException; ex != null; ex = ex.InnerException)
               {
                  WriteMessage(ex.Message);
               }
               WriteMessage(sql);
               throw new System.Exception(err.Message);
            }
         }
         finally
         {
            ExtractScopeIdentity();
            if(!lOldOpen)Disconnect();
            System.Windows.Forms.Application.UseWaitCursor = false;
            DBCommand.Dispose();
         }
      }

      public int ExecuteQueryIdentity(string sql)
      {
         System.Diagnostics.Debug.WriteLine(sql);
         // The flag is set only around this one ExecuteQuery call, so plain ExecuteQuery calls do
         // not pay for the extra identity lookup.
         FRetrieveSCOPE_IDENTITY = true;
         ExecuteQuery(sql);
         FRetrieveSCOPE_IDENTITY = false;
         return SCOPE_IDENTITY;
      }

      public int ExecuteQueryIdentity(string sql,params object[] parameters)
      {
         System.Diagnostics.Debug.WriteLine(sql);
         FRetrieveSCOPE_IDENTITY = true;
         ExecuteQuery(sql,parameters);
         FRetrieveSCOPE_IDENTITY = false;
         return SCOPE_IDENTITY;
      }

      public int ExecuteQueryIdentityFmt(string sql ,params object[] values)
      {
         return ExecuteQueryIdentity(string.Format(sql,values));
      }

      /// <summary>
      /// Reads the whole file and sends it as one command, so scripts that rely on batch separators
      /// or statement-by-statement splitting are not split here.
      /// </summary>
      public int ExecuteQueryFromFile(string AFileName)
      {
         System.IO.StreamReader srSQLScript = null;
         string strSQLLine = "";

         try
         {
            srSQLScript = new System.IO.StreamReader(AFileName);
            strSQLLine = srSQLScript.ReadToEnd();

            return ExecuteQuery(strSQLLine);
         }
         catch(System.Exception ex)
         {
            // Also reached when the file reads fine but the SQL fails, because the ExecuteQuery
            // call is inside this try; the message box is shown before rethrowing.
            System.Windows.Forms.MessageBox.Show("Cannot open (or read) the SQL Script file.\r\n" + ex.Message);
            throw new System.Exception(ex.Message);
         }
         finally
         {
            srSQLScript?.Close();
         }
      }

      /// <summary>
      /// Only Access and SQL Server are queried; for any other database type SCOPE_IDENTITY keeps
      /// its previous value.
      /// </summary>
      protected void ExtractScopeIdentity()
      {
         if (!FRetrieveSCOPE_IDENTITY)return;
         if( FDBDatabaseType != TDatabaseType.DatabaseType.dbt_Access && FDBDatabaseType != TDatabaseType.DatabaseType.dbt_MSSQL) return;

         if( FDBDatabaseType == TDatabaseType.DatabaseType.dbt_Access)
         {
            object lLastIdentity = GetColumnValue("select @@IDENTITY as LastIdentity","LastIdentity");
            // Access returns @@IDENTITY as an int, so it is unboxed directly; a null or DBNull
            // result gives 0.
            SCOPE_IDENTITY = lLastIdentity is System.DBNull?0:(int)(lLastIdentity??0);
         }
         else
         {
            object lLastIdentity = GetColumnValue("select @@IDENTITY as LastIdentity","LastIdentity");
            // SQL Server returns @@IDENTITY as numeric, which arrives boxed as decimal and must be
            // unboxed as decimal before conversion; null or DBNull gives 0.
            SCOPE_IDENTITY = lLastIdentity is System.DBNull?0:TMath.DecimalToInt((decimal)(lLastIdentity??0));
         }
      }

      public int GetLastSCOPE_IDENTITY()
      {
         FRetrieveSCOPE_IDENTITY = true;
         ExtractScopeIdentity();
         FRetrieveSCOPE_IDENTITY = false;
         return SCOPE_IDENTITY;
      }

      /// <summary>
      /// Returns only the named column of the first row; null when OpenQuery returns null or the
      /// result has no rows, so callers can't tell a missing row from a failed query.
      /// </summary>
      public object GetColumnValue(string ASQL,string AColumnName)
      {
         TDBQuery lTDBQuery = CreateDBQuery("qryLookup",this);
         try
         {
            if(lTDBQuery.OpenQuery(ASQL) == null) return null;
            if(lTDBQuery.Query.Rows.Count == 0) return null;
            return lTDBQuery.Query.Rows[0][AColumnName];
         }
         finally
         {
            lTDBQuery.CloseQuery();
         }
      }
      public object GetColumnValueFmt(string sql,string columnName ,params object[] values)
      {
         return GetColumnValue(string.Format(sql,values),columnName);
      }
      public int GetColumnValueAsInt(string ASQL,string AColumnName)
      {
         object lValue = GetColumnValue(ASQL,AColumnName);
         if(lValue == null) return 0;
         // A DBNull value converts to an empty string, so a NULL column also yields 0 here, as in
         // the float, decimal and DateTime variants.
         if(lValue.ToString().Length == 0) return 0;
         return TStringConverter.StringToInt(lValue.ToString());
      }

      public float GetColumnValueAsFloat(string ASQL,string AColumnName)
      {
         object lValue = GetColumnValue(ASQL,AColumnName);
         if(lValue == null) return 0;
         if(lValue.ToString().Length == 0) return 0;
         return TStringConverter.StringToFloat(lValue.ToString());
      }

      public decimal GetColumnValueAsDecimal(string ASQL,string AColumnName)
      {
         object lValue = GetColumnValue(ASQL,AColumnName);
         if(lValue == null) return 0;
         if(lValue.ToString().Length == 0) return 0;
         return TStringConverter.StringToDecimal(lValue.ToString());
      }

      public DateTime GetColumnValueAsDateTime(string ASQL,string AColumnName)
      {
         object lValue = GetColumnValue(ASQL,AColumnName);
         if(lValue == null) return DateTime.MinValue;
         if(lValue.ToString().Length == 0) return DateTime.MinValue;
         return Tools.DateTimeTools.TDateTimeTools.StringToDateTime(lValue.ToString());
      }


      /// <summary>
      /// The where clause is appended verbatim after a space, so it must include the "where"
      /// keyword itself, for example "where Id=5" (RecordCount adds the keyword instead).
      /// </summary>
      public string GetFieldFromTableAsStr(string ATableName,string AFieldName,string AWhereClause)
      {
         object lValue = GetColumnValue("select " + AFieldName+ " from " + ATableName + " " + AWhereClause,AFieldName) ;
         if(lValue == null) return "";
         return lValue.ToString();
      }


      /// <summary>
      /// Evaluates the columnDefinition (which could be something like 'max(DayCount) from tDays', aand then the result of that evaluation, extracted  from DataaField, and returns that as a string.
      /// The fields for the tables in the columnDefinition may not be changed.
      /// </summary>
      /// <param name="ATableName"></param>
      /// <param name="AColumnDefinition">Normally this is 'max(<field>',but the fields within the column definition may not be modified</param>
      /// <param name="AFieldName">The name (possibly a new name caused by the **as** modifioer) of the newly generated field</param>
      /// <param name="AWhereClause"></param>
      /// <returns></returns>
      public string GetFieldFromTableAsStr(string ATableName,string AColumnDefinition,string AFieldName,string AWhereClause)
      {
         // AFieldName must match the column name in the result, for example AColumnDefinition
         // "max(DayCount) as MaxDay" with AFieldName "MaxDay".
         object lValue = GetColumnValue("select " + AColumnDefinition + " from " + ATableName + " " + AWhereClause,AFieldName) ;
         if(lValue == null) return "";
         return lValue.ToString();
      }

      public int GetFieldFromTableAsInt(string ATableName,string AFieldName,string AWhereClause)
      {
         object lValue = GetColumnValue("select " + AFieldName+ " from " + ATableName + " " + AWhereClause,AFieldName) ;
         if(lValue == null) return 0;
         // Unlike GetColumnValueAsInt there is no empty-string check, so a NULL value is passed to
         // StringToInt as "".
         return TStringConverter.StringToInt(lValue.ToString());
      }

      public System.Data.DataTable GetDataTable(string ASQL)
      {
         // Unlike GetColumnValue, the query is not closed here and the table as left by OpenQuery
         // is handed to the caller.
         TDBQuery lDBQuery = CreateDBQuery("",this);
         lDBQuery.OpenQuery(ASQL);
         return lDBQuery.Query;
      }

      public System.Data.DataTable GetDataTableFmt(string ASQL,params object[] AValues)
      {
         return GetDataTable(string.Format(ASQL,AValues));
      }

      public abstract System.Data.Common.DbCommand CreateCommand(string sql);
      public abstract System.Data.Common.DbParameter CreateParameter(string name,object value);
      public abstract TDBQuery CreateDBQuery(string queryName,TDBDatabaseConnection databaseConnection);

      protected abstract void CreateDBConnection();

      /// <summary>
      /// Tries to open at most once; the return value reflects the actual state afterwards, so
      /// false means the connection is still closed.
      /// </summary>
      public bool CheckOpen(bool AMustOpen)
      {
         if(AMustOpen && !IsOpen)Connect();
         return IsOpen;
      }

      public static List<string> ListODBCDataSources(string ADataFilter)
      {
         List<string> lList = new List<string>();

         Microsoft.Win32.RegistryKey rkBase = Microsoft.Win32.Registry.LocalMachine;
         // Under this registry key each value name is a data source name and its data is the
         // driver name.
         Microsoft.Win32.RegistryKey rkLM = rkBase.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources");

         if(rkLM == null) return lList;
         for (int i=0;i<rkLM.ValueCount;i++)
         {
            // An empty filter takes every data source; otherwise the driver name must contain the
            // filter as a case-sensitive substring, as with "Pervasive" below.
            if(ADataFilter.Length == 0) lList.Add(rkLM.GetValueNames()[i]);
            else if( ((string)rkLM.GetValue(rkLM.GetValueNames()[i])).Contains(ADataFilter)) lList.Add(rkLM.GetValueNames()[i]);
         }
         return lList;
      }

      public static void ListODBCDataSources(ComboBox AComboBox, string ADataFilter)
      {
         AComboBox.Items.Clear();
         List<string> lList = ListODBCDataSources(ADataFilter);
         if(lList == null) return;

         foreach(string ODBCName in lList)AComboBox.Items.Add(ODBCName);
      }

      public static void ListPervasiveODBCDataSources(ComboBox AComboBox)
      {
         ListODBCDataSources(AComboBox,"Pervasive");
      }

      /// <summary>
      /// Builds a date literal in the syntax of the connected database: SQL Server gets 'yyyyMMdd'
      /// or 'yyyyMMdd HH:mm:ss', Access #yyyy-MM-dd#, Pervasive the ODBC escapes {d '...'} or {ts
      /// '...'}, and any other type a quoted yyyy-MM-dd form.
      /// </summary>
      public string FmtSQLServerDateDMY(DateTime dateTime,bool includeTime)
      {
         switch(DBDatabaseType)
         {
            case TDatabaseType.DatabaseType.dbt_MSSQL:
               return '\''+(includeTime?String.Format("{0:yyyyMMdd HH:mm:ss}",dateTime):String.Format("{0:yyyyMMdd}",dateTime))+'\'';
            case TDatabaseType.DatabaseType.dbt_Access:
               return '#'+(includeTime?String.Format("{0:yyyy-MM-dd HH:mm:ss}",dateTime):String.Format("{0:yyyy-MM-dd}",dateTime))+'#';
            case TDatabaseType.DatabaseType.dbt_Pervasive:
               return (includeTime?"{ts '":"{d '") + (includeTime?String.Format("{0:yyyy-MM-dd HH:mm:ss}",dateTime):String.Format("{0:yyyy-MM-dd}",dateTime))+"'}";
            default:
               return '\''+(includeTime?String.Format("{0:yyyy-MM-dd HH:mm:ss}",dateTime):String.Format("{0:yyyy-MM-dd}",dateTime))+'\'';
         }
      }

      public byte FmtSQLServerBool(bool ABool)
      {
         // Returns 1 for true and 0 for false, for use in numeric bit columns.
         return (byte)(ABool?1:0);
      }

      public string FmtSQLServerDateDMY(DateTime ADateTime)
      {
         return FmtSQLServerDateDMY(ADateTime,false);
      }

      void SetSQLDateFormat()
      {
         // Saves and restores the identity flag because the Access probe calls
         // ExecuteQueryIdentityFmt, which clears it; without this, an ExecuteQueryIdentity that
         // triggered Connect would lose its identity read.
         bool lScopeIdentity = FRetrieveSCOPE_IDENTITY;
         // This nested ExecuteQuery finds the connection already open, so it does not close it
         // again afterwards.
         if( DBDatabaseType == TDatabaseType.DatabaseType.dbt_MSSQL) ExecuteQuery("SET DATEFORMAT dmy");
         else
         if(DBDatabaseType == TDatabaseType.DatabaseType.dbt_Access)
         {
            CheckMSAccessDateFormat();
         }

         FRetrieveSCOPE_IDENTITY = lScopeIdentity;
      }

      protected void CheckMSAccessDateFormat()
      {


         // Runs at most once per instance after a successful probe, since the result is cached in
         // _MDYDateFormat.
         if(!_MustCheckDateFormat)return;

         int lDateTimeSeq = 0;

         try
         {
            DateTime lTestDate = new DateTime(2006,1,2);
            // Inserts a test date whose month is 1 and day is 2, then reads it back by its
            // identity; a month of 2 on read-back means the database swapped day and month, so
            // _MDYDateFormat becomes true.
            lDateTimeSeq = ExecuteQueryIdentityFmt("insert into tblDateTimeTest (DateTimeField) values ({0})",FmtSQLServerDateDMY(lTestDate,false));
            lTestDate =   GetColumnValueAsDateTime("select tblDateTimeTest.DateTimeField from tblDateTimeTest where DateTimeTestSeq="+lDateTimeSeq,"DateTimeField");
            _MDYDateFormat = lTestDate.Month == 2;
            _MustCheckDateFormat = false;
         }
         finally
         {
            // Deletes the test row even after a failure; if the insert failed, lDateTimeSeq is
            // still 0, so the delete targets key 0.
            ExecuteQueryFmt("delete from tblDateTimeTest where DateTimeTestSeq={0}",lDateTimeSeq);
         }
         
      }

      public string ColumnNumericValueAsString(object AColumn)
      {
         // Compares the runtime type name, so a DBNull column becomes "0" while any other value
         // uses its own ToString.
         if(AColumn.GetType().Name == "DBNull") return "0";
         return AColumn.ToString();
      }

      public string SQLFormatString(string AValue)
      {
         const string pervasiveFormatString = "'{0}'";
         const string sqlServerFormatString = "'{0}'";
         const string msAccesFormatString = "\"{0}\"";

         switch(DBDatabaseType)
         {
            case TDatabaseType.DatabaseType.dbt_MSSQL:
               // Doubles embedded single quotes, for example it's becomes 'it''s'.
               return string.Format(sqlServerFormatString,AValue.Replace("'","''"));
            case TDatabaseType.DatabaseType.dbt_Access:
               // Access and unknown types use double quotes and double any embedded double quote,
               // so a"b becomes "a""b".
               return string.Format(msAccesFormatString,AValue.Replace("\"","\"\""));
            case TDatabaseType.DatabaseType.dbt_Pervasive:
               return string.Format(pervasiveFormatString,AValue.Replace("'","''"));
            default:
               return string.Format(msAccesFormatString, AValue.Replace("\"","\"\""));
         }
      }
      /// <summary>
      /// Replaces single quotes with backticks before quoting, so it's becomes 'it`s' on SQL Server
      /// and the original apostrophe is not kept.
      /// </summary>
      public string SQLFormatStringS(string AValue) {return SQLFormatString(AValue.Replace("'","`"));}

      public string SQLFormatGUID(Guid AValue) {return SQLFormatGUID(AValue.ToString());}

      public string SQLFormatGUID(string AValue)
      {
         const string sqlServerFormatString = "'{0}'";

         // Guid.ToString() gives the hyphenated form without braces, so this produces the ODBC
         // escape {guid {...}}, used for Access and every type other than SQL Server.
         string AccessGuid() => new StringBuilder().Append("{guid {").Append(AValue).Append("}}").ToString();

         switch(DBDatabaseType)
         {
            case TDatabaseType.DatabaseType.dbt_MSSQL:
               return string.Format(sqlServerFormatString,AValue);
            case TDatabaseType.DatabaseType.dbt_Access:
               return AccessGuid();
         }
         return AccessGuid();
      }

      public string ReplaceSingleQuote(string AStringValue)
      {
         return AStringValue.Replace("'","`");
      }

      public event TWriteMessage OnWriteMessage;

      public void WriteMessage(string AMessage)
      {
         if(OnWriteMessage == null) return;
         OnWriteMessage(AMessage);
      }

      public void RemoveQueryFromDataSet(System.Data.DataTable AQuery)
      {
         if(AQuery == null) return;
         if(FDataSet.Tables.Count == 0)             return;
         // Checks only that some table with the same name is in FDataSet; Remove then looks for
         // this exact instance.
         if(FDataSet.Tables[AQuery.TableName] == null) return;

         FDataSet.Tables.Remove(AQuery);
      }

      public void CloseTDBQuery(TDBQuery ADBQuery)
      {
         if(ADBQuery == null)return;
         ADBQuery.CloseQuery();
      }

      public void CopyDataRow(System.Data.DataRow ANewRow,System.Data.DataRow ASourceRow)
      {
         // Copies by column position using the source's column count, so the destination needs at
         // least as many columns in the same order.
         for (int liColumn = 0; liColumn < ASourceRow.Table.Columns.Count; liColumn++)ANewRow[liColumn] = ASourceRow[liColumn];
      }

      public System.Data.DataRow CopyDataRow(System.Data.DataTable ADestinationTable,System.Data.DataRow ASourceRow)
      {
         System.Data.DataRow lDR = ADestinationTable.NewRow();
         CopyDataRow(lDR,ASourceRow);
         ADestinationTable.Rows.Add(lDR);
         return lDR;
      }

      public bool TableExists(string tableName)
      {



         if(!CheckOpen(true)) return false;

         // Opens the connection if needed and leaves it open; the schema call asks the provider
         // for its table list.
         System.Data.DataTable lSchemaTable = DBConnection.GetSchema("Tables");

         foreach(System.Data.DataRow lTable in lSchemaTable.Rows)
         {
            // Column 2 of the Tables schema is TABLE_NAME for the common ADO.NET providers;
            // CompareTo is case-sensitive, so names must match in case.
            if(lTable[2].ToString().CompareTo(tableName) == 0) return true;
         }
         return false;
      }

      public int GetDBVersion()
      {
         if(!TableExists("tblDBVersion"))
         {
            // Creates the table with a single row of 0, so a fresh database reports version 0.
            if(!Create_tblDBVersion()) throw new System.Exception("Could not Create Database Version Table!");
         }

         return GetColumnValueAsInt("select DBVersion from tblDBVersion","DBVersion");
      }

      public void SetDBVersion(int ANewVersion)
      {
         ExecuteQueryFmt("update tblDBVersion set DBVersion={0}",ANewVersion);
      }


      bool Create_tblDBVersion()
      {
         int lq = ExecuteQuery("Create Table tblDBVersion (DBVersion int NOT NULL)");
         // -1 comes only from a connection that could not be opened; an SQL error throws out of
         // ExecuteQuery instead of returning -1.
         if (lq == -1) return false;
         ExecuteQuery("insert into tblDBVersion (DBVersion) values (0)");
         return true;
      }

      public int RecordCount(string ATableName, string AWhereClause)
      {
         TDBQuery lTDBQuery = CreateDBQuery("Qurey",this);
         try
         {
            // Adds the " where " keyword itself, so pass a bare condition such as "Id=5"; an empty
            // clause counts every row.
            if(lTDBQuery.OpenQueryFmt("select count(*) as lCount from {0} {1}",ATableName, AWhereClause.Length == 0?"":(" where "+AWhereClause)) == null)return 0;
            if(lTDBQuery.Query.Rows.Count == 0) return 0;
            return lTDBQuery.FieldAsInt(0,"lCount");
         }
         finally
         {
            lTDBQuery.CloseQuery();
         }
      }

      /// <summary>
      /// Runs a full count query; true for any count of 1 or more.
      /// </summary>
      public bool RecordExists(string ATableName, string AWhereClause) => RecordCount(ATableName,AWhereClause)>0;

      public void AddColumnToTable(string ATableName, string AColumnName, string ADataType)
      {
         // Uses "add column", which Access accepts; SQL Server's ALTER TABLE syntax omits the
         // COLUMN keyword.
         ExecuteQuery("alter table " + ATableName + " add column " + AColumnName + " "+ADataType+";");
      }

      public void DropTable(string ATableName)
      {
         ExecuteQuery("drop table " + ATableName);
      }


      public void DropColumnFromTable(string ATableName, string AColumnName)
      {
         ExecuteQuery("alter table "+ATableName+" drop column " + AColumnName+";");
      }
      public  void  ResizeStringColumn(string tableName,string columnName, int newSize)
      {
         string lTempColumn = columnName+"_temp";

         // Sizes above 255 switch to LONGTEXT, for example 300 gives LONGTEXT while 100 gives
         // varchar(100).
         string lDataType = newSize>255?"LONGTEXT":string.Format("varchar({0})",newSize);

         // Copies the data through a temporary column: add temp, copy, drop original, re-add with
         // the new type, copy back, drop temp. Each step is a separate command, so a failure stops
         // the sequence with the earlier steps already applied.
         AddColumnToTable(tableName,lTempColumn," "+lDataType);
         ExecuteQuery("update "+tableName+"  set "+lTempColumn+"="+columnName+";");
         DropColumnFromTable(tableName,columnName);
         AddColumnToTable(tableName,columnName," "+lDataType);
         ExecuteQuery("update "+tableName+"  set "+columnName+"="+lTempColumn+";");
         DropColumnFromTable(tableName,lTempColumn);
      }
      public void RenameColumn(string ATableName, string AOldColumnName,string ANewColumnName, string ADataType)
      {
         // The new column is added to the table rather than renamed in place, so its position
         // changes; ADataType must be given because the old type is not read from the schema.
         AddColumnToTable(ATableName, ANewColumnName, " "+ADataType);
         ExecuteQuery("update "+ATableName+"  set "+ANewColumnName+"="+AOldColumnName+";");
         DropColumnFromTable(ATableName,AOldColumnName);
      }

      public void RenameTable(string OldName, string NewName)
      {
         // Copies the rows into a newly created table and then drops the original, so only what
         // SELECT INTO copies reaches the new table.
         ExecuteQuery("select * into "+NewName+" from "+OldName);
         DropTable(OldName);
      }
   }
}
