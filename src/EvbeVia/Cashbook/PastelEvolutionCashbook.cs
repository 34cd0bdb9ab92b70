/*
 * Reads cashbook batch defaults from the first row of _btblCbBatchDefs. It uses them to create
 * batch headers in _btblCbBatches or to look up existing ones, and it writes single batch lines to
 * _btblCbBatchLines. PastelEvolutionCashbookDefs loads its defaults inside its constructor, so its
 * connection must be usable before construction. CreateNewCbBatch picks a batch number, inserts
 * the header, reads the new identity back into that header, and then passes the id and agent to a
 * caller-supplied permissions callback. A batch line is filled by its caller, given a connection
 * and the header's iBatchesID, and then saved on its own.
 */
using landanix.Database;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using Database = landanix.Database;

namespace EvbeVia.Cashbook
{
  /// <summary>
  /// Holds one set of defaults, read once from the database. CreateNewCbBatch copies the tax,
  /// transaction-code and GL account fields from here into every header it creates.
  /// </summary>
  public class PastelEvolutionCashbookDefs
  {
    #region Fields

    /// <summary>
    /// Supplied by the constructor's caller and invoked only from AddBatchPermissions. Arguments
    /// are passed as (transaction, agentId, batchId), in that order.
    /// </summary>
    private readonly Action<EvolutionDatabaseTransaction, int, int> _createBatchPermissions;

    /// <summary>
    /// Chooses the numbering path in NextAutoNumber: true uses the _rtblRefBase counter with
    /// cPrefix and iPadLength, false uses "CBU" plus BatchSeq.
    /// </summary>
    public bool bAutoNumbers;
    public bool bBatchRefAutoNumbers;
    public bool bForceBatchRefNo;
    public string cBatchRefPrefix;
    /// <summary>
    /// Prepended to the counter value when bAutoNumbers is true; Load leaves it null if the column
    /// is absent.
    /// </summary>
    public string cPrefix;
    public int iAPDiscTrCodeID;
    public int iARDiscTrCodeID;
    public int iBatchRefPadLength;
    public int iCurrencyID;
    public int idBatchDefs;
    public int iGLAPAccID;
    public int iGLARAccID;
    /// <summary>
    /// Load does not read this field, so it stays 0 unless a caller sets it before CreateNewCbBatch
    /// copies it into the header.
    /// </summary>
    public int iGLBankAccID;
    public int iInputTaxAccID;
    public int iInputTaxID;
    public int iNextBatchRefNo;
    public int iOutputTaxAccID;
    public int iOutputTaxID;
    /// <summary>
    /// Minimum digit count for the counter part of a batch number. PadLeft only pads and never
    /// truncates, so 0 or a value below the digit count leaves the number as is.
    /// </summary>
    public int iPadLength;
    public int iTrCodeID;

    #endregion

    #region Properties

    /// <summary>
    /// Used only when bAutoNumbers is false, padded to four digits: 7 gives "CBU0007", while 12345
    /// gives "CBU12345" because longer values are not cut.
    /// </summary>
    public int BatchSeq { get; set; }
    /// <summary>
    /// Every query in this class goes through this connection, including the counter read and
    /// update and both inserts.
    /// </summary>
    public Database.SqlDbDatabaseConnection EvolutionDatabaseConnection { get; set; }

    #endregion

    /// <summary>
    /// Load runs before the constructor returns, so an empty defaults table or a failing query
    /// throws from here and no instance is produced.
    /// </summary>
    public PastelEvolutionCashbookDefs(Database.SqlDbDatabaseConnection evolutionDatabaseConnection, Action<EvolutionDatabaseTransaction, int, int> createBatchPermissions)
    {
      _createBatchPermissions = createBatchPermissions;
      EvolutionDatabaseConnection = evolutionDatabaseConnection;
      Load();
    }

