/*
 * Builds and saves a Pastel Evolution cashbook batch from query rows in two phases.
 * ExportTransactions turns each row into a batch line and resolves its account, tax, project,
 * module and branch ids. It also marks the row as sent and keeps the line in memory, stopping at
 * the export cap or the company's per-batch line limit. ExportRecords then loads a linked batch
 * header or creates a new one and saves every stored line against it. The Evolution adapter is
 * reached by casting the company's AccountingSystem, so the company must be set up with
 * PastelEvolution.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CashbookUtilities2.Extensions.EvolutionDapper;
using landanix.Database;
using EvbeVia;
using EvbeVia.Cashbook;
using CashbookUtilities2.Model;
using CashbookUtilities2.Tools;

namespace CashbookUtilities2.AccountingSystem
{
  public class PastelEvolutionCashbookBatch : AccountingSystemCashbookBatch
  {
    PastelEvolutionCashbookBatchHeader _batchHeader;

    readonly List<PastelEvolutionCashbookBatchLine> _batchLines = new List<PastelEvolutionCashbookBatchLine>();

    readonly PastelEvolutionCashbookDefs _cashbookDefaults;

    TPastelEvolutionApplication EvolutionApplication => Evolution.AccountingApplication;


    /// <summary>
    /// Recomputed from the bank account's ledger number on every read.
    /// </summary>
    int BranchId => Evolution.GetGlAccountBranchId(_BankAccount.GLAccountNumber);

    PastelEvolution Evolution => (PastelEvolution) _BankAccount.Company.AccountingSystem;


    public PastelEvolutionCashbookBatch(BankAccount bankAccount) : base(bankAccount)
    {
      // The defaults hold the Evolution connection and the bank account's ledger id, which the
      // later header creation and line saves rely on.
      var databaseConnection = EvolutionApplication.EvolutionDatabaseConnection;
      _cashbookDefaults = new PastelEvolutionCashbookDefs(databaseConnection,
        AgentBatchPermissionsFunctions.CreateBatchPermissions)
      {
        iGLBankAccID = EvolutionApplication.GetGLAccountNumberID(bankAccount.GLAccountNumber)
      };
    }

    protected override void ExportTransactions(TOLEDBQuery query, bool isReExport,
      int maxExportRecordsAllowed)
    {
      var exportCount = 0;
      for (var rowNumber = 0; rowNumber < query.Query.Rows.Count; rowNumber++)
      {
        // Checked before each row. With a cap of 75 the loop stops once 75 lines were added in
        // this run; a negative cap never stops it, and a cap of 0 stops at once.
        if (MaxExportRecordCountReached(maxExportRecordsAllowed, exportCount))
        {
          // Setting the global count to 75 keeps UpdateExportCount from adding to it afterwards.
          GlobalState.NumberOfTransactionsExported = 75;
          InformUseOfMaxExportLimitReached();
          break;
        }

        _BankAccount.Company.ProgressBarTools.UpdateProgressBar(rowNumber);
        var line = NewPastelEvolutionCashbookBatchLine(query, rowNumber);
        // Rows without an account number are logged and skipped. They are not marked as sent and
        // do not count toward either limit.
        if (NoAccountAssigned(line))
        {
          WriteMessage("Ignored (Account Number is blank) " +
                       $"[Description: {line.cDescription}] [Amount: {line.Amount:c}]");
        }
        else
        {
          // A negative amount becomes a credit, e.g. a debit of -100 gives credit 100 and debit 0.
          if (DebitIsNegative(line))
          {
            line.fCredit = line.fDebit * -1;
            line.fDebit = 0;
          }

          // GetLineGdc turns "T" into "G", so transfer rows resolve against the general ledger.
          line.GDC = GetLineGdc(query, rowNumber);
          line.iAccountID = GetAccountId(line);

          // On a re-export the row keeps its existing batch number and sent flag.
          SetRowExportStatus(query, isReExport, rowNumber);
          line.TransactionSeq = query.FieldAsInt(rowNumber, "TransactionSeq");
          line.dTxDate = query.FieldAsDateTime(rowNumber, "TrnDate");
          SetReference(query, rowNumber, line);
          SetTaxTypeId(query, line, rowNumber);
          line.fTaxAmount = Math.Abs(query.FieldAsDouble(rowNumber, "TaxAmount"));

          line.iProjectID = EvolutionApplication.GetProjectID(query.FieldAsStr(rowNumber, "CostCode"));

          line.fFCAccountAmount = Math.Abs(line.Amount);

          line.iModule = EvolutionApplication.GetModuleID(line.GDC);

          line.iBranchID = BranchId;
          // Recon ids run 1, 2, 3 and so on, in the order lines are added.
          line.iCBBatchLinesReconID = _batchLines.Count + 1;
          _batchLines.Add(line);
          WriteMessage(
            $"Exported: [Description: {line.cDescription}][Ref: {line.cReference}][Amount: {line.Amount:c}]");
          // Only kept lines are counted, so the batch holds exactly MaxLinesInBatch lines when the
          // flag is set.
          if (++exportCount == _BankAccount.Company.MaxLinesInBatch)
          {
            WriteMessage($"Maximum Number of lines for a batch ({_BankAccount.Company.MaxLinesInBatch}) has been reached. No more transactions will be added to this batch.");
            _MaxBatchCountReached = true;
            break;
          }
        }
      }
      UpdateExportCount(maxExportRecordsAllowed, exportCount);
    }



    /// <summary>
    /// Adds this run's count to the global tally only when a positive cap applies and the tally is
    /// still below 75.
    /// </summary>
    private static void UpdateExportCount(int maxExportRecordsAllowed, int exportCount)
    {
      if (maxExportRecordsAllowed > 0 &&
          GlobalState.NumberOfTransactionsExported < 75)
      {
        GlobalState.NumberOfTransactionsExported += exportCount;
      }
    }

    /// <summary>
    /// A tax type of 0 in the row is replaced by the company's zero-rated tax type.
    /// </summary>
    void SetTaxTypeId(TOLEDBQuery query, PastelEvolutionCashbookBatchLine line,
      int rowNumber)
    {
      line.iTaxTypeID = query.FieldAsInt(rowNumber, "TaxType");
      if (line.iTaxTypeID == 0)
      {
        line.iTaxTypeID = _BankAccount.Company.ZeroRatedTaxType;
      }
    }

    /// <summary>
    /// The reference comes from GetNextReference, using the row value and the amount. When it
    /// differs, it is written back into the row so the table matches what was exported.
    /// </summary>
    void SetReference(TOLEDBQuery query, int rowNumber,
      PastelEvolutionCashbookBatchLine line)
    {
      line.cReference = GetNextReference(query.FieldAsStr(rowNumber, "Reference"), line.Amount);
      var referenceChanged = string.Compare(line.cReference, query.Query.Rows[rowNumber]["Reference"].ToString(), StringComparison.Ordinal) != 0;
      if (referenceChanged)
      {
        query.Query.Rows[rowNumber]["Reference"] = line.cReference;
      }
    }

    void SetRowExportStatus(TOLEDBQuery sqlQuery, bool isReExport, int rowNumber)
    {
      if (isReExport)
        return;

      sqlQuery.Query.Rows[rowNumber]["BatchSeq"] = _BatchSeq;
      sqlQuery.Query.Rows[rowNumber]["SentToAccountingSystem"] = 1;

    }

    /// <summary>
    /// Prefixes G and T resolve to ledger ids, D to customer ids and C to supplier ids; any other
    /// prefix gives 0.
    /// </summary>
    int GetAccountId(PastelEvolutionCashbookBatchLine line)
    {
      if (line.GDC == "G")
      {
        return EvolutionApplication.GetGLAccountNumberID(line.AccountNumber);
      }

      if (line.GDC == "T")
      {
        return EvolutionApplication.GetGLAccountNumberID(line.AccountNumber);
      }

      if (line.GDC == "D")
      {
        return EvolutionApplication.GetARAccountNumberID(line.AccountNumber);
      }

      if (line.GDC == "C")
      {
        return EvolutionApplication.GetAPAccountNumberID(line.AccountNumber);
      }

      return 0;

    }

    static string GetLineGdc(TOLEDBQuery sqlQuery, int rowNumber) => 
      sqlQuery.FieldAsStr(rowNumber, "GDC") == "T"
        ? "G"
        : sqlQuery.FieldAsStr(rowNumber, "GDC");

    static bool DebitIsNegative(PastelEvolutionCashbookBatchLine line) => line.fDebit < 0;

    static bool NoAccountAssigned(
      PastelEvolutionCashbookBatchLine line) =>
      line.AccountNumber.Length == 0;

    static PastelEvolutionCashbookBatchLine NewPastelEvolutionCashbookBatchLine(
      TOLEDBQuery sqlQuery, int rowNumber)
    {
      var accountNumber = sqlQuery.FieldAsStr(rowNumber, "AccountNumber");
      var amount = sqlQuery.FieldAsDouble(rowNumber, "Amount");
      var description =
        PastelEvolutionCashbookDefs.FormatTransactionDescription(
          sqlQuery.FieldAsStr(rowNumber, "Description"));

      return new PastelEvolutionCashbookBatchLine
      {
        AccountNumber = accountNumber,
        cDescription = description,
        fDebit = amount
      };
    }

    static DialogResult InformUseOfMaxExportLimitReached() => MessageBox.Show(
        $"The maximum number of transactions of {75} that you are allowed to export in the DEMO mode has been reached.",
        "DEMO MODE", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    static bool MaxExportRecordCountReached(int maxExportRecordsAllowed, int exportCount) => 
      maxExportRecordsAllowed >= 0 && !(exportCount < maxExportRecordsAllowed);

    /// <summary>
    /// The header is loaded before the loop because each line takes its batch id and tax account
    /// from it. Each line is then saved over the shared Evolution connection.
    /// </summary>
    protected override void ExportRecords(string fileName)
    {
      WriteMessage("Start: ExportRecords to Evolution");
      _cashbookDefaults.BatchSeq = _BatchSeq;
      LoadCashbookHeader();

      foreach (var cashbookBatchLine in _batchLines)
      {
        SetTaxAccountId(cashbookBatchLine);
        cashbookBatchLine.iBatchesID = _batchHeader.iBatchesID;
        cashbookBatchLine.EvolutionDatabaseConnection = _cashbookDefaults.EvolutionDatabaseConnection;

        cashbookBatchLine.Save();
      }
      WriteMessage("End: ExportRecords to Evolution");
    }

    /// <summary>
    /// Negative amounts take the header's input tax account; zero and positive amounts take its
    /// output tax account.
    /// </summary>
    void SetTaxAccountId(PastelEvolutionCashbookBatchLine cashbookBatchLine)
    {
      if (cashbookBatchLine.Amount < 0)
      {
        cashbookBatchLine.iTaxAccountID = _batchHeader.iInputTaxAccID;
      }
      else
      {
        cashbookBatchLine.iTaxAccountID = _batchHeader.iOutputTaxAccID;
      }
    }

    /// <summary>
    /// A blank LinkedCashbook, or a linked batch that loads as null, leads to a new batch named
    /// with the batch sequence. That path throws before anything is saved if the company has no
    /// positive user id.
    /// </summary>
    void LoadCashbookHeader()
    {
      var hasLinkedCashbook = !string.IsNullOrWhiteSpace(_BankAccount.LinkedCashbook);
      if (hasLinkedCashbook)
      {
        _batchHeader = LoadLinkedCashbook();
      }

      if (_batchHeader != null) return;

      var batchDescription = $"Evreza Cashbook Utility Batch {_BatchSeq}";
      var userId = _BankAccount.Company.UserId;
      if (userId <= 0)
      {
        throw new Exception("No integration user has been specified. Please specify an integration user on the Edit Company screen.");
      }
      _batchHeader = _cashbookDefaults.CreateNewCbBatch(userId, batchDescription, BranchId);
    }

    PastelEvolutionCashbookBatchHeader LoadLinkedCashbook() =>
      _cashbookDefaults.LoadCbBatch(_BankAccount.LinkedCashbook, BranchId);

    /// <summary>
    /// True only when ExportTransactions kept at least one line.
    /// </summary>
    protected override bool HasTransactionsToExport() => _batchLines.Count > 0;

  }
}
