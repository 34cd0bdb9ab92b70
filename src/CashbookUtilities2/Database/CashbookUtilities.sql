-- Template database of Cashbook Utilities 2 at database version 0; CbuDbUpdate takes it to the current version.
-- stubs/Jet/Jet.targets builds it into <output>/Database/CashbookUtilities.mdb (a SQLite file for the Jet stand-in),
-- with the column types as the stand-in declares Access types.
CREATE TABLE tblCompany (CompanyGuid GUID PRIMARY KEY, CompanyName varchar(100), TransferGLAccountNumber varchar(20), AccountingApplication TinyInt);
CREATE TABLE tblBankAccount (BankAccountSeq INTEGER PRIMARY KEY AUTOINCREMENT, CompanyGuid GUID, BankSeq int, AccountName varchar(50),
  AccountNumber varchar(30), GLAccountNumber varchar(20), NextReference int, FileNameSegment varchar(20), BankStatementLayout TinyInt,
  PastelCompanyODBCDataSource varchar(50));
CREATE TABLE tblBank (BankSeq INTEGER PRIMARY KEY AUTOINCREMENT, BankName varchar(50));
INSERT INTO tblBank (BankName) VALUES ('FNB'), ('ABSA'), ('Nedbank'), ('Standard Bank');
CREATE TABLE tblTransaction (TransactionSeq INTEGER PRIMARY KEY AUTOINCREMENT, CompanyGuid GUID, BankAccountSeq int, BatchSeq int,
  TrnDate Date, Period int, Amount Double, Description varchar(36), GDC varchar(1), AccountNumber varchar(20), Reference varchar(8),
  CostCode varchar(10), TaxType TinyInt, TaxAmount Double, Hold Logical NOT NULL ON CONFLICT REPLACE DEFAULT 0, SentToPastel TinyInt,
  IsSplit Logical NOT NULL ON CONFLICT REPLACE DEFAULT 0, ParentAsTransactionSeq int);
CREATE TABLE tblBatch (BatchSeq INTEGER PRIMARY KEY AUTOINCREMENT, FileName varchar(255), BankAccountSeq int,
  DateCreated Date DEFAULT (datetime('now', 'localtime')));
CREATE TABLE tblDateTimeTest (DateTimeTestSeq INTEGER PRIMARY KEY AUTOINCREMENT, DateTimeField Date);