    /// <summary>
    /// Only row 0 is read. The four columns guarded by FieldExists keep their type defaults (false,
    /// 0, null) when absent, while the remaining columns are read without a check.
    /// </summary>
    private void Load()
    {
      var definitionsQuery = new Database.TSQLQuery("Query", EvolutionDatabaseConnection);

      definitionsQuery.OpenQuery("select * from _btblCbBatchDefs");
      // An empty defaults table is treated as fatal, because every later field read addresses row
      // 0.
      if (definitionsQuery.RecordCount == 0)
      {
        throw new Exception("Unable to read Cashbook Batch Defaults from database.");
      }
      if (definitionsQuery.FieldExists("idBatchDefs"))
      {
        idBatchDefs = definitionsQuery.FieldAsInt(0, "idBatchDefs");
      }
      if (definitionsQuery.FieldExists("bAutoNumbers"))
      {
        bAutoNumbers = definitionsQuery.FieldAsBool(0, "bAutoNumbers");
      }
      if (definitionsQuery.FieldExists("iPadLength"))
      {
        iPadLength = definitionsQuery.FieldAsInt(0, "iPadLength");
      }
      if (definitionsQuery.FieldExists("cPrefix"))
      {
        cPrefix = definitionsQuery.FieldAsStr(0, "cPrefix");
      }
      // From here on there is no FieldExists guard, so these columns must be present in the table.
      iInputTaxID = definitionsQuery.FieldAsInt(0, "iInputTaxID");
      iInputTaxAccID = definitionsQuery.FieldAsInt(0, "iInputTaxAccID");
      iOutputTaxID = definitionsQuery.FieldAsInt(0, "iOutputTaxID");
      iOutputTaxAccID = definitionsQuery.FieldAsInt(0, "iOutputTaxAccID");
      iTrCodeID = definitionsQuery.FieldAsInt(0, "iTrCodeID");
      iGLARAccID = definitionsQuery.FieldAsInt(0, "iGLARAccID");
      iGLAPAccID = definitionsQuery.FieldAsInt(0, "iGLAPAccID");
      iARDiscTrCodeID = definitionsQuery.FieldAsInt(0, "iARDiscTrCodeID");
      iAPDiscTrCodeID = definitionsQuery.FieldAsInt(0, "iAPDiscTrCodeID");
      bBatchRefAutoNumbers = definitionsQuery.FieldAsBool(0, "bBatchRefAutoNumbers");
      iBatchRefPadLength = definitionsQuery.FieldAsInt(0, "iBatchRefPadLength");
      cBatchRefPrefix = definitionsQuery.FieldAsStr(0, "cBatchRefPrefix");
      iNextBatchRefNo = definitionsQuery.FieldAsInt(0, "iNextBatchRefNo");
      bForceBatchRefNo = definitionsQuery.FieldAsBool(0, "bForceBatchRefNo");
      iCurrencyID = definitionsQuery.FieldAsInt(0, "iCurrencyID");
    }

    /// <summary>
    /// Builds the next batch number. With bAutoNumbers true it returns the counter value from
    /// before the increment: with iNextNo 42, cPrefix "CB" and iPadLength 5, the result is
    /// "CB00042" and the stored counter becomes 43.
    /// </summary>
    private string NextAutoNumber()
    {
      if (!bAutoNumbers)
      {
        return "CBU" + BatchSeq.ToString().PadLeft(4, '0');
      }

      // Reads the current counter for the "NextCbBatch" reference type. This read must happen
      // before the update below, or the returned number would skip one.
      var nextNumber = EvolutionDatabaseConnection.GetFieldFromTableAsInt("_rtblRefBase", "iNextNo", "where cRefType=" + EvolutionDatabaseConnection.SQLFormatString("NextCbBatch"));
      // Advances the stored counter so the next call gets a new number. The update runs before the
      // batch insert in CreateNewCbBatch.
      EvolutionDatabaseConnection.ExecuteQueryFmt("update _rtblRefBase set iNextNo = iNextNo + 1 where cRefType = {0}", EvolutionDatabaseConnection.SQLFormatString("NextCbBatch"));
      return cPrefix + nextNumber.ToString().PadLeft(iPadLength, '0');
    }

