using System;

namespace EvbeVia.Cashbook
{
	/// <summary>
	/// Maps to the _btblCbBatches table.
	/// </summary>
	public class PastelEvolutionCashbookBatchHeader
	{
		/// <summary>
		/// Setting to indicate whether a description line should be added after every credit line on a batch input by the cashbook.
		/// </summary>
		public int iDescLineOpt = 0;
		/// <summary>
		/// Setting to indicate whether a date line should be added after every credit line on a batch input by the cashbook.
		/// </summary>
		public int iDateLineOpt = 0;
		/// <summary>
		/// Setting to indicate whether a reference line should be added after every credit line on a batch input by the cashbook.
		/// </summary>
		public int iRefLineOpt = 0;
		/// <summary>
		/// Maps to _etblReadOnlys.cMasterNo.
		/// </summary>
		public string cBatchNo = "";
		/// <summary>
		/// Descripition of the batch. Maps to _btblCbBatches.cBatchDesc.
		/// </summary>
		public string cBatchDescription = "";
		/// <summary>
		/// Used to set the description line in new records when the cashbook adds the above mentioned description line. Maps to _btblCbBatches.cDefDesc.
		/// </summary>
		public string cDefDesc = "";
		/// <summary>
		/// Used to set the date line in new records when the cashbook adds the above mentioned date line. Maps to _btblCbBatches_dDefDate.
		/// </summary>
		public DateTime dDefDate = DateTime.Today;
		/// <summary>
		/// Used to set the reference line in new records when the cashbook adds the above mentioned reference line. Maps to _btblCbBatches_cDefRef.
		/// </summary>
		public string cDefRef = "";
		/// <summary>
		/// Batch reference. Maps to _btblCbBatches.cBatchRef.
		/// </summary>
		public string cBatchRef = "";
		/// <summary>
		/// Batch creation date. Maps to _btblCbBatches_dDateBatchCreated.
		/// </summary>
		public DateTime dDateBatchCreated = DateTime.Today;
		/// <summary>
		/// True when the batch has been checked out to receive credit lines.
		/// </summary>
		public bool bCheckedOut = false;
		/// <summary>
		/// The agent that has the above mentioned batch checked out. This value becomes meaningful if the bCheckedOut flag is set. Maps to _btblCbBatches_iAgentCheckedOut.
		/// </summary>
		public int iAgentCheckedOut = 0;
		/// <summary>
		/// The agent that created the batch. Maps to _btblCbBatches_iAgentBatchCreated.
		/// </summary>
		public int iAgentBatchCreated;
		/// <summary>
		/// Defines currency on batch. Zero (0) indicates home currency. Maps to _btblCbBatches_iCurrencyID.
		/// </summary>
		public int iCurrencyID = 0;
		/// <summary>
		/// Defines whether the bank rates will be set to today's date (1) when a transaction is posted or not (0). Maps to _btblCbBatches_bPromptGlobalChanges.
		/// </summary>
		public bool bPromptGlobalChanges = false;
		/// <summary>
		/// Defines amount of time the exchange rate of currency listed against a batch is considered valid. Maps to _btblCbBatches_iMaxRecur.
		/// </summary>
		public int iMaxRecur = 0;
		/// <summary>
		/// Indicates whether the cashbook should ignore duplicate references. Maps to _btblCbBatches_bDupRefs.
		/// </summary>
		public bool bDupRefs = true;
		/// <summary>
		/// Maps to _btblCbBatches._btblCbBatches_bAllowDisc.
		/// </summary>
		public bool bAllowDisc = true;
		/// <summary>
		/// Maps to _btblCbBatches_bCalcTax.
		/// </summary>
		public bool bCalcTax = true;
		/// <summary>
		/// Discount default description used rather when batch created. Maps to _btblCbBatches_cDiscDesc.
		/// </summary>
		public string cDiscDesc = "";
		/// <summary>
		/// Discount default accounting dimension. Maps to _btblCbBatches_iAPDiscTrCodeId.
		/// </summary>
		public int iAPDiscTrCodeID = 0;
		/// <summary>
		/// Maps to _btblCbBatches_iARDiscTrCodeID.
		/// </summary>
		public int iARDiscTrCodeID = 0;
		/// <summary>
		/// Maps to _btblCbBatches_iInputTaxID.
		/// </summary>
		public int iInputTaxID;
		/// <summary>
		/// Maps to _btblCbBatches_iOutputTaxID.
		/// </summary>
		public int iOutputTaxID;
		/// <summary>
		/// Indicates if the batch should be cleared automatically after the checking a batch is checked in. Maps to _btblCbBatches_bClearBatch.
		/// </summary>
		public bool bClearBatch = true;
		/// <summary>
		/// Indicates whether an account should be debited or credited. Maps to _btblCbBatches_iDefModule.
		/// </summary>
		public int iDefModule = 1;
		/// <summary>
		/// Maps to _btblCbBatches_msValidationTotDeposits.
		/// </summary>
		public double fValidationTotDeposits = 0;
		/// <summary>
		/// Maps to _btblCbBatches_msValidationTotPayments.
		/// </summary>
		public double fValidationTotPayments = 0;
		/// <summary>
		/// Indicates whether the printing of a cheque should be prompted or not. Maps to _btblCbBatches_bPrintCheque.
		/// </summary>
		public bool bPrintCheque = false;
		/// <summary>
		/// Indicates if bank statement should be handled. Maps to _btblCbBatches_bIncludeBankStatement.
		/// </summary>
		public bool bIncludeBankStatement = false;
		/// <summary>
		/// Processes debits in an Accounts Payable batch when enabled. Maps to _btblCbBatches_bModuleAP.
		/// </summary>
		public bool bModuleAP = true;
		/// <summary>
		/// Processes debits in an Accounts Receivable batch when enabled. Maps to _btblCbBatches_bModuleAR.
		/// </summary>
		public bool bModuleAR = true;
		/// <summary>
		/// Processes debits in a General Ledger batch when enabled. Maps to _btblCbBatches_bModuleGL.
		/// </summary>
		public bool bModuleGL = true;
		/// <summary>
		/// Maps to _btblCbBatches_iBranchId.
		/// </summary>
		public int iBranchID = 0;
		/// <summary>
		/// Batch identification. Maps to _btblCbBatches_idBatches.
		/// </summary>
		public int iBatchesID;
		/// <summary>
		/// Indicates whether the cheque date is transaction date. Maps to _btblCbBatches_bTransactionDateOnCheque.
		/// </summary>
		public bool bTransactionDateOnCheque = false;
		/// <summary>
		/// Maps to _btblCbBatches_iTrCodeID.
		/// </summary>
		public int iTrCodeID = 0;
		/// <summary>
		/// Maps to _btblCbBatches_iGLAPAccID.
		/// </summary>
		public int iGLAPAccID;
		/// <summary>
		/// Maps to _btblCbBatches_iGLARAccID.
		/// </summary>
		public int iGLARAccID;
		/// <summary>
		/// Maps to _btblCbBatches_iGLBankAccID.
		/// </summary>
		public int iGLBankAccID;
		/// <summary>
		/// Maps to _btblCbBatches_iGLInputTaxAccID.
		/// </summary>
		public int iInputTaxAccID;
		/// <summary>
		/// Maps to _btblCbBatches_iGLOutputTaxAccID.
		/// </summary>
		public int iOutputTaxAccID;
	}
}
