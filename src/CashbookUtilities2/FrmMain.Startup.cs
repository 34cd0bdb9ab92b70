/*
 * Handles the main form's startup, its saved grid layouts, and the menu, toolbar and grid-editor
 * events for companies, bank accounts, statement transactions and auto allocations. On load, the
 * form points its table adapters at the application database and checks that the database exists.
 * It then upgrades the database if needed, restores layouts, fills companies and banks, and wires
 * row events. The statement grid's AccountNumber editor depends on the focused row's GDC value:
 * "G", "D" and "C" select general ledger, customer and supplier lookups from the current company's
 * accounting system. Those lookup editors are cached by GDC and branch. _isFilling is raised
 * around adapter fills, and _skipSaveLayout stops layouts being written back after the saved
 * layout file is deleted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using RadiusCSharp.Core.AssemblyTools;

using CashbookUtilities2.Forms;
using CashbookUtilities2.Interfaces;
using CashbookUtilities2.Model;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using NSCLActivation;
using TelneMex;

using landanix.Common;
using landanix.Database;
using landanix.Tools.StringConverter;

using CashbookUtilities2.AccountingSystem;
using System.ComponentModel.Design;

namespace CashbookUtilities2
{
	public partial class FrmMain : XtraForm, ILicenseDescriptor
	{
		#region - Grid Layout Helper Functions -

		/// <summary>
		/// Each BeforeLoadLayout handler passes its own view to the shared
		/// BeforeLoadGridViewLayout, so the four grids follow the same layout-loading rule.
		/// </summary>
		private void cvBankAccount_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
		{
			BeforeLoadGridViewLayout(this.cvBankAccount, e);
		}

		private void cvCompany_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
		{
			BeforeLoadGridViewLayout(this.cvCompany, e);
		}

		private void gvAutoAllocations_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
		{
			BeforeLoadGridViewLayout(this.gvAutoAllocations, e);
		}

		private void gvStatement_BeforeLoadLayout(object sender, LayoutAllowEventArgs e)
		{
			BeforeLoadGridViewLayout(this.gvStatement, e);
		}

		/// <summary>
		/// Restores saved grid layouts and splitter positions. _layoutLoaded ends up true only when
		/// both grid layouts load, so a later call retries after a partial failure.
		/// </summary>
		private void LoadGridLayouts()
		{
			if (this._layoutLoaded)
				return;

			this._layoutLoaded = Tools.GridLayoutHelperFunctions.LoadGridLayout(this.gvStatement);
			// Because of the short-circuit &&, a failed statement layout load means the auto
			// allocation layout is not attempted in this call.
			this._layoutLoaded = this._layoutLoaded && Tools.GridLayoutHelperFunctions.LoadGridLayout(this.gvAutoAllocations);

			// Splitter positions are stored under the control's Name, and a value of 0 counts as
			// "nothing saved", which keeps the designer position. For example, a stored 350 moves
			// the splitter to 350, while 0 leaves it unchanged.
			if (landanix.Tools.appConfig.appConfig.SettingAsInt(sccMain.Name) != 0)
				this.sccMain.SplitterPosition = landanix.Tools.appConfig.appConfig.SettingAsInt(sccMain.Name);

			if (landanix.Tools.appConfig.appConfig.SettingAsInt(sccAutoAllocations.Name) != 0)
				this.sccAutoAllocations.SplitterPosition = landanix.Tools.appConfig.appConfig.SettingAsInt(sccAutoAllocations.Name);
		}

		/// <summary>
		/// Writes both grid layouts and the two splitter positions under the same keys that
		/// LoadGridLayouts reads. It does nothing once _skipSaveLayout is set by the delete-layout
		/// command, so closing the form does not recreate the deleted file.
		/// </summary>
		private void SaveGridLayouts()
		{
			if (this._skipSaveLayout)
				return;

			Tools.GridLayoutHelperFunctions.SaveGridLayout(this.gvStatement);
			Tools.GridLayoutHelperFunctions.SaveGridLayout(this.gvAutoAllocations);

			landanix.Tools.appConfig.appConfig.SaveSetting(sccMain.Name, this.sccMain.SplitterPosition);
			landanix.Tools.appConfig.appConfig.SaveSetting(sccAutoAllocations.Name, this.sccAutoAllocations.SplitterPosition);
		}

		#endregion

		#region - Event Functions -

		private void mniLinkCompany_Click(object sender, EventArgs e)
		{
			this.LinkNewCompany();
		}

		private void btnLinkNewCompany_Click(object sender, EventArgs e)
		{
			this.LinkNewCompany();
		}

		/// <summary>
		/// Opens the company setup dialog with the current activation state and a fresh Access
		/// connection. Cancelling, or a dialog that returns no company, leaves the data untouched.
		/// </summary>
		private void LinkNewCompany()
		{
			Company newCompany = null;

			using (var frmCompanySetup = new CashbookUtilities2.Forms.frmCompanySetup() { IsActivated = this.IsActivated, AccessDatabaseConnection = this.GetAccessDBConnection() })
			{
				if (frmCompanySetup.ShowDialog() == DialogResult.Cancel)
					return;

				newCompany = frmCompanySetup.Company;
			}

			if (newCompany == null)
				return;

			// Reads the just-saved company back by its GUID through the company's own connection
			// and imports the first returned row into dsMain.tblCompany, so the grid shows it
			// without a full refill.
			using (DataTable dt = ((TDBDatabaseConnection)newCompany.AccessDatabaseConnection).GetDataTableFmt("select * from tblCompany where CompanyGuid={0}", ((TDBDatabaseConnection)newCompany.AccessDatabaseConnection).SQLFormatGUID(newCompany.CompanyGuid)))
				dsMain.tblCompany.ImportRow(dt.Rows[0]);

			// Recomputes which of the tab control and the no-data panel is visible; linking the
			// first company switches from the panel to the tabs.
			SetEmptyDatabaseStatus();
		}

		/// <summary>
		/// Uses the focused bank account's LinkedCashbook value (null becomes "") as the starting
		/// value for the accounting system's cashbook lookup in the current branch. The result is
		/// written straight to tblBankAccount and then mirrored into the grid.
		/// </summary>
		private void edtLinkedCashbook_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			GridColumn column = cvBankAccount.Columns["LinkedCashbook"];
			var stringValue = cvBankAccount.GetFocusedRowCellValue(column)?.ToString();
			if (stringValue == null)
				stringValue = "";
			var gLAccountNumber = stringValue;
			var sAccCode = this.AccountingSystem.LookupCashbookCode(gLAccountNumber, "", CurrentBankAccountBranchId);

			dsCompany.tblBankAccountRow drvBankAccount = (dsCompany.tblBankAccountRow)(((System.Data.DataRowView)(cvBankAccount.GetFocusedRow())).Row);

			var xCashAccessDatabaseConnection = this.GetAccessDBConnection();
			try
			{
				xCashAccessDatabaseConnection.Connect();
				// Single quotes in the code are doubled so they stay inside the SQL literal, and a
				// null lookup result is stored as an empty string. For example, O'Neil is written
				// as 'O''Neil'.
				xCashAccessDatabaseConnection.ExecuteQuery($"update tblBankAccount set LinkedCashbook = '{(sAccCode ?? "").Replace("'", "''")}' where BankAccountSeq = {drvBankAccount.BankAccountSeq}");
			}
			finally
			{
				// Disconnecting in finally closes the connection even when the update throws.
				xCashAccessDatabaseConnection.Disconnect();
			}

			// The grid cell receives the raw lookup result, then SetCurrentBankAccount runs with
			// the updated row.
			cvBankAccount.SetFocusedRowCellValue("LinkedCashbook", sAccCode);
			this.SetCurrentBankAccount();
		}

		private void mniAbout_Click(object sender, EventArgs e)
		{
			frmAboutCashbookUtilities aboutFrm = new frmAboutCashbookUtilities();
			aboutFrm.ShowDialog();
		}

		/// <summary>
		/// UpdateCurrentRow commits the newly added row before its name is set. CurrentBankAccount
		/// is cleared first, and the discard line then evaluates its getter again after the new row
		/// is focused and named.
		/// </summary>
		private void mniAddBankAccount_Click(object sender, EventArgs e)
		{
			this.cvBankAccount.AddNewRow();
			this.cvBankAccount.UpdateCurrentRow();
			this.CurrentBankAccount = null;
			var newRow = this.cvBankAccount.GetDataRow(this.cvBankAccount.FocusedRowHandle);
			newRow["AccountName"] = "New Bank Account";
			_ = this.CurrentBankAccount;
		}

		/// <summary>
		/// An accepted dialog closes the form, because the message states that the new database
		/// location applies only after a restart.
		/// </summary>
		private void mniDatabaseLocation_Click(object sender, EventArgs e)
		{
			using (var f = new frmCustomDatabaseLocation())
			{
				if (f.ShowDialog() == DialogResult.Cancel)
					return;
			}

			MessageBox.Show("You have changed the Location of the Cashbook Utility's Database. The program must be restarted for the changes to take place. The program will now close.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			this.Close();
		}

		/// <summary>
		/// Removes the selected rows from the view, sends the deletions to the database through the
		/// adapter, then refreshes the grid.
		/// </summary>
		private void mniDeleteBankAccount_Click(object sender, EventArgs e)
		{
			if (!Extensions.ConfirmationFunctions.ConfirmAction("Delete Bank Account. Are you sure?"))
				return;
			this.cvBankAccount.DeleteSelectedRows();
			this.tblBankAccountTableAdapter.Update(this.dsMain.tblBankAccount);
			this.cvBankAccount.RefreshData();
		}

		/// <summary>
		/// Deletes only the statement grid's layout file, then sets _skipSaveLayout so
		/// SaveGridLayouts will not write it again while the form closes.
		/// </summary>
		private void mniDeleteSavedGridLayout_Click(object sender, EventArgs e)
		{
			if (!Extensions.ConfirmationFunctions.ConfirmAction("Delete saved grid layout file. Are you sure?"))
				return;

			string gridLayoutFileName = Tools.GridLayoutHelperFunctions.FormatGridLayoutFileName(this.gvStatement);

			if (File.Exists(gridLayoutFileName))
				File.Delete(gridLayoutFileName);

			this._skipSaveLayout = true;

			MessageBox.Show("You have reset the stored layout. The program must be restarted for the changes to take place. The program will now close.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			this.Close();
		}

		private void mniEditCompany_Click(object sender, EventArgs e)
		{
			EditCompany();
		}

		private void mniExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The menu item's check state drives the action: checked expands all bank account rows,
		/// unchecked collapses them.
		/// </summary>
		private void mniExpandCollapseAllBankAccounts_Click(object sender, EventArgs e)
		{
			this.mniExpandCollapsAllBankAccounts.Checked = !this.mniExpandCollapsAllBankAccounts.Checked;

			if (this.mniExpandCollapsAllBankAccounts.Checked)
				this.cvBankAccount.ExpandAll();
			else
				this.cvBankAccount.CollapseAll();
		}

		/// <summary>
		/// The toolbar button holds the state and the menu item is set to match it, so both
		/// controls always show the same check.
		/// </summary>
		private void mniExpandCollapseAllCompanies_Click(object sender, EventArgs e)
		{
			this.tsbExpandCollapsAllCompanies.Checked = !this.tsbExpandCollapsAllCompanies.Checked;
			this.mniExpandCollapsAllCompanies.Checked = this.tsbExpandCollapsAllCompanies.Checked;

			if (this.tsbExpandCollapsAllCompanies.Checked)
				this.cvCompany.ExpandAll();
			else
				this.cvCompany.CollapseAll();
		}

		private void mniOpenDatabaseFolder_Click(object sender, EventArgs e)
		{
			Tools.ProcessFunctions.OpenFolderInExplorer(Path.GetDirectoryName(Tools.DataFolderHelperFunctions.ApplicationDatabaseLocation));
		}

		private void mniViewLog_Click(object sender, EventArgs e)
		{
			Tools.LoggingFunctions.OpenLogFile();
		}

		#endregion

		private void rhlCompanyName_Click(object sender, EventArgs e)
		{
			this.EditCompany();
		}

		/// <summary>
		/// The help window is shown modeless, 10 pixels from the right edge of the primary screen's
		/// working area and 15 pixels below the main form's top. For example, with a 1920-wide
		/// working area and a 400-wide window, Left is 1510.
		/// </summary>
		private void tsbHowDoI_Click(object sender, EventArgs e)
		{
			frmHowDoI frmHowDoI = new frmHowDoI();
			frmHowDoI.Left = Screen.PrimaryScreen.WorkingArea.Width - frmHowDoI.Width - 10;
			frmHowDoI.Top = this.Top + 15;
			frmHowDoI.Show();
		}

		/// <summary>
		/// The database check comes first; if it fails, the form closes before any data or layout
		/// is loaded. Both main views are hidden before the data loads, and SetEmptyDatabaseStatus
		/// inside LoadCompanyDataAndConfigureTables later shows exactly one of them.
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			if (!this.InitialiseAndCheckDatabase())
			{
				this.Close();
				return;
			}

			this.Text = $"Evreza Cashbook Utility - {AssemblyVersionFunctions.MajorMinorPatch()}";

			ReportApplicationExecution();
			HideMainViewControls();
			Tools.ActivationHelperFunctions.InitialiseActivation(this);
			LoadGridLayouts();
			LoadCompanyDataAndConfigureTables();
			EnableDisableBars();
			SetInitialViewState();
		}

		private void HideMainViewControls()
		{
			this.tcMain.Visible = false;
			this.pnlNoDataMessage.Visible = false;
		}

		/// <summary>
		/// The adapter connection strings must be set before the existence check. The startup log
		/// is written whatever the result, and the upgrade runs only when the database exists,
		/// because of the short-circuit &amp;&amp;.
		/// </summary>
		private bool InitialiseAndCheckDatabase()
		{
			this.SetAdapterConnectionStrings();
			bool resultStatus = Tools.DatabaseUtilityFunctions.CheckDatabaseExists();
			this.WriteStartupLog();
			return resultStatus && UpgradeDatabaseIfNeeded();
		}

		private void SetAdapterConnectionStrings()
		{
			this.tblCompanyTableAdapter.Connection.ConnectionString = Tools.ApplicationConnectionStringFunctions.ApplicationConnectionString;
			this.tblAutoAllocationTableAdapter.Connection.ConnectionString = Tools.ApplicationConnectionStringFunctions.ApplicationConnectionString;
			this.tblBankAccountTableAdapter.Connection.ConnectionString = Tools.ApplicationConnectionStringFunctions.ApplicationConnectionString;
			this.tblBankTableAdapter.Connection.ConnectionString = Tools.ApplicationConnectionStringFunctions.ApplicationConnectionString;
			this.tblTransactionTableAdapter.Connection.ConnectionString = Tools.ApplicationConnectionStringFunctions.ApplicationConnectionString;
		}

		/// <summary>
		/// Hides both views, runs CheckIfNoCompanies, and then shows the tabs if the company view
		/// has rows or the no-data panel with its prompt otherwise, so exactly one of them is
		/// visible afterwards.
		/// </summary>
		private void SetEmptyDatabaseStatus()
		{
			this.tcMain.Visible = false;
			this.pnlNoDataMessage.Visible = false;

			CheckIfNoCompanies();
			this.tcMain.Visible = this.cvCompany.RowCount > 0;
			this.pnlNoDataMessage.Visible = !this.tcMain.Visible;

			if (this.pnlNoDataMessage.Visible)
				this.lblNoDataMessage.Text = "There does not seem to be any companies linked to the Cashbook Utility.\r\n\r\nTo link your first company click on the Link Company button below.";
		}

		private void SetInitialViewState()
		{
			this.cvCompany.CollapseAll();
			this.tcCompanyObjects.SelectedTabPageIndex = 0;
		}

		/// <summary>
		/// _isFilling is true only while the company adapter fills the table and the empty-database
		/// status is recomputed.
		/// </summary>
		private void OpenCompanies()
		{
			this._isFilling = true;
			this.tblCompanyTableAdapter.Fill(this.dsMain.tblCompany);
			this.SetEmptyDatabaseStatus();
			this._isFilling = false;
		}

		/// <summary>
		/// Companies are filled before ConfigTableEvents subscribes the row handlers, so the
		/// initial company fill raises none of them.
		/// </summary>
		private void LoadCompanyDataAndConfigureTables()
		{
			this.OpenCompanies();
			this.ConfigTableEvents();
			this.ConfigBankAccountCard();
		}

		private void ConfigBankAccountCard()
		{
			this.tblBankTableAdapter.Fill(this.dsMain.tblBank);
		}

		/// <summary>
		/// Subscribes RowChanged, RowDeleted and TableNewRow handlers for companies, bank accounts
		/// and auto allocations. Transactions get only RowChanged and TableNewRow.
		/// </summary>
		private void ConfigTableEvents()
		{
			this.dsMain.tblCompany.RowChanged += this.Row_tblCompany_Changed;
			this.dsMain.tblCompany.RowDeleted += this.Row_tblCompany_Deleted;
			this.dsMain.tblCompany.TableNewRow += this.Row_tblCompany_TableNewRow;

			this.dsMain.tblBankAccount.RowChanged += this.Row_tblBankAccount_Changed;
			this.dsMain.tblBankAccount.RowDeleted += this.Row_tblBankAccount_Deleted;
			this.dsMain.tblBankAccount.TableNewRow += this.Row_tblBankAccount_TableNewRow;

			this.dsMain.tblTransaction.RowChanged += this.Row_tblTransaction_Changed;
			this.dsMain.tblTransaction.TableNewRow += this.Row_tblTransaction_TableNewRow;

			this.dsMain.tblAutoAllocation.RowChanged += this.Row_tblAutoAllocation_Changed;
			this.dsMain.tblAutoAllocation.RowDeleted += this.Row_tblAutoAllocation_Deleted;
			this.dsMain.tblAutoAllocation.TableNewRow += this.Row_tblAutoAllocation_TableNewRow;
		}

		/// <summary>
		/// The upgrade routine receives its own freshly created Access connection.
		/// </summary>
		private bool UpgradeDatabaseIfNeeded() => CbuDbUpdate.UpgradeDatabaseIfNeeded(this.GetAccessDBConnection());

		/// <summary>
		/// Each call returns a new connection that is not yet connected, with its log messages
		/// routed to WriteLog; callers connect and disconnect it themselves.
		/// </summary>
		private TOLEDBDatabaseConnection GetAccessDBConnection()
		{
			var result = new TOLEDBDatabaseConnection(Tools.ApplicationConnectionStringFunctions.ApplicationConnectionString, TDatabaseType.DatabaseType.Access);
			result.OnWriteMessage += Tools.LoggingFunctions.WriteLog;
			return result;
		}

		private void WriteStartupLog()
		{
			Tools.LoggingFunctions.WriteLog($"Version {BellaZo.VersionFunctions.ApplicationVersion}");
		}

		/// <summary>
		/// Returns the DataRow behind the statement grid's focused row. Callers such as
		/// mniSplitTransaction_Click run TransactionSelected first, so a data row is focused.
		/// </summary>
		public DataRow CurrentTransactionRow
		{
			get
			{
				return ((DataRowView)gvStatement.GetRow(gvStatement.FocusedRowHandle)).Row;
			}
		}

		private void tsbShowSentToAccountingSystem_Click(object sender, EventArgs e)
		{
			this.OpenStatement();
		}

		/// <summary>
		/// Refills transactions for the current bank account, sets the tab caption, and then
		/// configures the statement grid's editors and appearance.
		/// </summary>
		private void OpenStatement()
		{
			RefreshTransactionData();
			SetStatementTabCaption();
			ConfigStatementGrid();
		}

		/// <summary>
		/// Requires a selected bank account. The import dialog receives the expiration date and
		/// that account. tspMain is visible only while the dialog is open, and transactions are
		/// refilled once it closes, whatever the dialog result.
		/// </summary>
		private void mniImportBankStatement_Click(object sender, EventArgs e)
		{
			if (!IsBankAccountSelected())
				return;

			using (var f = new FrmImportBankStatement())
			{
				f.ExpirationDate = ExpirationDate;
				f.BankAccount = CurrentBankAccount;
				try
				{
					this.tspMain.Visible = true;
					f.ShowDialog();
					RefreshTransactionData();
				}
				finally
				{
					this.tspMain.Visible = false;
				}
			}
		}

		/// <summary>
		/// Any GDC other than "G" resets the focused row's TaxType and TaxAmount to 0.
		/// </summary>
		private void edtGDC_EditValueChanged(object sender, EventArgs e)
		{
			string sGdc = ((LookUpEdit)sender).EditValue.ToString();
			if (sGdc == "G")
				return;
			gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxType"], 0);
			gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxAmount"], 0);
		}

		/// <summary>
		/// A default tax type of -1 means the account has none, so the row is left alone.
		/// Otherwise, TaxAmount is computed by CalcTaxPortion from the row's Amount parsed with
		/// StringToFloat and that tax type.
		/// </summary>
		private void SetDefaultTaxType(string AAccountNumber)
		{
			TTAXPercentage xPerc = AccountingSystem.GetGlAccountNumberTaxDefaultRate(AAccountNumber);
			if (xPerc.TaxType == -1)
				return;
			gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxType"], xPerc.TaxType);
			gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxAmount"], AccountingSystem.TaxTable.CalcTaxPortion(TStringConverter.StringToFloat(gvStatement.GetFocusedRowCellValue(gvStatement.Columns["Amount"]).ToString()), xPerc.TaxType, true));
		}

		/// <summary>
		/// Requires a GDC chosen in rgAutoAllocations; if it is empty, the user is warned and focus
		/// moves to the GDC column. "T" needs no account. For other GDC values, the current
		/// MapAccountCode (null becomes "") seeds the lookup, and the result replaces the cell.
		/// </summary>
		private void edtAAMapAccountCode_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			var sAAGDC = (string)this.rgAutoAllocations.EditValue;
			if (sAAGDC.Length == 0)
			{
				MessageBox.Show("Please select the GDC value first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.gvAutoAllocations.FocusedColumn = this.gvAutoAllocations.Columns["GDC"];
				return;
			}
			if (sAAGDC == "T")
				return;

			var sTmp = "";
			GridColumn column = this.gvAutoAllocations.Columns["MapAccountCode"];
			string sAAMapAccountCode = gvAutoAllocations.GetFocusedRowCellValue(column) != null
										? gvAutoAllocations.GetFocusedRowCellValue(column).ToString()
										: "";
			gvAutoAllocations.SetFocusedRowCellValue(column,
													 LookupAccountCode(sAAGDC, sAAMapAccountCode, ref sTmp, this.CurrentBankAccountBranchId));
		}

		/// <summary>
		/// Setting e.Cancel keeps focus in the editor until a non-empty description is entered.
		/// </summary>
		private void edtDescriptionText_Validating(object sender, CancelEventArgs e)
		{
			if (((TextEdit)sender).Text.Length == 0)
			{
				MessageBox.Show("Please enter a description.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// A negative focused row handle means no data row is focused, so the user is warned and
		/// false is returned.
		/// </summary>
		private bool TransactionSelected()
		{
			if (gvStatement.FocusedRowHandle < 0)
			{
				MessageBox.Show("Please select a Transaction.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Prefills the auto allocation editor from the focused statement row's GDC, Description,
		/// AccountNumber and TaxType, allows the GDC to be changed, and passes DescriptionMapSeq 0.
		/// </summary>
		private void mniAddAutoAllocation_Click(object sender, EventArgs e)
		{
			if (!this.TransactionSelected())
				return;
			frmAutoAllocationEditor frmAAEditor = new frmAutoAllocationEditor();
			frmAAEditor.BankAccountId = this.CurrentBankAccount.BankAccountSeq;
			frmAAEditor.BranchId = CurrentBankAccountBranchId;
			frmAAEditor.Company = this.CurrentCompany();
			frmAAEditor.MapTypeGDC = this.gvStatement.GetFocusedRowCellValue("GDC").ToString();
			frmAAEditor.DescriptionText = this.gvStatement.GetFocusedRowCellValue("Description").ToString();
			frmAAEditor.AccountNumber = this.gvStatement.GetFocusedRowCellValue("AccountNumber").ToString();
			frmAAEditor.TaxType = TStringConverter.StringToInt(this.gvStatement.GetFocusedRowCellValue("TaxType").ToString());
			frmAAEditor.AllowMapTypeGDCChange = true;
			frmAAEditor.DescriptionMapSeq = 0;
			frmAAEditor.ShowDialog();
		}

		/// <summary>
		/// EndEdit commits pending cell edits to the row before the split dialog reads it as
		/// OriginalTransaction. Transactions are refilled only when the dialog is not cancelled.
		/// </summary>
		private void mniSplitTransaction_Click(object sender, EventArgs e)
		{
			if (!TransactionSelected())
				return;
			tblTransactionBindingSource.EndEdit();
			using (var f = new frmSplitTransaction())
			{
				f.BranchId = this.CurrentBankAccountBranchId;
				f.BankAccount = this.CurrentBankAccount;
				f.OriginalTransaction = this.CurrentTransactionRow;

				if (f.ShowDialog() == DialogResult.Cancel)
					return;
			}

			RefreshTransactionData();
		}

		/// <summary>
		/// Looks up a bank account code starting from the focused bank account's GLAccountNumber
		/// and stores the returned code in that cell.
		/// </summary>
		private void edtGLAccountNumber_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			string Description = string.Empty;
			GridColumn column = this.cvBankAccount.Columns["GLAccountNumber"];
			string currentValue = this.cvBankAccount.GetFocusedRowCellValue(column).ToString();
			var newValue = AccountingSystem.LookupBankAccountCode(currentValue, ref Description, "");
			this.cvBankAccount.SetFocusedRowCellValue(column, newValue);
		}

		/// <summary>
		/// Each lookup editor is loaded only while its DataSource is null, so later statement
		/// openings reuse it. The Period column is hidden when the company's system is
		/// astPastelEvolution, and the description and reference length limits follow that system.
		/// </summary>
		private void ConfigStatementGrid()
		{
			byte AccountingSystemId = this.CurrentCompany().AccountingSystemId;

			if (this.edtGDC.DataSource is null)
				TGDC.LoadItemLookUpEdit(this.edtGDC);
			if (this.edtTaxType.DataSource is null)
				AccountingSystem.TaxTable.LoadItemLookUpEdit(this.edtTaxType);

			this.gvStatement.Columns["Period"].Visible = (AccountingSystemId != AccountingSystemType.astPastelEvolution);
			this.edtDescription.MaxLength = AccountingSystemType.MaxDescriptionLength(AccountingSystemId);
			this.edtReference.MaxLength = AccountingSystemType.MaxReferenceLength(AccountingSystemId);

			if (this.edtCostCode.DataSource is null)
			{
				this.AccountingSystem.LoadCostCodes(this.edtCostCode, this.CurrentBankAccountBranchId);
				// The Project or Cost Code caption is set together with the cost codes, only on
				// the first load.
				this.gvStatement.Columns["CostCode"].Caption = AccountingSystemId == AccountingSystemType.astPastelEvolution ? "Project" : "Cost Code";
			}

			if (this.edtTransactionType.DataSource is null)
				Model.StatementTransactions.Config_colTransactionType(this.edtTransactionType);
			
			// Both highlights are translucent blue; the focused row (alpha 60) is twice as opaque
			// as other selected rows (alpha 30).
			this.gvStatement.Appearance.SelectedRow.BackColor = Color.FromArgb(30, 0, 0, 255);
			this.gvStatement.Appearance.FocusedRow.BackColor = Color.FromArgb(60, 0, 0, 255);
		}

		/// <summary>
		/// Fills tblTransaction for the current bank account with a byte flag of 1 when
		/// tsbShowSentToAccountingSystem is checked, or 0 otherwise. _isFilling is raised during
		/// the fill.
		/// </summary>
		private void RefreshTransactionData()
		{
			this._isFilling = true;
			this.tblTransactionTableAdapter.Fill(this.dsMain.tblTransaction, this.CurrentBankAccountSeq(), (byte)(this.tsbShowSentToAccountingSystem.Checked ? 1 : 0));
			this._isFilling = false;
		}

		/// <summary>
		/// The caption reads "company name: account text", or is empty when the current bank
		/// account has no company.
		/// </summary>
		private void SetStatementTabCaption()
		{
			tabStatements.Text = CurrentBankAccount.Company != null ? $"{CurrentBankAccount.Company.CompanyName}: {CurrentBankAccount.PrintText()}" : "";
		}

		/// <summary>
		/// Only the AccountNumber column is affected: GDC "T" or "" gets the read-only editor, and
		/// every other value gets the cached account lookup for the focused row's GDC.
		/// </summary>
		private void gvStatement_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (gridView is null || e.Column.FieldName != "AccountNumber")
				return;

			string sSelectedGdc = GetSelectedGdc();
			var readOnly = new string[] { "T", "" }.Contains(sSelectedGdc);

			e.RepositoryItem = readOnly ? this.edtReadOnly : GetRepositoryItem();
		}

		/// <summary>
		/// Returns null when the GDC has no lookup query. Editors are cached under "GDC-branch",
		/// for example "D-3", so each combination builds its popup grid only once. Display and
		/// value both use the account code field, so the cell stores and shows the code in upper
		/// case.
		/// </summary>
		private RepositoryItemGridLookUpEdit GetRepositoryItem()
		{
			LookupEditDescriptor descriptor = this.GetLookupEditDescriptor();
			if (descriptor == null)
				return null;

			RepositoryItemGridLookUpEdit result = null;
			string sSelectedGdc = GetSelectedGdc();
			string sGdcBDBranchID = $"{sSelectedGdc}-{this.CurrentBankAccountBranchId}";

			if (this.riLookupEdits.ContainsKey(sGdcBDBranchID))
				result = this.riLookupEdits[sGdcBDBranchID];
			else
			{
				var gridView = new DevExpress.XtraGrid.Views.Grid.GridView
				{
					FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus,
					Name = "edtAccountLookUpEditView1"
				};
				gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
				gridView.OptionsView.ShowAutoFilterRow = true;
				gridView.OptionsView.ShowGroupPanel = false;

				var repositoryItemGridLookUpEdit = new RepositoryItemGridLookUpEdit
				{
					AutoHeight = false,
					BestFitMode = BestFitMode.BestFitResizePopup,
					CharacterCasing = CharacterCasing.Upper,
					ImmediatePopup = true,
					Name = "edtAccountLookUpEdit1",
					NullText = "",
					PopupFilterMode = PopupFilterMode.StartsWith,
					View = gridView
				};
				repositoryItemGridLookUpEdit.DataSource = descriptor.Query.Query;
				repositoryItemGridLookUpEdit.DisplayMember = descriptor.AccountCodeFieldName;
				repositoryItemGridLookUpEdit.ValueMember = descriptor.AccountCodeFieldName;

				result = repositoryItemGridLookUpEdit;
				this.riLookupEdits.Add(sGdcBDBranchID, result);
			}

			return result;
		}

		/// <summary>
		/// Maps GDC to a lookup query for the current branch: "G" is general ledger, "D" is
		/// customers and "C" is suppliers. "T" and any other value yield null.
		/// </summary>
		private AccountingSystem.LookupEditDescriptor GetLookupEditDescriptor()
		{
			string sSelectedGdc = GetSelectedGdc();
			switch (sSelectedGdc)
			{
				case "T":
					return null;

				case "G":
					return this.CurrentCompany().AccountingSystem.GetGeneralLedgerLookupQuery(CurrentBankAccountBranchId);

				case "D":
					return this.CurrentCompany().AccountingSystem.GetCustomerLookupQuery(CurrentBankAccountBranchId);

				case "C":
					return this.CurrentCompany().AccountingSystem.GetSupplierLookupQuery(CurrentBankAccountBranchId);

				default:
					return null;
			}
		}

		/// <summary>
		/// "T" returns an empty code. "D" and "C" use the customer and supplier lookups, and every
		/// other value, including "G", uses the general ledger lookup, which is the only one that
		/// fills description.
		/// </summary>
		private string LookupAccountCode(string gdc, string currentValue, ref string description, int branchId)
		{
			switch (gdc)
			{
				case "T":
					return "";

				case "D":
					return this.CurrentCompany().AccountingSystem.LookupCustomerAccountCode(currentValue, "", branchId);

				case "C":
					return this.CurrentCompany().AccountingSystem.LookupSupplierAccountCode(currentValue, "", branchId);

				default:
					return this.CurrentCompany().AccountingSystem.LookupGlAccountCode(currentValue, ref description, "", branchId);
			}
		}

		/// <summary>
		/// Reads the GDC cell of the statement grid's focused row as a string.
		/// </summary>
		private string GetSelectedGdc() => this.gvStatement.GetFocusedRowCellValue("GDC").ToString();
	}
}