    /// <summary>
    /// Finds a batch by number within a branch and returns null when none matches. A NULL branch
    /// column compares as 0, so branchId 0 finds batches stored without a branch. Only the first
    /// matching row is used, and only four members are filled from it.
    /// </summary>
    public PastelEvolutionCashbookBatchHeader LoadCbBatch(string batchNumber, int branchId)
    {
      var dataTable = EvolutionDatabaseConnection.GetDataTableFmt("select * from _btblCbBatches where cBatchNo = {0} and IsNull(_btblCbBatches_iBranchID, 0) = {1}", EvolutionDatabaseConnection.SQLFormatString(batchNumber), branchId);
      if (dataTable.Rows.Count == 0)
      {
        return null;
      }

      var dataRow = dataTable.Rows[0];
      return new PastelEvolutionCashbookBatchHeader
             {
               iBatchesID = dataRow["idBatches"].AsInt(),
               cBatchNo = batchNumber,
               iInputTaxAccID = dataRow["iInputTaxAccID"].AsInt(),
               iOutputTaxAccID = dataRow["iOutputTaxAccID"].AsInt()
             };
    }

    /// <summary>
    /// Steps run in a fixed order: check, number, build the header, insert, then permissions. The
    /// insert must come before AddBatchPermissions because it is what sets iBatchesID. A number is
    /// drawn from the counter before the insert is attempted.
    /// </summary>
    public PastelEvolutionCashbookBatchHeader CreateNewCbBatch(int agentId, string batchDescription, int branchId)
    {
      if (!AllowNewBatch())
      {
        throw new Exception("Cannot create New batch. Cashbook Defaults have not been setup. Check Log for outstanding defaults.");
      }

      // Header members not set here, such as module flags, dates and validation totals, go to the
      // insert with whatever values the header object already holds.
      var batchHeader = new PastelEvolutionCashbookBatchHeader
                        {
                          cBatchNo = NextAutoNumber(),
                          cBatchDescription = batchDescription,
                          iInputTaxID = iInputTaxID,
                          iOutputTaxID = iOutputTaxID,
                          iInputTaxAccID = iInputTaxAccID,
                          iOutputTaxAccID = iOutputTaxAccID,
                          iTrCodeID = iTrCodeID,
                          iGLBankAccID = iGLBankAccID,
                          iGLARAccID = iGLARAccID,
                          iGLAPAccID = iGLAPAccID,
                          iAgentBatchCreated = agentId,
                          iBranchID = branchId
                        };

      // On return, batchHeader.iBatchesID holds the identity of the newly inserted row.
      AddBatchRecord(batchHeader);
      // Reads iBatchesID after AddBatchRecord has filled it in; called before the insert, this
      // would pass the header's unset id instead.
      AddBatchPermissions(batchHeader.iBatchesID, agentId);

      return batchHeader;
    }

