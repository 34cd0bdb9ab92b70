/*
 * Binds a DataTable to lookup controls and later releases such bindings. ConfigureCombo sets the
 * data source, display member and value member on a DevExpress LookUpEdit (through its
 * Properties), a RepositoryItemGridLookUpEdit, a DataGridViewComboBoxColumn or a WinForms
 * ComboBox. Each LoadCombo creates a TBtQuery on the held connection and hands it, together with
 * this instance, to a new TQueryControlConfiguration. That object opens the query and, on success,
 * calls ConfigureCombo here. RemoveComboBoxDataSources walks a control tree and passes each
 * ComboBox's DataTable to the connection's RemoveQueryFromDataSet.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

namespace landanix.Database
{//TbtDBControlConfiguration

public class TbtDBControlConfiguration
{
  /// <summary>
  /// Used by every query that LoadCombo creates and by RemoveComboBoxDataSources. The field is read
  /// at call time, so replacing it through the property affects only later calls.
  /// </summary>
  private TBtDatabase _DBDatabaseConnection;
  public TBtDatabase DBDatabaseConnection
  { get { return _DBDatabaseConnection; } set { _DBDatabaseConnection = value; } }

  public TbtDBControlConfiguration(TBtDatabase ADBDatabaseConnection)
  { _DBDatabaseConnection = ADBDatabaseConnection; }

  /// <summary>
  /// ADisplayMember names the column whose text is shown, and AValueMember names the column whose
  /// value becomes the selected value. Both name columns of ADataSource.
  /// </summary>
  public void ConfigureCombo(LookUpEdit AComboBox, String ADisplayMember, String AValueMember, DataTable ADataSource)
  {
    // For LookUpEdit the binding is set on Properties, whereas the other three overloads set it on
    // the object directly.
    AComboBox.Properties.DataSource = ADataSource;
    AComboBox.Properties.DisplayMember = ADisplayMember;
    AComboBox.Properties.ValueMember = AValueMember;
  }

  public void ConfigureCombo(RepositoryItemGridLookUpEdit AComboBox, String ADisplayMember, String AValueMember, DataTable ADataSource)
  {
    // The repository item holds settings shared by the in-place editors a grid creates from it, so
    // every such cell editor lists this table.
    AComboBox.DataSource = ADataSource;
    AComboBox.DisplayMember = ADisplayMember;
    AComboBox.ValueMember = AValueMember;
  }

  public void ConfigureCombo(DataGridViewComboBoxColumn AComboBox, String ADisplayMember, String AValueMember, DataTable ADataSource)
  {
    // Sets the list for every cell of the column. Each cell's stored value is looked up in the
    // AValueMember column of this table.
    AComboBox.DataSource = ADataSource;
    AComboBox.DisplayMember = ADisplayMember;
    AComboBox.ValueMember = AValueMember;
  }

  public void ConfigureCombo(ComboBox AComboBox, String ADisplayMember, String AValueMember, DataTable ADataSource)
  {
    AComboBox.DataSource = ADataSource;
    AComboBox.DisplayMember = ADisplayMember;
    AComboBox.ValueMember = AValueMember;
  }

  public void LoadCombo(LookUpEdit AComboBox, String ADisplayMember, String AValueMember, String ATableName, String ASearchCondition)
  {
    // A fresh query is created on each call but shares the one connection, so its errors surface
    // through the LastErrorCode that TQueryControlConfiguration checks.
    TBtQuery vDBQuery = new TBtQuery(_DBDatabaseConnection);
    if (vDBQuery == null) return;
    // Passing this makes the helper call back into ConfigureCombo on this same instance.
    TQueryControlConfiguration vDBQueryControlConfiguration = new TQueryControlConfiguration(_DBDatabaseConnection, this);
    vDBQueryControlConfiguration.LoadCombo(vDBQuery, AComboBox, ADisplayMember, AValueMember, ATableName, ASearchCondition);
  }

  public void LoadCombo(RepositoryItemGridLookUpEdit AComboBox, String ADisplayMember, String AValueMember, String ATableName, String ASearchCondition)
  {
    TBtQuery vDBQuery = new TBtQuery(_DBDatabaseConnection);
    if (vDBQuery == null) return;
    TQueryControlConfiguration vDBQueryControlConfiguration = new TQueryControlConfiguration(_DBDatabaseConnection, this);
    vDBQueryControlConfiguration.LoadCombo(vDBQuery, AComboBox, ADisplayMember, AValueMember, ATableName, ASearchCondition);
  }


  public void LoadCombo(DataGridViewComboBoxColumn AComboBox, String ADisplayMember, String AValueMember, String ATableName, String ASearchCondition)
  {
    TBtQuery vDBQuery = new TBtQuery(_DBDatabaseConnection);
    if (vDBQuery == null) return;
    TQueryControlConfiguration vDBQueryControlConfiguration = new TQueryControlConfiguration(_DBDatabaseConnection, this);
    vDBQueryControlConfiguration.LoadCombo(vDBQuery, AComboBox, ADisplayMember, AValueMember, ATableName, ASearchCondition);
  }

  public void LoadCombo(ComboBox AComboBox, String ADisplayMember, String AValueMember, String ATableName, String ASearchCondition)
  {
    TBtQuery vDBQuery = new TBtQuery(_DBDatabaseConnection);
    if (vDBQuery == null) return;
    TQueryControlConfiguration vDBQueryControlConfiguration = new TQueryControlConfiguration(_DBDatabaseConnection, this);
    vDBQueryControlConfiguration.LoadCombo(vDBQuery, AComboBox, ADisplayMember, AValueMember, ATableName, ASearchCondition);
  }

  /// <summary>
  /// Recursively visits AControls and hands each ComboBox's DataSource to the connection's
  /// RemoveQueryFromDataSet.
  /// </summary>
  public void RemoveComboBoxDataSources(Control.ControlCollection AControls)
  {
    // Only TabPage, TabControl and MdiClient are descended into. For example, Form, then
    // TabControl, then TabPage, then ComboBox is reached, but a ComboBox inside a Panel or
    // GroupBox is not visited.
    foreach (Control vControl in AControls)
    {
      // Matching uses the exact runtime type name, so a ComboBox subclass with another name, or a
      // DevExpress editor, is skipped. The cast needs the DataSource to be a DataTable or null, as
      // ConfigureCombo sets it; any other source throws InvalidCastException.
      if (vControl.GetType().Name.CompareTo("ComboBox") == 0)
        _DBDatabaseConnection.RemoveQueryFromDataSet((DataTable)((ComboBox)vControl).DataSource);
      else if (vControl.GetType().Name.CompareTo("TabPage") == 0)
        RemoveComboBoxDataSources(((TabPage)vControl).Controls);
      else if (vControl.GetType().Name.CompareTo("TabControl") == 0)
        RemoveComboBoxDataSources(((TabControl)vControl).Controls);
      else if (vControl.GetType().Name.CompareTo("MdiClient") == 0)
        RemoveComboBoxDataSources(((MdiClient)vControl).Controls);
    }
  }
}//TbtDBControlConfiguration
}
