/*
 * Abstract record cursor for import/export files. Subclasses supply RecordCount, Import, Export
 * and AddExportRecord. First, Last, Next and Previous move one shared index and report each new
 * position to ProgressBarTools. WriteMessage forwards text to OnWriteMessage subscribers when
 * there are any.
 */
using landanix.Common;
using landanix.Tools;
using System.Windows.Forms;

namespace landanix.ImportExport
{
	public abstract class TImportExportFile
	{
		private int FCurrentRecord;

		public event TWriteMessage OnWriteMessage;

		protected void WriteMessage(string AMessage)
		{
			if (OnWriteMessage == null)
				return;

			OnWriteMessage(AMessage);
		}

		public bool BOF
		{
			get { return FCurrentRecord == 0; }
		}

		public int CurrentRecord
		{
			get
			{
				// Clamps the raw index into 0..RecordCount-1, e.g. raw 5 with 3 records reads 2;
				// with no records it reads -1. The setter stores the value unclamped.
				return FCurrentRecord < 0 ? 0
					: FCurrentRecord >= RecordCount() ? RecordCount() - 1 : FCurrentRecord;
			}
			set { FCurrentRecord = value; }
		}

		public bool EOF
		{
			// True once Next has moved one past the last record.
			get { return FCurrentRecord == RecordCount(); }
		}

		public string FileName
		{
			get;
			set;
		}

		public TProgressBarTools ProgressBarTools
		{
			get;
		} = new TProgressBarTools();

		public TImportExportFile()
		{
			FileName = "";
		}

		public TImportExportFile(string AFileName)
		{
			FileName = AFileName;
		}

		public int First()
		{
			FCurrentRecord = 0;
			ProgressBarTools.UpdateProgressBar(FCurrentRecord);

			return FCurrentRecord;
		}

		public int Last()
		{
			FCurrentRecord = RecordCount() - 1;
			ProgressBarTools.UpdateProgressBar(FCurrentRecord);

			return FCurrentRecord;
		}

		public int Next()
		{
			// Stops at RecordCount, one past the last record, which makes EOF true.
			FCurrentRecord += FCurrentRecord < RecordCount() ? 1 : 0;
			ProgressBarTools.UpdateProgressBar(FCurrentRecord);

			return FCurrentRecord;
		}

		public int Previous()
		{
			// From 0 this steps to -1 and then stays there; CurrentRecord reports that as 0.
			FCurrentRecord -= FCurrentRecord < 0 ? 0 : 1;
			ProgressBarTools.UpdateProgressBar(FCurrentRecord);

			return FCurrentRecord;
		}

		abstract public int RecordCount();
		abstract public void Import();
		abstract public void Export();

		abstract public void AddExportRecord(params object[] AColumns);

	}
}