    private void AddBatchRecord(PastelEvolutionCashbookBatchHeader batchHeader)
    {
      batchHeader.iBatchesID = EvolutionDatabaseConnection.ExecuteScalarQuery(@"
          insert into _btblCbBatches (
  cBatchNo,
  cBatchDesc,
  bModuleGL,
  bModuleAR,
  bModuleAP,
  iInputTaxID,
  iOutputTaxID,
  iInputTaxAccID,
  iOutputTaxAccID,
  bCalcTax,
  iTrCodeID,
  bClearBatch,
  iDateLineOpt,
  dDefDate,
  iRefLineOpt,
  cDefRef,
  iDescLineOpt,
  cDefDesc,
  iGLBankAccID,
  iGLARAccID,
  iGLAPAccID,
  iDefModule,
  bAllowDisc,
  iARDiscTrCodeID,
  iAPDiscTrCodeID,
  cDiscDesc,
  bCheckedOut,
  bDupRefs,
  bPrintCheque,
  bIncludeBankStatement,
  iMaxRecur,
  cBatchRef,
  fValidationTotDeposits,
  fValidationTotPayments,
  iCurrencyID,
  bPromptGlobalChanges,
  bTransDateOnCheque,
  dDateBatchCreated,
  iAgentBatchCreated,
  iAgentCheckedOut,
  _btblCbBatches_iBranchID
) values (
  @cBatchNo,
  @cBatchDescription,
  @bModuleGL,
  @bModuleAR,
  @bModuleAP,
  @iInputTaxID,
  @iOutputTaxID,
  @iInputTaxAccID,
  @iOutputTaxAccID,
  @bCalcTax,
  @iTrCodeID,
  @bClearBatch,
  @iDateLineOpt,
  @dDefDate,
  @iRefLineOpt,
  @cDefRef,
  @iDescLineOpt,
  @cDefDesc,
  @iGLBankAccID,
  @iGLARAccID,
  @iGLAPAccID,
  @iDefModule,
  @bAllowDisc,
  @iARDiscTrCodeID,
  @iAPDiscTrCodeID,
  @cDiscDesc,
  @bCheckedOut,
  @bDupRefs,
  @bPrintCheque,
  @bIncludeBankStatement,
  @iMaxRecur,
  @cBatchRef,
  @fValidationTotDeposits,
  @fValidationTotPayments,
  @iCurrencyID,
  @bPromptGlobalChanges,
  @bTransactionDateOnCheque,
  @dDateBatchCreated,
  @iAgentBatchCreated,
  @iAgentCheckedOut,
  @iBranchID
);
select SCOPE_IDENTITY();
",
        EvolutionDatabaseConnection.CreateParameter("cBatchNo", batchHeader.cBatchNo),
        EvolutionDatabaseConnection.CreateParameter("cBatchDescription", batchHeader.cBatchDescription),
        EvolutionDatabaseConnection.CreateParameter("bModuleGL", batchHeader.bModuleGL),
        EvolutionDatabaseConnection.CreateParameter("bModuleAR", batchHeader.bModuleAR),
        EvolutionDatabaseConnection.CreateParameter("bModuleAP", batchHeader.bModuleAP),
        EvolutionDatabaseConnection.CreateParameter("iInputTaxID", batchHeader.iInputTaxID),
        EvolutionDatabaseConnection.CreateParameter("iOutputTaxID", batchHeader.iOutputTaxID),
        EvolutionDatabaseConnection.CreateParameter("iInputTaxAccID", batchHeader.iInputTaxAccID),
        EvolutionDatabaseConnection.CreateParameter("iOutputTaxAccID", batchHeader.iOutputTaxAccID),
        EvolutionDatabaseConnection.CreateParameter("bCalcTax", batchHeader.bCalcTax),
        EvolutionDatabaseConnection.CreateParameter("iTrCodeID", batchHeader.iTrCodeID),
        EvolutionDatabaseConnection.CreateParameter("bClearBatch", batchHeader.bClearBatch),
        EvolutionDatabaseConnection.CreateParameter("iDateLineOpt", batchHeader.iDateLineOpt),
        EvolutionDatabaseConnection.CreateParameter("dDefDate", batchHeader.dDefDate),
        EvolutionDatabaseConnection.CreateParameter("iRefLineOpt", batchHeader.iRefLineOpt),
        EvolutionDatabaseConnection.CreateParameter("cDefRef", batchHeader.cDefRef),
        EvolutionDatabaseConnection.CreateParameter("iDescLineOpt", batchHeader.iDescLineOpt),
        EvolutionDatabaseConnection.CreateParameter("cDefDesc", batchHeader.cDefDesc),
        EvolutionDatabaseConnection.CreateParameter("iGLBankAccID", batchHeader.iGLBankAccID),
        EvolutionDatabaseConnection.CreateParameter("iGLARAccID", batchHeader.iGLARAccID),
        EvolutionDatabaseConnection.CreateParameter("iGLAPAccID", batchHeader.iGLAPAccID),
        EvolutionDatabaseConnection.CreateParameter("iDefModule", batchHeader.iDefModule),
        EvolutionDatabaseConnection.CreateParameter("bAllowDisc", batchHeader.bAllowDisc),
        EvolutionDatabaseConnection.CreateParameter("iARDiscTrCodeID", batchHeader.iARDiscTrCodeID),
        EvolutionDatabaseConnection.CreateParameter("iAPDiscTrCodeID", batchHeader.iAPDiscTrCodeID),
        EvolutionDatabaseConnection.CreateParameter("cDiscDesc", batchHeader.cDiscDesc),
        EvolutionDatabaseConnection.CreateParameter("bCheckedOut", batchHeader.bCheckedOut),
        EvolutionDatabaseConnection.CreateParameter("bDupRefs", batchHeader.bDupRefs),
        EvolutionDatabaseConnection.CreateParameter("bPrintCheque", batchHeader.bPrintCheque),
        EvolutionDatabaseConnection.CreateParameter("bIncludeBankStatement", batchHeader.bIncludeBankStatement),
        EvolutionDatabaseConnection.CreateParameter("iMaxRecur", batchHeader.iMaxRecur),
        EvolutionDatabaseConnection.CreateParameter("cBatchRef", batchHeader.cBatchRef),
        EvolutionDatabaseConnection.CreateParameter("fValidationTotDeposits", batchHeader.fValidationTotDeposits),
        EvolutionDatabaseConnection.CreateParameter("fValidationTotPayments", batchHeader.fValidationTotPayments),
        EvolutionDatabaseConnection.CreateParameter("iCurrencyID", batchHeader.iCurrencyID),
        EvolutionDatabaseConnection.CreateParameter("bPromptGlobalChanges", batchHeader.bPromptGlobalChanges),
        EvolutionDatabaseConnection.CreateParameter("bTransactionDateOnCheque", batchHeader.bTransactionDateOnCheque),
        EvolutionDatabaseConnection.CreateParameter("dDateBatchCreated", batchHeader.dDateBatchCreated),
        EvolutionDatabaseConnection.CreateParameter("iAgentBatchCreated", batchHeader.iAgentBatchCreated),
        EvolutionDatabaseConnection.CreateParameter("iAgentCheckedOut", batchHeader.iAgentCheckedOut),
        EvolutionDatabaseConnection.CreateParameter("iBranchID", batchHeader.iBranchID)
      );
    }

