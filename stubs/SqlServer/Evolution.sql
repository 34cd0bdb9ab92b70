-- Stand-in for Microsoft SQL Server (the SqlClient provider) over SQLite: the Pastel Evolution company tables the program
-- reads and writes, only the columns it names, in the stand-in's declared types (INTEGER PRIMARY KEY = identity, int, bit,
-- float, datetime, varchar COLLATE NOCASE as SQL Server's default collation compares). Make a company database with
--   sqlite3 "<folder>/<server>/<database>.db" < Evolution.sql      (<folder>: see SqlConnection.cs)
-- _etblVersion is this stand-in's own table for TPastelEvolutionApplication.EvolutionVersion().
CREATE TABLE _etblVersion (cVersion varchar(20));
CREATE TABLE Entities (Name varchar(100) COLLATE NOCASE);
CREATE TABLE _etblGLAccountTypes (idGLAccountType INTEGER PRIMARY KEY, cAccountTypeDescription varchar(100) COLLATE NOCASE);
CREATE TABLE Accounts (AccountLink INTEGER PRIMARY KEY, Master_Sub_Account varchar(75) COLLATE NOCASE, Description varchar(100) COLLATE NOCASE,
  Account_Type varchar(30) COLLATE NOCASE, iAccountType int, AccountLevel int, ActiveAccount bit, Accounts_iBranchID int);
CREATE TABLE Client (DCLink INTEGER PRIMARY KEY, Account varchar(20) COLLATE NOCASE, Name varchar(100) COLLATE NOCASE,
  cAccDescription varchar(100) COLLATE NOCASE, On_hold bit, Client_iBranchID int);
CREATE TABLE Vendor (DCLink INTEGER PRIMARY KEY, Account varchar(20) COLLATE NOCASE, Name varchar(100) COLLATE NOCASE,
  cAccDescription varchar(100) COLLATE NOCASE, On_hold bit, Vendor_iBranchID int);
CREATE TABLE Project (ProjectLink INTEGER PRIMARY KEY, ProjectCode varchar(20) COLLATE NOCASE, ProjectName varchar(100) COLLATE NOCASE,
  ActiveProject bit, Project_iBranchID int);
CREATE TABLE TaxRate (idTaxRate INTEGER PRIMARY KEY, Code varchar(5) COLLATE NOCASE, Description varchar(100) COLLATE NOCASE, TaxRate float);
CREATE TABLE _rtblAgents (idAgents INTEGER PRIMARY KEY, cAgentName varchar(50) COLLATE NOCASE, cDisplayName varchar(100) COLLATE NOCASE,
  bAgentActive bit, bCBAgAllVisible bit, bCBAgNoneVisible bit, bCBAgOwnVisible bit, bCBUseGrpDefaults bit);
CREATE TABLE _rtblAgentGroups (idAgentGroups INTEGER PRIMARY KEY, bCBGrpAllVisible bit, bCBGrpNoneVisible bit, bCBGrpAgentVisible bit);
CREATE TABLE _rtblAgentGroupMembers (iAgentID int, iGroupID int);
CREATE TABLE _etblBatchPermissions (idBatchPermissions INTEGER PRIMARY KEY, iBatchID int, cBatchType varchar(1) COLLATE NOCASE,
  cAgentType varchar(1) COLLATE NOCASE, iAgentID int, bBatchVisible bit, dDatePermissionCreated datetime, iAgentPermissionCreated int);
CREATE TABLE _rtblRefBase (cRefType varchar(20) COLLATE NOCASE, iNextNo int);
CREATE TABLE _btblCbBatchDefs (idBatchDefs INTEGER PRIMARY KEY, bAutoNumbers bit, iPadLength int, cPrefix varchar(10) COLLATE NOCASE,
  iInputTaxID int, iInputTaxAccID int, iOutputTaxID int, iOutputTaxAccID int, iTrCodeID int, iGLARAccID int, iGLAPAccID int,
  iARDiscTrCodeID int, iAPDiscTrCodeID int, bBatchRefAutoNumbers bit, iBatchRefPadLength int, cBatchRefPrefix varchar(10) COLLATE NOCASE,
  iNextBatchRefNo int, bForceBatchRefNo bit, iCurrencyID int);
