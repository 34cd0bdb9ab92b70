/*
 * Collects supplier records as CSV lines in one import file and writes them out when Export is
 * called.
 */
using landanix.ImportExport;
using landanix.BtLibA.Pastel;

namespace ZalviNix
{
  public class TPastelImportSupplierMaster
  {
    TImportExportCSVFile _ImportFile;
    public string FileName
    {
      get { return _ImportFile.FileName; }
    }

    public TPastelImportSupplierMaster(string AFileName)
    {
      _ImportFile = new TImportExportCSVFile(AFileName);
    }

    public void AddSupplier(TSupplierMaster ASupplierMaster)
    {
      _ImportFile.AddExportRecord(ASupplierMaster.CSVLine());
    }

    public void Export()
    {
      // The row limit is set here, just before exporting, whereas the journal batch sets its limit
      // in its constructor.
      _ImportFile.MaxRowsInFile = 100000;
      _ImportFile.Export();
    }
  }
}