    /// <summary>
    /// Returns without calling the callback when _etblBatchPermissions does not exist. Otherwise it
    /// wraps the connection's DBConnection in a new EvolutionDatabaseTransaction, with null as the
    /// second argument, and hands it to the callback together with the agent and batch ids.
    /// </summary>
    private void AddBatchPermissions(int batchId, int agentId)
    {
      if (!EvolutionDatabaseConnection.TableExists("_etblBatchPermissions"))
      {
        return;
      }

      var connection = EvolutionDatabaseConnection.DBConnection;
      var transaction = new EvolutionDatabaseTransaction(connection, null);

      _createBatchPermissions(transaction, agentId, batchId);
    }

    /// <summary>
    /// Returns true unconditionally, so the check in CreateNewCbBatch always passes and its
    /// exception is not reached.
    /// </summary>
    private bool AllowNewBatch()
    {
      return true;
    }

    /// <summary>
    /// Cuts descriptions longer than 100 characters down to their first 100 and returns shorter
    /// ones unchanged; a 150-character input yields 100 characters. A null argument throws when
    /// .Length is read.
    /// </summary>
    public static string FormatTransactionDescription(string description)
    {
      return description.Length <= 100 ? description : description.Remove(100);
    }
  }

  /// <summary>
  /// One cashbook batch line. Most fields start at zero or an empty string, and Save writes them to
  /// _btblCbBatchLines under the batch named by iBatchesID.
  /// </summary>
  public class PastelEvolutionCashbookBatchLine
  {
    public string AccountNumber = "";
    public bool bChequePrinted = false;
    public bool bPostDated = false;
    public bool bPrintCheque = false;
    /// <summary>
    /// Defaults to true, unlike the other flags, so a line is written as reconcilable unless the
    /// caller clears it.
    /// </summary>
    public bool bReconcile = true;
    public string cDescription = "";
    public string cDiscDesc = "";
    public string cPayeeName = "";
    public string cReference = "";
    public double fCredit = 0;
    public double fCreditForeign = 0;
    public double fDebit = 0;
    public double fDebitForeign = 0;
    public double fDiscPerc = 0;
    public double fDiscTaxAmount = 0;
    public double fDiscTaxAmountForeign = 0;
    public double fExchangeRate = 0;
    public double fFCAccountAmount = 0;
    public double fFCAccountDiscAmount = 0;
    public double fFCAccountDiscTax = 0;
    public double fFCAccountExchange = 0;
    public double fTaxAmount = 0;
    public double fTaxAmountForeign = 0;
    public int iAccountID = 0;
    public int iBatchesID = 0;
    public int iBranchID = 0;
    public int iCBBatchLinesReconID = 0;
    public int iDiscTaxAccID = 0;
    public int iDiscTaxTypeID = 0;
    public int iDiscTrCodeID = 0;
    public int iModule = 0;
    public int iProjectID = 0;
    public int iRepID = 0;
    public int iSplitGroup = 0;
    public int iSplitType = 0;
    public int iTaxAccountID = 0;
    public int iTaxTypeID = 0;
    /// <summary>
    /// Has no initializer, so it holds DateTime.MinValue unless the caller assigns a date before
    /// Save.
    /// </summary>
    public DateTime dTxDate;
    public string GDC;
    public int TransactionSeq;

