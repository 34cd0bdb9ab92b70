/*
 * Handles the main form's bank-statement grid, the company and bank-account tabs, and the
 * auto-allocation grid. Most handlers act on the focused row of gvStatement and dispatch on its
 * GDC code: "G" goes to general-ledger routines, "D" to customer routines, "C" to supplier
 * routines and "T" to transfer handling. Account-code lookups, validation and default tax types
 * are shared between those handlers. State shared across the file includes CurrentCompany(),
 * CurrentBankAccount, the FLog list, and the _IsFilling and _IsCompanyEdit flags. Statement menu
 * actions such as export, split, import and delete each finish by calling RefreshTransactionData
 * so the grid reflects the database.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;

using BellaZo;

using landanix.Database;
using NSCLDatabase;
using NSCLDatabaseCommon;
using ZalviNix;
using TelneMex;
using EvbeVia;
using landanix.Tools;
using NSCLActivation;
using landanix.Tools.StringConverter;
using landanix.Tools.StringHandling;
using System.Data.OleDb;
using BellaZo.Misc;

namespace CashbookUtilities2
{
	public partial class frmMain : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Each lookup editor is loaded only while its DataSource is still null, so calling this
        /// again does not reload it. Because of that guard, the CostCode caption is also set only
        /// on the first load.
        /// </summary>
        void ConfigStatementGrid(GridView gvStatement)
        {
			byte aAccountingSystemID=CurrentCompany().AccountingSystemID;

			if (edtGDC.DataSource==null)
            {
                TGDC.LoadItemLookUpEdit(edtGDC);
            }

            if (edtTaxType.DataSource==null)
            {
                CurrentCompany().AccountingSystem.TAXTable.LoadItemLookUpEdit(edtTaxType);
            }

			// The Period column is hidden only when the accounting system ID is 30.
			gvStatement.Columns["Period"].Visible=(aAccountingSystemID!=30);

            // Description and reference lengths come from the accounting system, so typed text is
            // capped at what that system accepts.
            edtDescription.MaxLength=AccountingSystemType.MaxDescriptionLength(aAccountingSystemID);
            edtReference.MaxLength=AccountingSystemType.MaxReferenceLength(aAccountingSystemID);

            if (edtCostCode.DataSource==null)
            {
                CurrentCompany().AccountingSystem.LoadCostCodes(edtCostCode);

				gvStatement.Columns["CostCode"].Caption=(aAccountingSystemID==30) ? "Project" : "Cost Code";
            }

			if (edtTransactionType.DataSource==null)
            {
				TStatementTransactions.Config_colTransactionType(edtTransactionType);
            }

			// Alpha values of 30 and 60 give semi-transparent blue, so the focused row shows
			// darker than other selected rows.
			gvStatement.Appearance.SelectedRow.BackColor = Color.FromArgb(30, 0,0, 0xff);
			gvStatement.Appearance.FocusedRow.BackColor = Color.FromArgb(60, 0,0, 0xff);
		}

		private bool CheckDBVersion()
		{
			wld("Check DB Version");

			// The update routine writes into FLog before the check runs, so its messages later
			// appear in the View Log window.
			CBUDBUpdate.Log=FLog;

			return CBUDBUpdate.CheckDBVersion(GetAccessDBConnection());
        }
        
        private void mniViewLog_Click(object sender, System.EventArgs e)
        {
			frmViewLog frm=new frmViewLog();

			// Each FLog entry is appended followed by CRLF, building a single text block for the
			// log window.
			for (int index=0; index<FLog.Count; index++)
            {
				frm.LogText=frm.LogText+FLog[index]+"\r\n";
            }

			frm.ShowDialog();
		}
		private void mniImportBankStatement_Click(object sender, System.EventArgs e)
		{
			if (!IsBankAccountSelected()) return;

			frmImportBankStatement frm=new frmImportBankStatement();
			frm.ExpirationDate=ExpirationDate;
			frm.BankAccount=CurrentBankAccount;

			// The toolbar strip tspMain is visible only while the import dialog is open. The
			// finally block hides it again even if the dialog or the refresh throws. The refresh
			// runs whatever result the dialog returns.
			try
			{
				tspMain.Visible=true;
				frm.ShowDialog();
                RefreshTransactionData();
			}
			finally
			{
				tspMain.Visible=false;
			}
		}
		
		private void ConfigBankAccountCard()
		{
			wld("Config Bank Account Card");

			// Fills dsMain.tblBank, the dataset table the bank-account card view reads.
			tblBankTableAdapter.Fill(dsMain.tblBank);

			wld("End Config Bank Account Card");
		}

        private void SetCurrentBankAccount(TBankAccount BankAccount)
        {
            // Builds a new account object for the current company and loads it using the sequence
            // returned by CurrentBankAccountSeq(). The statement tab caption is then updated to
            // match.
            CurrentBankAccount=new TBankAccount(CurrentCompany());
			CurrentBankAccount.BankAccountSeq=CurrentBankAccountSeq();
			CurrentBankAccount.Load();

			SetStatementTabCaption(tabStatements);
        }

		private void cvBankAccount_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Runs on every focus change in the bank-account grid, reloading CurrentBankAccount
			// each time.
			SetCurrentBankAccount(new TBankAccount(CurrentCompany()));
		}
	
		private void edtGDC_EditValueChanged(object sender, System.EventArgs e)
		{
			// Any GDC other than "G" zeroes TaxType and TaxAmount, in line with
			// edtTaxType_QueryPopUp, which allows tax only on GL lines.
			if (((LookUpEdit)(sender)).EditValue.ToString() != "G")
			{
				gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxType"],0);
				gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxAmount"],0);
			}
		}

		private string LookupAccountCode(string AGDC, string ACurrentValue, ref string ADescription)
		{
			// Dispatches on GDC: "T" returns an empty string, "D" and "C" use the customer and
			// supplier lookups, and every other code, including "G", uses the GL lookup. Only the
			// GL path can fill ADescription. Both the statement grid and the auto-allocation grid
			// call this.
			if (AGDC == "T")				
				return "";
			else if (AGDC == "D") 
				return CurrentCompany().AccountingSystem.LookupCustomerAccountCode(ACurrentValue, "");
			else if (AGDC == "C")
				return CurrentCompany().AccountingSystem.LookupSupplierAccountCode(ACurrentValue,"");
			else
				return CurrentCompany().AccountingSystem.LookupGLAccountCode(ACurrentValue, ref ADescription, "");
		}

        private void edtAccountCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string AGDC = gvStatement.GetFocusedRowCellValue("GDC").ToString();
			// Without a GDC value no lookup can be chosen, so focus moves to the GDC column
			// instead.
			if (AGDC.Length == 0)
            {
                MessageBox.Show("Please select the GDC value first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                gvStatement.FocusedColumn=gvStatement.Columns["GDC"];
                return;
            }
			else if (AGDC == "T")
            {
                MessageBox.Show("You cannot assign an Account Number to a transfer transaction. The Transfer Account Number defined in the Company Setup will be used.\r\n\r\nIf you need to assign your own Account Number for this transaction use the General Ledger transaction type.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

			string ADescription=""; 
			GridColumn colAccountNumber=gvStatement.Columns["AccountNumber"];
			// The chosen code is written back to the focused row. SetDefaultTaxType then runs for
			// every GDC that reaches this point, not only "G".
			string AAccountNumber=LookupAccountCode(AGDC, gvStatement.GetFocusedRowCellValue(colAccountNumber).ToString(), ref ADescription);
			gvStatement.SetFocusedRowCellValue(colAccountNumber, AAccountNumber);

			SetDefaultTaxType(AAccountNumber);
		}

		private bool ValidateGLAccountNumber(ref string AAccountNumber)
		{
			// A shorter entry is auto-completed and written back to the cell before the validity
			// check. The parameter is passed by ref, so the caller also sees the completed value.
			// For example, with a maximum length of 7, a 4-character entry is auto-completed,
			// while a 7-character entry is checked as typed.
			if (AAccountNumber.Length < CurrentCompany().AccountingSystem.MaxGLAccountNumberLength)
            {
                AAccountNumber=CurrentCompany().AccountingSystem.AutoCompleteGLAccountNumber(AAccountNumber);
                gvStatement.SetFocusedRowCellValue(gvStatement.Columns["AccountNumber"], AAccountNumber);
            }

			bool valid = CurrentCompany().AccountingSystem.IsValidGLAccountNumber(AAccountNumber);
			// A default tax type is applied only when the number is valid.
			if (valid)
				SetDefaultTaxType(AAccountNumber);
			return valid;
		}

		private void edtAccountCode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string AAccountNumber = ((BaseEdit)(sender)).EditValue.ToString();
			// An empty account number is accepted without any check.
			if (AAccountNumber.Length == 0)
				return;
			string AGDC = gvStatement.GetFocusedRowCellValue("GDC").ToString();

			bool valid = false;

			if (AGDC == "G")
				valid = ValidateGLAccountNumber(ref AAccountNumber);
			else if (AGDC == "D")
				valid = CurrentCompany().AccountingSystem.IsValidARAccountNumber(AAccountNumber);
			else if (AGDC == "C")
				valid = CurrentCompany().AccountingSystem.IsValidAPAccountNumber(AAccountNumber);
			else if (AGDC == "T")
			{
				// On a transfer line the only accepted text is the company's transfer GL account
				// number. Anything else is reset to that number and the edit is cancelled.
				if (((TextEdit)(sender)).Text.CompareTo(CurrentCompany().TransferGLAccountNumber)==0)
				{
					return; //Account number is the same - just exit out of the function
				}
				else
				{
					MessageBox.Show("This is a Transfer transaction. You cannot change the account number.\r\n\r\nIf you need to assign your own Account Code please change the GDC to General Ledger.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					gvStatement.SetFocusedRowCellValue(gvStatement.Columns["AccountNumber"], CurrentCompany().TransferGLAccountNumber);
					e.Cancel = true;
					return;
				}
			}
			else
			{
				// An unrecognised GDC clears the account number. Because valid is still false, the
				// invalid-number message below is also shown.
				MessageBox.Show("Please select the line type in the GDC Column.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	            gvStatement.SetFocusedRowCellValue(gvStatement.Columns["AccountNumber"], "");
				e.Cancel = true;
			}

			if (!valid)
			{
				MessageBox.Show("The specified Account Number is not valid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel=true;
			}
        }

		private void SetDefaultTaxType(string AAccountNumber)
		{
			// A TaxType of -1 means the account has no default, and the row is left unchanged.
			TTAXPercentage taxData = CurrentCompany().AccountingSystem.GetGLAccountNumberTaxDefaultRate(AAccountNumber);

			if (taxData.TaxType != -1)
			{
				gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxType"], taxData.TaxType);

				// TaxAmount is recomputed from the focused row's Amount text, parsed by
				// TStringConverter.StringToFloat, using CalcTAXPortion with the new tax type.
				gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxAmount"], 
					CurrentCompany().AccountingSystem.TAXTable.CalcTAXPortion
					(
						TStringConverter.StringToFloat(gvStatement.GetFocusedRowCellValue(gvStatement.Columns["Amount"]).ToString()),
						taxData.TaxType,
						true
					)
					);
			}
		}

		private void edtGDC_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            string AGDC = ((DevExpress.XtraEditors.LookUpEdit)sender).EditValue.ToString();
            // Switching a line to "T" fills in the company's transfer account number at once,
            // matching the check in edtAccountCode_Validating.
            if (AGDC == "T")
            {
                gvStatement.SetFocusedRowCellValue(gvStatement.Columns["AccountNumber"], CurrentCompany().TransferGLAccountNumber);
            }
		}
		
		private void edtTaxType_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string AGDC=gvStatement.GetFocusedRowCellValue("GDC").ToString();

			// For non-GL lines the popup is cancelled, tax values are zeroed and the editor is
			// reset to its first item before the message is shown.
			if(AGDC != "G")
			{
				gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxType"], 0);
				gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxAmount"], 0);
				e.Cancel=true;
				((LookUpEdit)(sender)).ItemIndex = 0;
				MessageBox.Show("You may only assign a TAX Type to a General Ledger transaction!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

		}

		private void edtTaxType_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
		{
			// A null value means nothing was picked, so the row is left unchanged. Otherwise the
			// tax amount is recomputed in the same way as SetDefaultTaxType.
			if (e.Value == null) return;
			e.AcceptValue = true;
			gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxType"], (int)e.Value);
			gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxAmount"], 
				CurrentCompany().AccountingSystem.TAXTable.CalcTAXPortion(
					TStringConverter.StringToFloat(gvStatement.GetFocusedRowCellValue(gvStatement.Columns["Amount"]).ToString()),
					(int)e.Value,
					true)
				);
		}

		private bool CheckHasTransactions()
		{
			// Counts the rows currently in the grid view.
			bool has=(gvStatement.RowCount >= 1);

			if (!has)
				MessageBox.Show("There are no transactions for this Bank statement.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			return has;
		}

		private void mniExportTransactions_Click(object sender, System.EventArgs e)
		{
			// Checks run in order: activation, presence of rows, a GL account code on the bank
			// account, then user confirmation. Each can stop the export.
			if (!CheckActivated()) return;
			if (!CheckHasTransactions()) return;
			if (!CheckHasGLAccountCode()) return;
			if (MessageBox.Show("Are you sure that you want to export the current Bank's allocated transactions?", "Export Transactions", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No) return;

			TBankAccount bankAccount=CurrentBankAccount;

			int batchNr=0;

			try
			{
				// ExportTransactions returns a batch number, and 0 means nothing was exported. If
				// the call throws, batchNr stays 0, so "No Export done" is shown before the
				// exception leaves the method.
				batchNr=bankAccount.Company.AccountingSystem.ExportTransactions(bankAccount, 0);
			}
			finally
			{
				if (batchNr == 0)
					MessageBox.Show("No Export done.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
				else
				{
					MessageBox.Show("Export Complete.                           \r\n\r\nBatch Number: "+batchNr.ToString()+"\r\n\r\n", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// The grid is refreshed only after a non-zero batch.
					RefreshTransactionData();
				}
			}
		}

		/// <summary>
		/// Functions that check if the selectedbank account has a GL account code assigned.
		/// If no GL account code is setup then display a messagebox indicating.
		/// </summary>
		/// <returns>Boolean value indicating whether the function passed or failed</returns>
		private bool CheckHasGLAccountCode()
		{
			if (CurrentBankAccount.GLAccountNumber.Length>0)
			{
				return true;
			}
			else
			{
				MessageBox.Show("The selected bank account does not have a GL Account code assigned to it. "+
                                "Please assign the GL Account code before exporting the transactions.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Navigates to the bank-accounts tab and opens the GL account editor, so the user
                // can enter the missing code straight away.
                tcMain.SelectedTabPage = tabCompanies;
                tcCompanyObjects.SelectedTabPage = tabBankAccounts;
                cvBankAccount.FocusedColumn = colGLAccountNumber;
                cvBankAccount.ShowEditor();
				return false;
			}
		}
	
		private void rgAutoAllocations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ConfigAutoAllocationGrid();
		}

		private void ConfigAutoAllocationGrid()
		{
			// The tax lookup is loaded once, but the bank-account lookup is reloaded on every call
			// for the current company.
			if (edtAATaxType1.DataSource == null)
			{
				CurrentCompany().AccountingSystem.TAXTable.LoadItemLookUpEdit(edtAATaxType1);
			}

			TBankAccountLookups.LoadItemLookUpEdit(edtAABankAccountSeq, CurrentCompany());

			// The radio group value selects which columns show. "G" shows map account code, bank
			// account and tax type. "D" or "C" shows only the map account code of those three. "2"
			// or "3" shows the cut start and length columns, and "4" shows the replace-text
			// column.
			string AMapType=(string)rgAutoAllocations.EditValue;

			colAAMapAccountCode.Visible=((AMapType=="G") || (AMapType=="D") || (AMapType=="C"));
			colAABankAccountSeq.Visible=(AMapType=="G");
			colAATaxType1.Visible=(AMapType=="G");

			colReplaceWithText.Visible=(AMapType == "4");
			riteReplaceWithText.MaxLength=AccountingSystemType.MaxDescriptionLength(CurrentCompany().AccountingSystemID);

			colAACutStart.Visible=(AMapType=="2" || AMapType=="3");
			colAACutLength.Visible=colAACutStart.Visible;

			// The cut columns are moved to positions 1 and 2 whenever they are visible.
			if (colAACutStart.Visible)
			{
				colAACutStart.VisibleIndex=1;
				colAACutLength.VisibleIndex=2;
			}
					
			RefreshAutoAllocationData();
		}

        private void RefreshAutoAllocationData()
        {
            // _IsFilling stays true while the adapter fills rows for the current company and map
            // type.
            _IsFilling = true;
            tblAutoAllocationTableAdapter.Fill(dsMain.tblAutoAllocation, CurrentCompanyGuid(), (string)rgAutoAllocations.EditValue);
            _IsFilling=false;
        }

		private void edtAAMapAccountCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The selected map type serves as the GDC here. "T" returns without a lookup.
            string AGDC = (string)rgAutoAllocations.EditValue;
			if (AGDC.Length == 0)
            {
                MessageBox.Show("Please select the GDC value first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                gvAutoAllocations.FocusedColumn=gvAutoAllocations.Columns["GDC"];
                return;
            }
			else if (AGDC == "T")
            {
                return;
            }

			string ADescription="";			
			GridColumn Col = gvAutoAllocations.Columns["MapAccountCode"];
			string AMapAccountCode;
			// A null cell is treated as an empty code before the lookup runs.
			if (gvAutoAllocations.GetFocusedRowCellValue(Col) != null)
				AMapAccountCode=gvAutoAllocations.GetFocusedRowCellValue(Col).ToString();
			else
				AMapAccountCode="";

			gvAutoAllocations.SetFocusedRowCellValue(Col, LookupAccountCode(AGDC, AMapAccountCode, ref ADescription));
		}

		private void tcCompanyObjects_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Entering the auto-allocations tab with nothing chosen selects the first map type.
			if (tcCompanyObjects.SelectedTabPage==tabAutoAllocations && rgAutoAllocations.SelectedIndex==-1)
			{
                rgAutoAllocations.SelectedIndex = 0;
			}

			EnableDisableBars();
        }

		private void btnEditor_Click(object sender, System.EventArgs e)
		{
			if (gvAutoAllocations.GetSelectedRows().Length == 0)
			{
				MessageBox.Show("Please select an Auto Allocation to edit.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			
			GridColumn Col = gvAutoAllocations.Columns["DescriptionMapSeq"];
			int ADescriptionMapSeq;

			// A null sequence becomes 0 before being passed to the editor.
			if (gvAutoAllocations.GetFocusedRowCellValue(Col) != null)
                ADescriptionMapSeq=TStringConverter.StringToInt(gvAutoAllocations.GetFocusedRowCellValue(Col).ToString());
			else
				ADescriptionMapSeq=0;

			frmAutoAllocationEditor frm = new frmAutoAllocationEditor();
			frm.Company=CurrentCompany();
			
			frm.MapTypeGDC=(string)rgAutoAllocations.EditValue;
			// The map type is fixed to the radio group's current choice while editing an existing
			// allocation.
			frm.AllowMapTypeGDCChange=false;
			frm.DescriptionMapSeq=ADescriptionMapSeq;
			
			if (frm.ShowDialog() == DialogResult.Cancel) return;
			
			// The first selected row handle is captured before the refresh, so focus returns to
			// that position afterwards.
			int RowHandle=gvAutoAllocations.GetSelectedRows()[0];
			RefreshAutoAllocationData();
			gvAutoAllocations.FocusedRowHandle=RowHandle;
		}

		private void btnDeleteSelectedAutoAllocation_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Are you sure that you want to delete this Auto Allocation?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No) return;

            GridColumn Col = gvAutoAllocations.Columns["DescriptionMapSeq"];
			if (gvAutoAllocations.GetFocusedRowCellValue(Col) != null)
                TStringConverter.StringToInt(gvAutoAllocations.GetFocusedRowCellValue(Col).ToString());

            // Deletes the grid's selected rows once the user confirms.
            gvAutoAllocations.DeleteSelectedRows();
        }

		private void edtDescriptionText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// An empty description is rejected and focus stays in the editor.
			if (((TextEdit)(sender)).Text.Length == 0)
			{
				MessageBox.Show("Please enter a description.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel=true;
				return;
			}
		}

        private bool TransactionSelected()
        {
            // A negative handle means no data row is focused.
            if (gvStatement.FocusedRowHandle < 0)
            {
                MessageBox.Show("Please select a Transaction.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

		private void mniAddAutoAllocation_Click(object sender, System.EventArgs e)
		{
			if (!TransactionSelected()) return;

			frmAutoAllocationEditor frm = new frmAutoAllocationEditor();

			frm.Company=CurrentCompany();
			// The editor is prefilled from the focused statement line and allows the map type to
			// change. A DescriptionMapSeq of 0 is the same value btnEditor_Click passes when no
			// sequence is stored.
			frm.MapTypeGDC = (string)gvStatement.GetFocusedRowCellValue("GDC").ToString();
			frm.DescriptionText=(string)gvStatement.GetFocusedRowCellValue("Description").ToString();
			frm.AccountNumber=(string)gvStatement.GetFocusedRowCellValue("AccountNumber").ToString();
			frm.TaxType = TStringConverter.StringToInt(gvStatement.GetFocusedRowCellValue("TaxType").ToString());
			frm.AllowMapTypeGDCChange=true;
			frm.DescriptionMapSeq=0;
			
			frm.ShowDialog();
		}

		private void mniSplitTransaction_Click(object sender, System.EventArgs e)
		{
			if (!TransactionSelected()) return;

			frmSplitTransaction frm = new frmSplitTransaction();
			frm.BankAccount=CurrentBankAccount;
			frm.OriginalTransaction=CurrentTransactionRow;

			// The grid is refreshed only when the split dialog is not cancelled.
			if (frm.ShowDialog() == DialogResult.Cancel) return;

			RefreshTransactionData();
		}

		private void edtGLAccountNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			string AAccountDescription="";			
			GridColumn Col = cvBankAccount.Columns["GLAccountNumber"];
			// Uses the bank-account lookup, and the result is written back into the focused
			// bank-account row.
			cvBankAccount.SetFocusedRowCellValue(Col, CurrentCompany().AccountingSystem.LookupBankAccountCode(cvBankAccount.GetFocusedRowCellValue(Col).ToString(), ref AAccountDescription, ""));
		}
		
		private void mniEditCompany_Click(object sender, System.EventArgs e)
		{
			EditCompany();
		}
		
		private void EditCompany()
		{
			if (!IsCompanySelected())
			{
				MessageBox.Show("Please select a Company.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			
			frmCompany frm = new frmCompany();

			try
			{
				// _IsCompanyEdit is set for the whole dialog and cleared in finally, including on
				// the early return after Cancel.
				_IsCompanyEdit=true;

				frm.Company=CurrentCompany();

				if (frm.ShowDialog()==DialogResult.Cancel) return;

				// The selected row handle is captured before OpenCompanies reloads the list, then
				// focus is restored to it.
				int RowHandle=cvCompany.GetSelectedRows()[0];

				OpenCompanies();
				cvCompany.FocusedRowHandle=RowHandle;
			}
			finally
			{
				_IsCompanyEdit=false;
			}
		}

		private void EnableDisableBars()
		{
			wld("Enable Disable Bars");

			// The Companies menu and expand button follow the companies tab. The bank-account menu
			// needs both the companies tab and its bank-accounts sub-tab. Statement actions are
			// enabled only when the companies tab is not selected.
			bool isCompaniesSelected=(tcMain.SelectedTabPage==tabCompanies);
			bool isBankaccountsSelected=(tcCompanyObjects.SelectedTabPage==tabBankAccounts);

			mniCompanies.Enabled=isCompaniesSelected;
			tsbExpandCollapsAllCompanies.Enabled=mniCompanies.Enabled;

			mniBankAccounts.Enabled=(isCompaniesSelected && isBankaccountsSelected);
			mniStatement.Enabled=(!isCompaniesSelected);
			tsbSplitTransaction.Enabled=mniStatement.Enabled;
            tsbExportTransactions.Enabled = mniStatement.Enabled;
            tsbHoldAllTransactions.Enabled = mniStatement.Enabled;
            tsbUnHoldAllTransactions.Enabled = mniStatement.Enabled;
			tsbShowSentToAccountingSystem.Enabled=mniStatement.Enabled;
			tsbExportTransactions.Enabled=mniStatement.Enabled;
			tsbImportBankStatement.Enabled=mniStatement.Enabled;
			tsbAllocateSelectedRows.Enabled=(mniStatement.Enabled);
			tsslAccountDescription.Visible=(mniStatement.Enabled);

			wld("End Enable Disable Bars");
		}

        private void mniDeleteCurrentTransactions_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Are you sure that you want to delete the current Transactions?\r\n\r\nThis process cannot be undone once completed.",
                "Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            TOLEDBDatabaseConnection conn = GetAccessDBConnection();
            // Removes only transactions with SentToAccountingSystem=0 for this bank account and
            // company, so exported rows are kept. All import batches for the account are removed
            // next.
            conn.ExecuteQuery(TStringHandling.Format("delete from tblTransaction where BankAccountSeq={0} and CompanyGuid={1} and SentToAccountingSystem=0",
                CurrentBankAccount.BankAccountSeq, conn.SQLFormatGUID(CurrentBankAccount.Company.CompanyGuid)));
            conn.ExecuteQuery(TStringHandling.Format("delete from tblImportBatch where BankAccountSeq={0} and CompanyGuid={1}",
                CurrentBankAccount.BankAccountSeq, conn.SQLFormatGUID(CurrentBankAccount.Company.CompanyGuid)));

            RefreshTransactionData();
        }

        private void mniDeleteImportedBatch_Click(object sender, EventArgs e)
        {
            CashbookUtilities.frmDeleteImportedBatch frm = new CashbookUtilities.frmDeleteImportedBatch();
            frm.DatabaseConnection = GetAccessDBConnection();
            frm.BankAccount = CurrentBankAccount;
            frm.ShowDialog();
            // Refreshes after the dialog closes, whatever its result.
            RefreshTransactionData();
        }

	}
}
