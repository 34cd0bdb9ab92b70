/*
 * Base for printing through a print dialog. The constructor creates the PrintDocument and
 * PrintDialog and wires PrintPage to the abstract pdLog_PrintPage. Print shows the dialog, sets
 * default fonts when none are set, names the document and starts printing, which raises PrintPage
 * once per page.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace landanix.PrintDocument
{
	public abstract class TPrintDocument
	{
		/// <summary>
		/// Shared with subclasses; nothing here resets it.
		/// </summary>
		protected bool _IsDocumentTitlePrinted;
		private readonly PrintDialog _PrintDialog;

		protected System.Drawing.Printing.PrintDocument _PrintDocument;

		protected Font _PrintFont;
		protected Font _TitleFont;

		protected abstract void pdLog_PrintPage(object sender, PrintPageEventArgs ev);

		public Margins Margins
		{
			get
			{
				// The margins belong to the document's default page settings, so changes apply to
				// later print runs.
				return _PrintDocument.DefaultPageSettings.Margins;
			}
		}

		public string DocumentTitle
		{
			get;
			set;
		} = "";

		public Font PrintFont
		{
			get { return _PrintFont; }
			set { _PrintFont = value; }
		}

		public Font TitleFont
		{
			get { return _TitleFont; }
			set { _TitleFont = value; }
		}

		public TPrintDocument()
		{
			_PrintDocument = new System.Drawing.Printing.PrintDocument();
			_PrintDialog = new PrintDialog();

			_PrintDocument.PrintPage += pdLog_PrintPage;
			_PrintDialog.Document = _PrintDocument;
			_PrintDialog.UseEXDialog = true;
		}

		public void Print(string ADocumentName)
		{
			// Cancel returns without printing.
			if (_PrintDialog.ShowDialog() == DialogResult.Cancel)
				return;

			// Set some defaults
			if (_PrintFont == null)
				_PrintFont = new Font("Arial", 9);

			if (_TitleFont == null)
				_TitleFont = new Font("Arial", 12, FontStyle.Bold | FontStyle.Underline);

			_PrintDocument.DocumentName = ADocumentName;
			_PrintDocument.Print();

		}//Print()

	}//class TPrintDocument
}//namespace