    /// <summary>
    /// Signed amount: any positive credit makes the sum of debit and credit negative. With debit
    /// 100 and credit 0 it returns 100; with debit 0 and credit 250 it returns -250; with debit 100
    /// and credit 30 it returns -130.
    /// </summary>
    public double Amount
    {
      get { return ((fDebit + fCredit) * (fCredit > 0 ? -1 : 1)); }
    }

    /// <summary>
    /// Must be assigned before Save, which uses it for the insert.
    /// </summary>
    public Database.SqlDbDatabaseConnection EvolutionDatabaseConnection { get; set; }

    /// <summary>
    /// Writes this line as one row. iBatchesID should come from a header returned by
    /// CreateNewCbBatch or LoadCbBatch. Monetary amounts are rounded to two decimals inside SQL, so
    /// a debit of 10.126 is stored as 10.13. fExchangeRate, fDiscPerc, fFCAccountExchange and
    /// fFCAccountDiscTax are stored unrounded.
    /// </summary>
    public void Save()
    {
      // The identity returned by ExecuteQueryIdentity is not kept, so this object does not learn
      // the id of its inserted row.
      EvolutionDatabaseConnection.ExecuteQueryIdentity(@"
        insert into _btblCbBatchLines (
          iBatchesID, 
          iSplitType, 
          iSplitGroup, 
          dTxDate,
          iModule, 
          iAccountID, 
          cDescription, 
          cReference,
          fDebit, 
          fCredit, 
          bReconcile, 
          fTaxAmount, 
          iTaxTypeID, 
          iTaxAccountID, 
          iProjectID,
          bPostDated, 
          fDiscPerc, 
          iDiscTrCodeID, 
          cDiscDesc, 
          iDiscTaxTypeID, 
          iDiscTaxAccID,
          fDiscTaxAmount, 
          cPayeeName, 
          bPrintCheque, 
          bChequePrinted, 
          iRepID, 
          fExchangeRate,
          fDebitForeign, 
          fCreditForeign, 
          fTaxAmountForeign, 
          fDiscTaxAmountForeign, 
          iCBBatchLinesReconID,
          fFCAccountAmount, 
          fFCAccountExchange, 
          fFCAccountDiscAmount, 
          fFCAccountDiscTax, 
          _btblCbBatchLines_iBranchID
        ) values (
          @iBatchesID, 
          @iSplitType, 
          @iSplitGroup, 
          @dTxDate, 
          @iModule, 
          @iAccountID, 
          @cDescription, 
          @cReference, 
          round(@fDebit, 2), 
          round(@fCredit, 2), 
          @bReconcile,
          round(@fTaxAmount, 2), 
          @iTaxTypeID, 
          @iTaxAccountID, 
          @iProjectID, 
          @bPostDated, 
          @fDiscPerc, 
          @iDiscTrCodeID, 
          @cDiscDesc, 
          @iDiscTaxTypeID,
          @iDiscTaxAccID, 
          round(@fDiscTaxAmount, 2), 
          @cPayeeName, 
          @bPrintCheque, 
          @bChequePrinted, 
          @iRepID, 
          @fExchangeRate, 
          round(@fDebitForeign, 2),
          round(@fCreditForeign, 2),
          round(@fTaxAmountForeign, 2),
          round(@fDiscTaxAmountForeign, 2),
          @iCBBatchLinesReconID, 
          round(@fFCAccountAmount, 2), 
          @fFCAccountExchange, 
          round(@fFCAccountDiscAmount, 2), 
          @fFCAccountDiscTax, 
          @iBranchID)
",
        EvolutionDatabaseConnection.CreateParameter("iBatchesID", iBatchesID),
        EvolutionDatabaseConnection.CreateParameter("iSplitType", iSplitType),
        EvolutionDatabaseConnection.CreateParameter("iSplitGroup", iSplitGroup),
        EvolutionDatabaseConnection.CreateParameter("dTxDate", dTxDate),
        EvolutionDatabaseConnection.CreateParameter("iModule", iModule),
        EvolutionDatabaseConnection.CreateParameter("iAccountID", iAccountID),
        EvolutionDatabaseConnection.CreateParameter("cDescription", cDescription),
        EvolutionDatabaseConnection.CreateParameter("cReference", cReference),
        EvolutionDatabaseConnection.CreateParameter("fDebit", fDebit),
        EvolutionDatabaseConnection.CreateParameter("fCredit", fCredit),
        EvolutionDatabaseConnection.CreateParameter("bReconcile", bReconcile),
        EvolutionDatabaseConnection.CreateParameter("fTaxAmount", fTaxAmount),
        EvolutionDatabaseConnection.CreateParameter("iTaxTypeID", iTaxTypeID),
        EvolutionDatabaseConnection.CreateParameter("iTaxAccountID", iTaxAccountID),
        EvolutionDatabaseConnection.CreateParameter("iProjectID", iProjectID),
        EvolutionDatabaseConnection.CreateParameter("bPostDated", bPostDated),
        EvolutionDatabaseConnection.CreateParameter("fDiscPerc", fDiscPerc),
        EvolutionDatabaseConnection.CreateParameter("iDiscTrCodeID", iDiscTrCodeID),
        EvolutionDatabaseConnection.CreateParameter("cDiscDesc", cDiscDesc),
        EvolutionDatabaseConnection.CreateParameter("iDiscTaxTypeID", iDiscTaxTypeID),
        EvolutionDatabaseConnection.CreateParameter("iDiscTaxAccID", iDiscTaxAccID),
        EvolutionDatabaseConnection.CreateParameter("fDiscTaxAmount", fDiscTaxAmount),
        EvolutionDatabaseConnection.CreateParameter("cPayeeName", cPayeeName),
        EvolutionDatabaseConnection.CreateParameter("bPrintCheque", bPrintCheque),
        EvolutionDatabaseConnection.CreateParameter("bChequePrinted", bChequePrinted),
        EvolutionDatabaseConnection.CreateParameter("iRepID", iRepID),
        EvolutionDatabaseConnection.CreateParameter("fExchangeRate", fExchangeRate),
        EvolutionDatabaseConnection.CreateParameter("fDebitForeign", fDebitForeign),
        EvolutionDatabaseConnection.CreateParameter("fCreditForeign", fCreditForeign),
        EvolutionDatabaseConnection.CreateParameter("fTaxAmountForeign", fTaxAmountForeign),
        EvolutionDatabaseConnection.CreateParameter("fDiscTaxAmountForeign", fDiscTaxAmountForeign),
        EvolutionDatabaseConnection.CreateParameter("iCBBatchLinesReconID", iCBBatchLinesReconID),
        EvolutionDatabaseConnection.CreateParameter("fFCAccountAmount", fFCAccountAmount),
        EvolutionDatabaseConnection.CreateParameter("fFCAccountExchange", fFCAccountExchange),
        EvolutionDatabaseConnection.CreateParameter("fFCAccountDiscAmount", fFCAccountDiscAmount),
        EvolutionDatabaseConnection.CreateParameter("fFCAccountDiscTax", fFCAccountDiscTax),
        EvolutionDatabaseConnection.CreateParameter("iBranchID", iBranchID)
      );
    }
  }
}
