/*
 * Menu, toolbar and grid handlers on the main form for the Transactions tab, which act on the
 * statement grid gvStatement and its table dsMain.tblTransaction for the current bank account.
 * Most handlers read the selected or visible grid rows, change fields on the underlying DataRows,
 * and some then save through tblTransactionTableAdapter.Update. _IsFilling is raised around bulk
 * edits, and cvBankAccount_CellValueChanged returns early while it is set. Two check-state
 * handlers mirror a menu item and a toolbar button, using each control's Tag as a guard so they
 * don't call each other back and forth. Printing copies the rows the user currently sees into a
 * separate DataSet for the report.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Deployment.Application;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DRAVOTROActivation;

using DRAVOTROBtLib;

using DRAVOTRODatabase;

using DRAVOTRODatabaseCommon;

using BellaZo;

using landanix.Database;
using landanix.Tools.StringConverter;
using landanix.Tools.StringHandling;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;

namespace CashbookUtilities2
{
	public partial class frmMain : DevExpress.XtraEditors.XtraForm
	{
		#region Transactions

		private void mniDeleteAllTransactions_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are you sure that you want to delete ALL the Transactions? This includes transactions already sent to the Accounting System.\r\n\r\nIMPORTANT: Once all transactions have been deleted this program cannot prevent duplicate transactions from being sent to the Accounting System.\r\n\r\nThis process cannot be undone once completed.", "Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;
			frmTextPrompt TextPrompt = new frmTextPrompt();
			TextPrompt.LabelText = "Please type YES to continue";
			if (TextPrompt.ShowDialog() == DialogResult.Cancel)
				return;
			// The typed text is lower-cased before comparing, so "YES" or "Yes" passes. Any other
			// text returns without deleting anything, including "yes" with extra spaces.
			if (TextPrompt.SelectedValue.ToLower().CompareTo("yes") != 0)
				return;
			TOLEDBDatabaseConnection DbConnection = GetAccessDBConnection();
			// Both deletes are limited to the current bank account's sequence and company GUID.
			// Transactions and their import batches are removed, then the grid is reloaded.
			DbConnection.ExecuteQuery(TStringHandling.Format("delete from tblTransaction where BankAccountSeq={0} and CompanyGuid={1}", CurrentBankAccount.BankAccountSeq, DbConnection.SQLFormatGUID(CurrentBankAccount.Company.CompanyGuid)));
			DbConnection.ExecuteQuery(TStringHandling.Format("delete from tblImportBatch where BankAccountSeq={0} and CompanyGuid={1}", CurrentBankAccount.BankAccountSeq, DbConnection.SQLFormatGUID(CurrentBankAccount.Company.CompanyGuid)));
			RefreshTransactionData();
		}
		private void gvStatement_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// The status text is cleared first so that each early return below leaves it blank
			// rather than showing the previous row's account.
			tsslAccountDescription.Text = "";
			if (gvStatement.FocusedRowHandle < 0)
				return;
			string GDC = "";
			if (gvStatement.GetFocusedRowCellValue("GDC") != null)
				GDC = gvStatement.GetFocusedRowCellValue("GDC").ToString();
			if (GDC.Length == 0)
				return;
			string AccountNumber = gvStatement.GetFocusedRowCellValue("AccountNumber").ToString();
			if (AccountNumber.Length == 0)
				return;
			TCompany Company = CurrentCompany();
			// G and T both look up a GL account, D an AR account and C an AP account. Any other
			// code leaves the text blank.
			if (GDC == "G" || GDC == "T")
				tsslAccountDescription.Text = Company.AccountingSystem.GetGLAccountDescription(AccountNumber);
			else if (GDC == "D")
				tsslAccountDescription.Text = Company.AccountingSystem.GetARAccountDescription(AccountNumber);
			else if (GDC == "C")
				tsslAccountDescription.Text = Company.AccountingSystem.GetAPAccountDescription(AccountNumber);
		}
		private void mniApplyAutoAllocations_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are you sure that you want to apply the Auto Allocations to the current Transactions?\r\n\r\nThis process cannot be undone once completed.\r\n\r\nOnly Transactions that have not been allocated will be affected. All Descriptions will be updated where rules apply.", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;
			TMapStatementTransactions MapTransactions = new TMapStatementTransactions();
			MapTransactions.DatabaseConnection = GetAccessDBConnection();
			MapTransactions.Company = CurrentCompany();
			MapTransactions.BankAccount = CurrentBankAccount;
			// _IsFilling stays raised for the whole mapping run. The finally block lowers it and
			// saves the table even if MapDataTable throws, so rows changed before a failure are
			// still written.
			_IsFilling = true;
			try
			{
				Cursor = Cursors.WaitCursor;
				// DoEvents lets the wait cursor be drawn before the long mapping call blocks the
				// UI thread.
				Application.DoEvents();
				MapTransactions.MapDataTable(dsMain.tblTransaction);
			}
			finally
			{
				_IsFilling = false;
				tblTransactionTableAdapter.Update(dsMain.tblTransaction);
				Cursor = Cursors.Default;
				Application.DoEvents();
			}
		}
		private void btnImportExport_Click(object sender, EventArgs e)
		{
			// The flag is set only while the import/export dialog is open, and the finally block
			// clears it even if the dialog throws.
			_IsImportExportAutoAllocations = true;
			try
			{
				frmImportExportAutoAllocations ImportExport = new frmImportExportAutoAllocations();
				ImportExport.AutoAllocation = dsMain.tblAutoAllocation;
				ImportExport.ShowDialog();
			}
			finally
			{
				_IsImportExportAutoAllocations = false;
			}
		}
		private void mniHoldUnHoldSelected_Click(object sender, EventArgs e)
		{
			DataRowView DataRow;
			// Selected handles are positions in the current view, so they are turned into row
			// objects before the filter is switched off. The filter's earlier enabled state is put
			// back afterwards.
			DataRowView[] RowSelected = Array.ConvertAll(gvStatement.GetSelectedRows(), i => (DataRowView)gvStatement.GetRow(i));
			bool CurrentFilter = gvStatement.ActiveFilterEnabled;
			gvStatement.ActiveFilterEnabled = false;
			foreach (DataRowView SelectedRow in RowSelected)
			{
				DataRow = SelectedRow;
				if (DataRow == null)
					continue;
				// Toggles each row: a Hold that reads "True" becomes false, and one that reads
				// "False" becomes true. Nothing is saved to the database in this handler.
				DataRow.Row["Hold"] = !TStringConverter.StringToBool(DataRow.Row["Hold"].ToString());
			}
			gvStatement.ActiveFilterEnabled = CurrentFilter;
		}
		private void tsbHoldAllTransactions_Click(object sender, EventArgs e)
		{
			// Loops over every row in the table, including rows hidden by the grid filter. The
			// change is not saved here.
			foreach (DataRow transaction in dsMain.tblTransaction)
			{
				transaction["Hold"] = true;
			}
		}
		private void tsbUnHoldAllTransactions_Click(object sender, EventArgs e)
		{
			foreach (DataRow transaction in dsMain.tblTransaction)
			{
				transaction["Hold"] = false;
			}
		}
		private void gvStatement_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
		{
			// Negative handles are not data rows, so they are skipped. Allocated rows are drawn in
			// gray text, and the back colour is left to the default.
			if (e.RowHandle < 0)
				return;
			if (!(bool)gvStatement.GetDataRow(e.RowHandle)["IsAllocated"])
				return;
			e.Appearance.ForeColor = Color.Gray;
			e.Appearance.Options.UseForeColor = true;
			e.Appearance.Options.UseBackColor = false;
		}
		private void tcMain_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
			// Blocks any tab change while IsBankAssigned returns false.
			e.Cancel = !IsBankAssigned();
		}
		private void cvBankAccount_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (_IsFilling)
				return;
			// Clearing CurrentBankAccount forces it to be resolved again after the edit. The
			// change is ignored while _IsFilling is set during bulk loads.
			CurrentBankAccount = null;
			cvBankAccount.UpdateCurrentRow();
		}
		private void mniReExportBatch_Click(object sender, EventArgs e)
		{
			frmReExportBatch ReExportBatch = new frmReExportBatch();
			ReExportBatch.DatabaseConnection = GetAccessDBConnection();
			ReExportBatch.BankAccount = CurrentBankAccount;
			ReExportBatch.ShowDialog();
		}
		private void mniShowSentToAccountingSystem_CheckStateChanged(object sender, EventArgs e)
		{
			// The other handler sets this control's Tag to 1 before changing its Checked state, so
			// this call returns instead of echoing the change back. A null Tag, before any sync
			// has happened, counts as not guarded.
			if (mniShowSentToAccountingSystem.Tag != null && (int)mniShowSentToAccountingSystem.Tag == 1)
				return;
			tsbShowSentToAccountingSystem.Tag = 1;
			tsbShowSentToAccountingSystem.Checked = mniShowSentToAccountingSystem.Checked;
			tsbShowSentToAccountingSystem.Tag = 0;
		}
		private void tsbShowSentToAccountingSystem_CheckStateChanged(object sender, EventArgs e)
		{
			if (tsbShowSentToAccountingSystem.Tag != null && (int)tsbShowSentToAccountingSystem.Tag == 1)
				return;
			mniShowSentToAccountingSystem.Tag = 1;
			mniShowSentToAccountingSystem.Checked = tsbShowSentToAccountingSystem.Checked;
			mniShowSentToAccountingSystem.Tag = 0;
		}
		private void mniAllocateSelectedRows_Click(object sender, EventArgs e)
		{
			if (!TransactionSelected())
				return;
			int[] RowSelected = gvStatement.GetSelectedRows();
			if (RowSelected.Length == 0)
			{
				MessageBox.Show("Please select at least one Transaction row.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			frmAllocateSelectedRows AllocateSelectedRows = new frmAllocateSelectedRows();
			AllocateSelectedRows.Company = CurrentCompany();
			if (AllocateSelectedRows.ShowDialog() == DialogResult.Cancel)
				return;
			_IsFilling = true;
			DataRow CurrentRow;
			for (int i = 0; i < RowSelected.Length; i++)
			{
				CurrentRow = gvStatement.GetDataRow(RowSelected[i]);
				if (CurrentRow == null)
					continue;
				// Only the dialog fields that were filled in overwrite a row. A TaxType of -1
				// leaves the tax fields untouched.
				if (AllocateSelectedRows.GDC.Length > 0)
					CurrentRow["GDC"] = AllocateSelectedRows.GDC;
				if (AllocateSelectedRows.Description.Length > 0)
					CurrentRow["Description"] = AllocateSelectedRows.Description;
				if (AllocateSelectedRows.AccountNumber.Length > 0)
					CurrentRow["AccountNumber"] = AllocateSelectedRows.AccountNumber;
				if (AllocateSelectedRows.TaxType > -1)
				{
					CurrentRow["TaxType"] = AllocateSelectedRows.TaxType;
					// The tax amount is recalculated from the row's own Amount each time a tax
					// type is given, so rows with different amounts get different tax portions.
					CurrentRow["TaxAmount"] = CurrentCompany().AccountingSystem.TAXTable.CalcTAXPortion(TStringConverter.StringToFloat(CurrentRow["Amount"].ToString()), AllocateSelectedRows.TaxType, true);
				}
				if (AllocateSelectedRows.Reference.Length > 0)
					CurrentRow["Reference"] = AllocateSelectedRows.Reference;
			}
			_IsFilling = false;
			// All the edited rows are saved in one adapter update after the loop.
			tblTransactionTableAdapter.Update(dsMain.tblTransaction);
		}
		private void mniPrint_Click(object sender, EventArgs e)
		{
			DataSet dsPrint = new DataSet();
			MemoryStream ms = new MemoryStream();
			((dsCompany)((BindingSource)gvStatement.DataSource).DataSource).tblTransaction.WriteXmlSchema(ms);
			ms.Position = 0;
			dsPrint.ReadXmlSchema(ms);

			//need to do the poss data here for sorted and filtered data - ie what the user sees
			int DataRowHandle;
			DataRow gridRow;
			// Visible indexes follow the grid's current sort and filter order. Group rows are
			// skipped, and ItemArray copies the values in column order, which matches the cloned
			// schema.
			for (int i = 0; i < gvStatement.RowCount; i++)
			{
				DataRowHandle = gvStatement.GetVisibleRowHandle(i);
				if (gvStatement.IsGroupRow(DataRowHandle))
					continue;
				gridRow = gvStatement.GetDataRow(DataRowHandle);
				dsPrint.Tables[0].Rows.Add(gridRow.ItemArray);
			}

			xrepStatementTransactions xReport = new xrepStatementTransactions();
			xReport.lblCompany.Text = "Company: " + CurrentCompany().CompanyName;
			xReport.lblBankAccount.Text = CurrentBankAccount.PrintText();
			xReport.DataSource = dsPrint;
			// The labels and data source are set before BindFields is called, and the preview is
			// shown with the form's look and feel.
			xReport.BindFields();
			xReport.ShowPreview(this.LookAndFeel);
		}

		#endregion
	}
}
