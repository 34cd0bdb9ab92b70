/*
 * Main form logic for companies, their bank accounts and auto allocation rules, held in the typed
 * dataset dsMain and shown in card views and grids. The focused company and bank account are built
 * on demand from the focused rows and cached in _currentCompany and _currentBankAccount. Focus and
 * edit handlers clear these caches so the next read rebuilds them. Row change and delete handlers
 * write each edit to the database at once through the matching table adapter. The shared
 * _isFilling flag silences those handlers while tables are being filled, so loaded rows are not
 * written back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using CashbookUtilities2.AccountingSystem;
using CashbookUtilities2.dsCompanyTableAdapters;
using CashbookUtilities2.Extensions;
using CashbookUtilities2.Forms;
using CashbookUtilities2.Interfaces;
using CashbookUtilities2.Model;
using CashbookUtilities2.Tools;
using landanix.Common;
using landanix.Tools;
using ZalviNix;
using StringConverter = landanix.Tools.StringConverter.TStringConverter;

namespace CashbookUtilities2
{
    public partial class FrmMain : XtraForm, ILicenseDescriptor
    {
        /// <summary>
        /// The accounting system id whose lookups were last loaded; CurrentCompany compares it with
        /// the newly loaded company to decide whether the lookup data sources must be cleared.
        /// </summary>
        private byte _currentCompanyAccountingSystemId;
        private bool _isActivated;
        /// <summary>
        /// Cache behind CurrentBankAccount; null means the next read rebuilds it from the focused
        /// bank account row.
        /// </summary>
        private BankAccount _currentBankAccount;
        private const string NoDataMessage = "There does not seem to be any companies linked to the Cashbook Utility.";
        /// <summary>
        /// Set while EditCompany has its dialog open, so cvCompany_FocusedRowChanged ignores the
        /// focus changes caused by reloading the company grid.
        /// </summary>
        private bool _isCompanyEdit;
        private bool _skipSaveLayout;
        /// <summary>
        /// Shared by all the row Changed handlers: while true, they skip saving, so rows added by
        /// Fill or set by code are not sent back to the database.
        /// </summary>
        private bool _isFilling;
        /// <summary>
        /// While true, Row_tblAutoAllocation_Changed stamps each changed or added row with the
        /// focused company's GUID before saving.
        /// </summary>
        private bool _isImportExportAutoAllocations;
        private bool _layoutLoaded;

        private MenuStrip mnuMain;
        private ToolStripMenuItem mniFile;
        private ToolStripMenuItem mniLinkCompany;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mniExit;
        private StatusStrip stsMain;
        private ToolStrip tsMain;
        private GridControl grdCompany;
        private CardView cvCompany;
        private GridColumn colCompanyName;
        private GridColumn colAccountingSystemName;
        private XtraTabControl tcMain;
        private XtraTabPage tabCompanies;
        private XtraTabPage tabStatements;
        private dsCompany dsMain;
        private BindingSource tblCompanyBindingSource;
        private tblCompanyTableAdapter tblCompanyTableAdapter;
        private ContextMenuStrip pop_grdCompany;
        private ToolStripMenuItem mniDeleteCompany;
        private ToolStripMenuItem linkCompanyToolStripMenuItem;
        private GridControl grdBankAccount;
        private BindingSource tblBankAccountBindingSource;
        private tblBankAccountTableAdapter tblBankAccountTableAdapter;
        private CardView cvBankAccount;
        private GridColumn colAccountName;
        private GridColumn colAccountNumber;
        private GridColumn colGLAccountNumber;
        private GridColumn colNextReference;
        private GridColumn colFileNameSegment;
        private GridColumn colChequesAlwaysOnHold;
        private ContextMenuStrip pop_grpBankAccount;
        private ToolStripMenuItem mniDeleteBankAccount;
        private ToolStripMenuItem mniAddBankAccount;
        private GridColumn colBankSeq;
        private ToolStripButton tsbExpandCollapsAllCompanies;
        private ToolStripMenuItem mniCompanies;
        private ToolStripMenuItem mniExpandCollapsAllCompanies;
        private FolderBrowserDialog fbdLocateDatabaseFolder;
        private RepositoryItemHyperLinkEdit rhlCompanyName;
        private DefaultLookAndFeel defaultLookAndFeel1;
        private SplitContainerControl sccMain;
        private XtraTabControl tcCompanyObjects;
        private XtraTabPage tabBankAccounts;
        private XtraTabPage tabAutoAllocations;
        private ToolStripButton tsbHowDoI;
        private ToolStripMenuItem mniBankAccounts;
        private ToolStripMenuItem mniExpandCollapsAllBankAccounts;
        private GridControl grdStatement;
        private GridView gvStatement;
        private ToolStripMenuItem mniViewLog;
        private ToolStripSeparator toolStripSeparator3;
        private RepositoryItemLookUpEdit edtBankSeq;
        private BindingSource tblBankBindingSource;
        private tblBankTableAdapter tblBankTableAdapter;
        private RepositoryItemTextEdit edtAccountName;
        private RepositoryItemTextEdit edtAccountNumber;
        private RepositoryItemTextEdit edtFileNameSegment;
        private BindingSource tblTransactionBindingSource;
        private GridColumn colTrnDate;
        private GridColumn colAmount;
        private GridColumn colDescription;
        private GridColumn colPeriod;
        private GridColumn colGDC;
        private GridColumn colTaxType;
        private GridColumn colTaxAmount;
        private GridColumn colHold;
        private GridColumn colTransactionType;
        private GridColumn colAccountNumber1;
        private GridColumn colReference;
        private GridColumn colCostCode;
        private tblTransactionTableAdapter tblTransactionTableAdapter;
        private GridColumn colIsAllocated;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbImportBankStatement;
        private ToolStripButton tsbExportTransactions;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsbShowSentToAccountingSystem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton tsbHoldAllTransactions;
        private ToolStripButton tsbUnHoldAllTransactions;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tsbSplitTransaction;
        private ToolStripMenuItem mniImportBankStatement;
        private RepositoryItemLookUpEdit edtGDC;
        private RepositoryItemButtonEdit edtAccountCode;
        private RepositoryItemTextEdit edtDescription;
        private RepositoryItemTextEdit edtReference;
        private RepositoryItemLookUpEdit edtTaxType;
        private RepositoryItemLookUpEdit edtCostCode;
        private RepositoryItemLookUpEdit edtTransactionType;
        private ToolStripMenuItem mniExportTransactions;
        private ToolStripProgressBar tspMain;
        private GridControl grdAutoAllocations;
        private GridView gvAutoAllocations;
        private SplitContainerControl sccAutoAllocations;
        private RadioGroup rgAutoAllocations;
        private BindingSource tblAutoAllocationBindingSource;
        private GridColumn colAADescriptionText;
        private GridColumn colAAMapAccountCode;
        private GridColumn colAATaxType1;
        private GridColumn colAABankAccountSeq;
        private GridColumn colAACutStart;
        private GridColumn colAACutLength;
        private tblAutoAllocationTableAdapter tblAutoAllocationTableAdapter;
        private RepositoryItemButtonEdit edtAAMapAccountCode;
        private RepositoryItemLookUpEdit edtAATaxType1;
        private RepositoryItemLookUpEdit edtAABankAccountSeq;
        private GridColumn colDescriptionMapSeq;
        private SimpleButton btnAutoAllocationEditor;
        private RepositoryItemSpinEdit edtCutStart;
        private RepositoryItemSpinEdit edtCutLength;
        private RepositoryItemTextEdit edtDescriptionText;
        private ContextMenuStrip popStatement;
        private ToolStripMenuItem mniAddAutoAllocation;
        private ToolStripMenuItem mniStatement;
        private ToolStripMenuItem mniAddAutoAllocation1;
        private SimpleButton btnDeleteSelectedAutoAllocation;
        private ToolStripMenuItem mniSplitTransaction;
        private ToolStripMenuItem mniSplitTransaction1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mniEditCompany;
        private ToolStripMenuItem mniDeleteCompany1;
        private RepositoryItemButtonEdit edtGLAccountNumber;
        private ToolStripMenuItem mniEditCompany1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem mniHelp;
        private ToolStripMenuItem mniRegisterApplication;
        private ToolStripMenuItem mniAbout;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mniDeleteCurrentTransactions;
        private ToolStripMenuItem mniDeleteImportedBatch;
        private GridColumn colImportBatchSeq;
        private GridColumn colBatchSeq;
        private ToolStripStatusLabel tsslAccountDescription;
        private System.Diagnostics.Process process1;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem mniApplyAutoAllocations;
        private SimpleButton btnImportExport;
        private GridColumn colReceiptReferencePrefix;
        private GridColumn colPaymentReferencePrefix;
        private GridColumn colChequeNumberAsReference;
        private GridColumn colReplaceWithText;
        private RepositoryItemTextEdit riteReplaceWithText;
        private ToolStripMenuItem mniHoldAllTransactions;
        private ToolStripMenuItem mniUnHoldAllTransactions;
        private ToolStripMenuItem mniReExportBatch;
        private ToolStripMenuItem mniShowSentToAccountingSystem;
        private ToolStripMenuItem mniSettings;
        private ToolStripMenuItem mniDatabaseLocation;
        private ToolStripMenuItem mniAllocateSelectedRows;
        private ToolStripButton tsbAllocateSelectedRows;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem mniHoldUnHoldSelected;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mniPrint;
        private GridColumn colLastTransactionDate;
        private ToolStripMenuItem mniHelpShow;
        private ToolStripMenuItem mniDeleteAllTransactions;
        private PanelControl pnlNoDataMessage;
        private LabelControl lblNoDataMessage;
        private SimpleButton btnLinkNewCompany;
        private ToolStripMenuItem mniOpenDatabaseFolder;
        private GridColumn colLinkedCashbook;
        private RepositoryItemButtonEdit edtLinkedCashbook;
        private RepositoryItemGridLookUpEdit edtAccountLookUpEdit;
        private GridView edtAccountLookUpEditView;
        private RepositoryItemTextEdit edtReadOnly;
        private GridColumn colOriginalDescription;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem mniDeleteSavedGridLayout;

        /// <summary>
        /// Goes through CurrentCompany(), so the first use builds and loads the cached company.
        /// </summary>
        private AccountingSystem.AccountingSystemBase AccountingSystem => CurrentCompany().AccountingSystem;
        /// <summary>
        /// Records the new system id and clears the lookup data sources that hold system-specific
        /// data; code that tests for a null source, such as ConfigAutoAllocationGrid for
        /// edtAATaxType1, then reloads it from the new system.
        /// </summary>
        private void AccountingSystemIdChanged()
        {
            _currentCompanyAccountingSystemId = _currentCompany.AccountingSystemId;
            edtCostCode.DataSource = null;
            edtTaxType.DataSource = null;
            edtAATaxType1.DataSource = null;
        }
        private byte CurrentCompanyAccountingSystemId()
        {
            // Negative handles do not address a table row, so 0 is returned; otherwise the row
            // handle is used directly as the index into tblCompany.Rows.
            if (cvCompany.FocusedRowHandle < 0) return 0;            
            return StringConverter.StringToByte(dsMain.tblCompany.Rows[cvCompany.FocusedRowHandle]["AccountingSystemID"].ToString());
        }
        /// <summary>
        /// Compares the global export count with 75: at 74 this is false, at 75 or more it is true.
        /// </summary>
        private static bool ExportTransactionLimitReached => GlobalState.NumberOfTransactionsExported >= 75;
        public bool IsActivated
        {
            get { return _isActivated; }
            // The value is stored first, because ActivationHelperFunctions.CheckActivated receives
            // the form and is run on every assignment.
            set
            {
                _isActivated = value;
                ActivationHelperFunctions.CheckActivated(this);
            }
        }
        public DateTime ExpirationDate { get; set; }

        private void mniRegisterApplication_Click(object sender, EventArgs e)
        {
            ActivationHelperFunctions.ProcessActivation(this, false);
        }
        private void ReportApplicationExecution()
        {
            // Runs the execution report on a separate task that is started and not awaited, so the
            // caller continues at once.
            var t = new System.Threading.Tasks.Task(ActivationHelperFunctions.ReportApplicationExecution);
            t.Start();
        }

        private void rgAutoAllocations_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigAutoAllocationGrid();
        }
        /// <summary>
        /// The tax lookup is loaded only when it is null, that is once per accounting system. The
        /// bank account lookup is reloaded on every call.
        /// </summary>
        private void ConfigAutoAllocationGrid()
        {
            if (edtAATaxType1.DataSource == null)
                AccountingSystem.TaxTable.LoadItemLookUpEdit(edtAATaxType1);
            TBankAccountLookups.LoadItemLookUpEdit(edtAABankAccountSeq, CurrentCompany(), 0);

            var mapTypeGDC = (string) rgAutoAllocations.EditValue;
            // Column visibility depends on the selected map type code. For example, "G" shows the
            // account code, bank account and tax columns, while "D" or "C" show only the account
            // code.
            colAAMapAccountCode.Visible = mapTypeGDC == "G" || mapTypeGDC == "D" || mapTypeGDC == "C";
            colAABankAccountSeq.Visible = mapTypeGDC == "G";
            colAATaxType1.Visible = mapTypeGDC == "G";
            colDescription.Visible = mapTypeGDC != "5";

            colReplaceWithText.Visible = mapTypeGDC == "4";
            // Limits replacement text to the accounting system's maximum description length, so a
            // replacement cannot be longer than the system accepts.
            riteReplaceWithText.MaxLength =
                AccountingSystemType.MaxDescriptionLength(CurrentCompany().AccountingSystemId);

            // Cut start and length appear together and only for types "2" and "3"; they are then
            // moved to the first positions after column 0.
            colAACutStart.Visible = mapTypeGDC == "2"
                                    || mapTypeGDC == "3";
            colAACutLength.Visible = colAACutStart.Visible;
            if (colAACutStart.Visible)
            {
                colAACutStart.VisibleIndex = 1;
                colAACutLength.VisibleIndex = 2;
            }

            RefreshAutoAllocationData();
            gvAutoAllocations.OptionsView.ShowAutoFilterRow = true;
        }

        /// <summary>
        /// Filters by the focused company's GUID and the selected map type. _isFilling is held for
        /// the Fill, so Row_tblAutoAllocation_Changed does not save the loaded rows back.
        /// </summary>
        private void RefreshAutoAllocationData()
        {
            _isFilling = true;
            tblAutoAllocationTableAdapter.Fill(dsMain.tblAutoAllocation, CurrentCompanyGuid(), (string) rgAutoAllocations.EditValue);
            _isFilling = false;
        }

        private bool AutoAllocationsTabSelected() => tcCompanyObjects.SelectedTabPage == tabAutoAllocations;
        private bool NoAutoAllocationTypeSelected() => rgAutoAllocations.SelectedIndex == -1;

        /// <summary>
        /// Opens the editor on the focused rule, with the map type locked to the current radio
        /// selection. A null DescriptionMapSeq is passed as 0.
        /// </summary>
        private void btnAutoAllocationEditor_Click(object sender, EventArgs e)
        {
            if (gvAutoAllocations.GetSelectedRows().Length == 0)
            {
                ShowMessageFunctions.ShowError("Please select an Auto Allocation to edit.");
                return;
            }

            var clmDescriptionMapSeq = gvAutoAllocations.Columns["DescriptionMapSeq"];
            var DescriptionMapSeq = gvAutoAllocations.GetFocusedRowCellValue(clmDescriptionMapSeq) != null
                ? StringConverter.StringToInt(gvAutoAllocations.GetFocusedRowCellValue(clmDescriptionMapSeq).ToString())
                : 0;
            var f = new frmAutoAllocationEditor();

            f.BranchId = CurrentBankAccountBranchId;
            f.Company = CurrentCompany();
            f.MapTypeGDC = (string) rgAutoAllocations.EditValue;
            f.AllowMapTypeGDCChange = false;
            f.DescriptionMapSeq = DescriptionMapSeq;
            if (f.ShowDialog() == DialogResult.Cancel) return;
            // The row handle is captured before the refresh and focus is restored to the same
            // handle position afterwards, not to the same key.
            var selectedRow = gvAutoAllocations.GetSelectedRows()[0];
            RefreshAutoAllocationData();
            gvAutoAllocations.FocusedRowHandle = selectedRow;
        }
        /// <summary>
        /// New rules default to the focused company, the selected map type and a BankAccountSeq of
        /// 0.
        /// </summary>
        private void Row_tblAutoAllocation_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["CompanyGuid"] = CurrentCompanyGuid();
            e.Row["MapTypeGDC"] = rgAutoAllocations.EditValue;
            e.Row["BankAccountSeq"] = 0;

        }
        private void btnDeleteSelectedAutoAllocation_Click(object sender, EventArgs e)
        {
            if (!ConfirmationFunctions.ConfirmAction("Are you sure that you want to delete this Auto Allocation?")) return;
            // Each deletion raises Row_tblAutoAllocation_Deleted, which writes it to the database.
            gvAutoAllocations.DeleteSelectedRows();

        }
        /// <summary>
        /// Any added or changed row triggers an Update of the whole tblAutoAllocation table, which
        /// sends every pending change, not only e.Row.
        /// </summary>
        private void Row_tblAutoAllocation_Changed(object sender, DataRowChangeEventArgs e)
        {
            if (_isFilling) return;
            if (e.Action == DataRowAction.Change || e.Action == DataRowAction.Add)
            {
                if (_isImportExportAutoAllocations)
                {
                    // Setting CompanyGuid raises this Changed event again; _isFilling makes that
                    // inner call return at once, and the outer call then does the single Update.
                    _isFilling = true;
                    e.Row["CompanyGuid"] = CurrentCompanyGuid();
                    _isFilling = false;
                }

                tblAutoAllocationTableAdapter.Update(dsMain.tblAutoAllocation);
            }
        }
        private void Row_tblAutoAllocation_Deleted(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Delete) tblAutoAllocationTableAdapter.Update(dsMain.tblAutoAllocation);
        }
        
        public BankAccount CurrentBankAccount
        {
            // Built lazily from the focused bank account row and loaded once; setting the property
            // to null forces a rebuild on the next read.
            get
            {
                if (_currentBankAccount != null) return _currentBankAccount;
                _currentBankAccount = NewBankAccount();
                _currentBankAccount.Load();
                return _currentBankAccount;
            }
            set => _currentBankAccount = value;
        }
        
        public int CurrentBankAccountBranchId
        {
            // Returns 0 when no company exists or the company is not Pastel Evolution; otherwise
            // it looks up the branch of the bank account's GL account, which may build and load
            // CurrentBankAccount.
            get
            {
                var company = CurrentCompany();
                if (company == null) return 0;
                return company.IsPastelEvolutionCompany()
                    ? company.AccountingSystem.GetGlAccountBranchId(CurrentBankAccount.GLAccountNumber) : 0;
            }
        }
        
        private BankAccount NewBankAccount() => new BankAccount(CurrentCompany()){BankAccountSeq = CurrentBankAccountSeq()};
        private void cvBankAccount_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetCurrentBankAccount();
        }        
        /// <summary>
        /// Unlike the lazy getter, this always rebuilds and reloads the account from the focused
        /// row, then updates the statement tab caption to match.
        /// </summary>
        private void SetCurrentBankAccount()
        {
            CurrentBankAccount = new BankAccount(CurrentCompany()) { BankAccountSeq = CurrentBankAccountSeq() };
            CurrentBankAccount.Load();
            SetStatementTabCaption();
        }        
        private void cvBankAccount_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Edits made while filling are ignored. Otherwise the cache is dropped so the next
            // read reloads the edited account, and the current row is committed, which raises
            // Row_tblBankAccount_Changed.
            if (_isFilling) return;
            CurrentBankAccount = null;
           cvBankAccount.UpdateCurrentRow();
        }
        private bool IsBankAssigned()
        {
            // A BankSeq of 0 or less counts as no bank assigned.
            return CurrentBankAccount.BankSeq > 0;
        }        
        private DataRow CurrentBankAccountRow()
        {
            // Returns null when no bank account card is focused; callers turn this into a sequence
            // of 0.
            if (cvBankAccount.FocusedRowHandle < 0) return null;
            return dsMain.tblBankAccount.Rows[cvBankAccount.FocusedRowHandle];
        }        
        private int CurrentBankAccountSeq()
        {
            DataRow dr = CurrentBankAccountRow();
            if (dr == null) return 0;
            return StringConverter.StringToInt(dr["BankAccountSeq"].ToString());
        }        
        /// <summary>
        /// Relies on real sequences being positive, so the 0 returned for no focused row reads as
        /// no selection.
        /// </summary>
        private bool IsBankAccountSelected() => CurrentBankAccountSeq() > 0;
        
        #region Edit Bank Account
        
        /// <summary>
        /// Links each new bank account row to the focused company.
        /// </summary>
        private void Row_tblBankAccount_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["CompanyGuid"] = CurrentCompanyGuid();
        }
        private void Row_tblBankAccount_Changed(object sender, DataRowChangeEventArgs e)
        {
            if (_isFilling) return;
            // Each added or changed row is saved through an Update of the whole tblBankAccount
            // table, unless a fill is in progress.
            if (e.Action == DataRowAction.Change || e.Action == DataRowAction.Add) tblBankAccountTableAdapter.Update(dsMain.tblBankAccount);
        }
        private void Row_tblBankAccount_Deleted(object sender, DataRowChangeEventArgs e)
        {
            // Deletions are written at once, not held until a later save.
            if (e.Action == DataRowAction.Delete) tblBankAccountTableAdapter.Update(dsMain.tblBankAccount);
        }
        
        #endregion

        #region Edit Company 
        
        /// <summary>
        /// Cache behind CurrentCompany(); cleared when company focus changes, except during
        /// EditCompany.
        /// </summary>
        private Model.Company _currentCompany;
        public Model.Company CurrentCompany()
        {
            // Returns null when there are no company cards, and throws when there are cards but
            // none is selected.
            if (_currentCompany != null) return _currentCompany;            
            if (cvCompany.RowCount == 0) return null;           
            if (!CompanyCardViewFunctions.IsCompanySelected(cvCompany)) throw new Exception("No Company is currently selected.");
            // The company is built from the focused row's accounting system id and the Access
            // connection, wired to the log and progress bar, given its GUID, and then loaded.
            _currentCompany = new Model.Company(CurrentCompanyAccountingSystemId(), GetAccessDBConnection());
            _currentCompany.OnWriteMessage += LoggingFunctions.WriteLog;
            _currentCompany.ProgressBarTools.ProgressBar = tspMain.ProgressBar;
            _currentCompany.CompanyGuid = CurrentCompanyGuid();
            _currentCompany.Load();
            // On the first load the recorded id is 0, so any non-zero system id clears the
            // lookups. Moving from a company with id 1 to one with id 2 clears them again, while
            // moving between two id 1 companies keeps them.
            if (_currentCompanyAccountingSystemId != _currentCompany.AccountingSystemId) AccountingSystemIdChanged();
            return _currentCompany;
        }
        
        private void cvCompany_CustomCardCaptionImage(object sender, CardCaptionImageEventArgs e)
        {
            // Fields of a deleted DataRow cannot be read (ADO.NET throws
            // DeletedRowInaccessibleException), so deleted rows get no caption image.
            if (dsMain.tblCompany.Rows[e.RowHandle].RowState == DataRowState.Deleted) return;
            e.Image = AccountingSystemType.AccoutingSystemImage(
                StringConverter.StringToInt(dsMain.tblCompany.Rows[e.RowHandle]["AccountingSystemID"].ToString()));
        }
        
        private void mniDeleteCompany_Click(object sender, EventArgs e)
        {
            // After confirmation, the companies are deleted, saved and then reloaded, in that
            // order.
            if (!ConfirmationFunctions.ConfirmAction("Delete Company. Are you sure?")) return;
            DeleteSelectedCompanies();
            SaveCompanies();
            RefreshData();
        }
        
        private void cvCompany_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // During EditCompany the reload and refocus must keep the cached company, so this
            // handler does nothing.
            if (_isCompanyEdit) return;
            _currentCompany = null;
            _isFilling = true;
            // The bank accounts and, when that tab is shown, the auto allocations are reloaded
            // under _isFilling, so the loaded rows are not saved back. An exception during the
            // reload is discarded, and finally always clears the flag.
            try
            {
                LoadBankingAccounts();
                if (AutoAllocationsTabSelected()) RefreshAutoAllocationData();
                // The linked cashbook column is shown only for Pastel Evolution companies.
                colLinkedCashbook.Visible = CurrentCompany().IsPastelEvolutionCompany();
            }
            catch (Exception)
            {
            }
            finally
            {
                _isFilling = false;
            }
        }        
        private void Row_tblCompany_Deleted(object sender, DataRowChangeEventArgs e)
        {
            // Only a Delete action writes to the database, but SetEmptyDatabaseStatus runs for any
            // action this event reports.
            if (e.Action == DataRowAction.Delete) tblCompanyTableAdapter.Update(dsMain.tblCompany);
            SetEmptyDatabaseStatus();
        }
        
        private void Row_tblCompany_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            // Each new company row gets a fresh GUID as its key before it is saved.
            e.Row["CompanyGuid"] = Guid.NewGuid();
        }
        private void Row_tblCompany_Changed(object sender, DataRowChangeEventArgs e)
        {
            if (_isFilling) return;
            if (e.Action == DataRowAction.Change || e.Action == DataRowAction.Add)
            {
                // Rows whose CompanyGuid is still empty text are not saved.
                if (e.Row["CompanyGuid"].ToString().Length == 0) return;
                tblCompanyTableAdapter.Update(dsMain.tblCompany);
            }
        }
        
        #endregion

        private void tcCompanyObjects_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // When the auto allocations tab opens with no map type chosen, the first type is
            // selected. Changing SelectedIndex raises the radio group's SelectedIndexChanged
            // event.
            if (AutoAllocationsTabSelected()) // auto allocations
                if (NoAutoAllocationTypeSelected()) // no auto allocation type selected
                    rgAutoAllocations.SelectedIndex = 0;
            EnableDisableBars();
        }
        private void EditCompany()
        {
            if (!CompanyCardViewFunctions.IsCompanySelected(cvCompany))
            {
                ShowMessageFunctions.ShowError("Please select a Company.");
                return;
            }

            // The flag is cleared in finally, so it is reset on cancel and on errors as well. The
            // first selected card is remembered and refocused after OpenCompanies reloads the
            // grid, matched by handle position.
            using (var f = new frmCompany())
            {
                try
                {
                    _isCompanyEdit = true;
                    f.Company = CurrentCompany();
                    if (f.ShowDialog() == DialogResult.Cancel) return;
                    // remember selection
                    var selectedRow = cvCompany.GetSelectedRows()[0];
                    // refresh grid so company name can be updated
                    OpenCompanies();
                    cvCompany.FocusedRowHandle = selectedRow;
                }
                finally
                {
                    _isCompanyEdit = false;
                }
            }
        }
        private void EditBankAccount()
        {
            if (!BankAccountCardViewFunctions.IsBankAccountSelected(cvBankAccount))
            {
                ShowMessageFunctions.ShowError("Please select a Bank Account.");
                return;
            }

            using (var f = new FrmEditBankAccount())
            {
                f.BankAccount = CurrentBankAccount;
                // After a confirmed edit the account is rebuilt from the database, so the cache
                // matches what the dialog saved.
                if (f.ShowDialog() == DialogResult.Cancel) return;
                SetCurrentBankAccount();
            }
        }
        private Guid CurrentCompanyGuid()
        {
            // Returns Guid.Empty when no company card is focused. Otherwise the stored text is
            // parsed with new Guid, which throws FormatException on text that is not a GUID.
            if (cvCompany.FocusedRowHandle < 0) return Guid.Empty;
            return new Guid(dsMain.tblCompany.Rows[cvCompany.FocusedRowHandle]["CompanyGuid"].ToString());
        }
        private void CheckIfNoCompanies()
        {
            // The user is asked to link a company only when the card view has no rows, and only if
            // they confirm.
            if (cvCompany.RowCount == 0 &&
                ConfirmationFunctions.ConfirmAction("There does not seem to be any companies linked to the Cashbook Utility.\r\n\r\nWould you like to link a company now?"))
                LinkNewCompany();
        }
        
        private void BeforeLoadGridViewLayout(ColumnView view, LayoutAllowEventArgs e)
        {
            // A saved layout is loaded only when the helper reports it unchanged. Otherwise it is
            // deleted and e.Allow = false cancels the load, so the view keeps its built-in layout.
            if (GridLayoutHelperFunctions.LayoutUnchanged(view, e)) return;
            GridLayoutHelperFunctions.DeleteGridLayout(view);
            e.Allow = false;
        }
    }
}
