/*
 * Builds a journal batch import file: each added transaction becomes one CSV line,
 * TransactionCount reports how many records are held so far, and Export writes them out.
 */
using landanix.ImportExport;

namespace ZalviNix
{
  public class TPastelImportJournalBatch
  {
    TImportExportCSVFile _JournalBatch;
    public string FileName
    {
      get { return _JournalBatch.FileName; }
    }

    public int TransactionCount
    {
      get { return _JournalBatch.RecordCount(); }
    }

    public TPastelImportJournalBatch(string AFileName)
    {
      _JournalBatch = new TImportExportCSVFile(AFileName);
      // This 4000-row limit is set before any transaction is added, so it is in force for the
      // whole batch.
      _JournalBatch.MaxRowsInFile = 4000;
    }

    public void AddTransaction(TJournalBatchTransaction AJournalBatchTransaction)
    {
      _JournalBatch.AddExportRecord(AJournalBatchTransaction.CSVLine());
    }

    public void Export()
    {
      _JournalBatch.Export();
    }
  }
}
