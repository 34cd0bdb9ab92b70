/*
 * Loads rows from a table into a lookup control. There is one overload for each kind of control:
 * DevExpress LookUpEdit, RepositoryItemGridLookUpEdit, and the WinForms DataGridViewComboBoxColumn
 * and ComboBox. Each overload opens the caller's query and then checks the shared connection's
 * LastErrorCode. On an error it reports that code through the connection. Otherwise it passes the
 * resulting DataTable to the held TbtDBControlConfiguration, which does the binding. That class's
 * own LoadCombo methods create this class and are called back through ConfigureCombo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace landanix.Database
{//TQueryControlConfiguration

public class TQueryControlConfiguration
{
  /// <summary>
  /// The error check reads this connection, not the query. So the query given to LoadCombo must run
  /// on this connection for its failures to be seen, as TbtDBControlConfiguration.LoadCombo
  /// arranges by building both from one connection.
  /// </summary>
  private TBtDatabase _DatabaseConnection;
  /// <summary>
  /// Performs the actual binding of the loaded table to the control once Open has succeeded.
  /// </summary>
  private TbtDBControlConfiguration _DBControlConfiguration;

  public TBtDatabase DBDatabaseConnection
  { get { return _DatabaseConnection; } set { _DatabaseConnection = value; } }
  public TbtDBControlConfiguration DBControlConfiguration
  { get { return _DBControlConfiguration; } set { _DBControlConfiguration = value; } }

  public TQueryControlConfiguration(TBtDatabase ADBDatabaseConnection, TbtDBControlConfiguration ADBControlConfiguration)
  {
    _DatabaseConnection = ADBDatabaseConnection;
    _DBControlConfiguration = ADBControlConfiguration;
  }

  public void LoadCombo(TBtQuery ADBQuery, LookUpEdit AComboBox, String ADisplayMember, String AValueMember, String ATableName, String ASearchCondition)
  {
    // Open receives the table name and search condition. Success is judged afterwards from the
    // connection's error code rather than from the returned table.
    DataTable vDBRecordSet = ADBQuery.Open(ATableName, ASearchCondition);
    // A non-empty LastErrorCode means the open failed. The code is reported, and the control keeps
    // whatever data source and members it had before.
    if (_DatabaseConnection.LastErrorCode.Length != 0)
    {
      _DatabaseConnection.WriteMessage(_DatabaseConnection.LastErrorCode);
    }
    else
      _DBControlConfiguration.ConfigureCombo(AComboBox, ADisplayMember, AValueMember, vDBRecordSet);
  }

  public void LoadCombo(TBtQuery ADBQuery, RepositoryItemGridLookUpEdit AComboBox, String ADisplayMember, String AValueMember, String ATableName, String ASearchCondition)
  {
    DataTable vDBRecordSet = ADBQuery.Open(ATableName, ASearchCondition);
    if (_DatabaseConnection.LastErrorCode.Length != 0)
    {
      _DatabaseConnection.WriteMessage(_DatabaseConnection.LastErrorCode);
    }
    else
      _DBControlConfiguration.ConfigureCombo(AComboBox, ADisplayMember, AValueMember, vDBRecordSet);
  }

  public void LoadCombo(TBtQuery ADBQuery, DataGridViewComboBoxColumn AComboBox, String ADisplayMember, String AValueMember, String ATableName, String ASearchCondition)
  {
    DataTable vDBRecordSet = ADBQuery.Open(ATableName, ASearchCondition);
    if (_DatabaseConnection.LastErrorCode.Length != 0)
    {
      _DatabaseConnection.WriteMessage(_DatabaseConnection.LastErrorCode);
    }
    else
      _DBControlConfiguration.ConfigureCombo(AComboBox, ADisplayMember, AValueMember, vDBRecordSet);
  }

  public void LoadCombo(TBtQuery ADBQuery, ComboBox AComboBox, String ADisplayMember, String AValueMember, String ATableName, String ASearchCondition)
  {
    DataTable vDBRecordSet = ADBQuery.Open(ATableName, ASearchCondition);
    if (_DatabaseConnection.LastErrorCode.Length != 0)
    {
      _DatabaseConnection.WriteMessage(_DatabaseConnection.LastErrorCode);
    }
    else
      _DBControlConfiguration.ConfigureCombo(AComboBox, ADisplayMember, AValueMember, vDBRecordSet);
  }
}//TQueryControlConfiguration
}