CREATE TABLE _btblCbBatches (idBatches INTEGER PRIMARY KEY, cBatchNo varchar(20) COLLATE NOCASE, cBatchDesc varchar(100) COLLATE NOCASE,
  bModuleGL bit, bModuleAR bit, bModuleAP bit, iInputTaxID int, iOutputTaxID int, iInputTaxAccID int, iOutputTaxAccID int, bCalcTax bit,
  iTrCodeID int, bClearBatch bit, iDateLineOpt int, dDefDate datetime, iRefLineOpt int, cDefRef varchar(50) COLLATE NOCASE,
  iDescLineOpt int, cDefDesc varchar(100) COLLATE NOCASE, iGLBankAccID int, iGLARAccID int, iGLAPAccID int, iDefModule int,
  bAllowDisc bit, iARDiscTrCodeID int, iAPDiscTrCodeID int, cDiscDesc varchar(100) COLLATE NOCASE, bCheckedOut bit, bDupRefs bit,
  bPrintCheque bit, bIncludeBankStatement bit, iMaxRecur int, cBatchRef varchar(50) COLLATE NOCASE, fValidationTotDeposits float,
  fValidationTotPayments float, iCurrencyID int, bPromptGlobalChanges bit, bTransDateOnCheque bit, dDateBatchCreated datetime,
  iAgentBatchCreated int, iAgentCheckedOut int, _btblCbBatches_iBranchID int);
CREATE TABLE _btblCbBatchLines (idBatchLines INTEGER PRIMARY KEY, iBatchesID int, iSplitType int, iSplitGroup int, dTxDate datetime,
  iModule int, iAccountID int, cDescription varchar(100) COLLATE NOCASE, cReference varchar(50) COLLATE NOCASE, fDebit float,
  fCredit float, bReconcile bit, fTaxAmount float, iTaxTypeID int, iTaxAccountID int, iProjectID int, bPostDated bit, fDiscPerc float,
  iDiscTrCodeID int, cDiscDesc varchar(100) COLLATE NOCASE, iDiscTaxTypeID int, iDiscTaxAccID int, fDiscTaxAmount float,
  cPayeeName varchar(100) COLLATE NOCASE, bPrintCheque bit, bChequePrinted bit, iRepID int, fExchangeRate float, fDebitForeign float,
  fCreditForeign float, fTaxAmountForeign float, fDiscTaxAmountForeign float, iCBBatchLinesReconID int, fFCAccountAmount float,
  fFCAccountExchange float, fFCAccountDiscAmount float, fFCAccountDiscTax float, _btblCbBatchLines_iBranchID int);

-- Rows the program needs: the version (EvolutionVersion() fails without one; 7 and up read account types from
-- _etblGLAccountTypes), the account type that marks bank accounts (without it no bank account can be picked), the cashbook
-- batch defaults (an export fails without them) and the next batch number they draw on (with bAutoNumbers).
INSERT INTO _etblVersion (cVersion) VALUES ('7.20.0.0');
INSERT INTO _etblGLAccountTypes (idGLAccountType, cAccountTypeDescription) VALUES (1, 'Cash and Cash Equivalents');
INSERT INTO _btblCbBatchDefs (bAutoNumbers, iPadLength, cPrefix, iInputTaxID, iInputTaxAccID, iOutputTaxID, iOutputTaxAccID, iTrCodeID,
  iGLARAccID, iGLAPAccID, iARDiscTrCodeID, iAPDiscTrCodeID, bBatchRefAutoNumbers, iBatchRefPadLength, cBatchRefPrefix, iNextBatchRefNo,
  bForceBatchRefNo, iCurrencyID) VALUES (1, 4, 'CB', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 1, 0, 0);
INSERT INTO _rtblRefBase (cRefType, iNextNo) VALUES ('NextCbBatch', 1);
