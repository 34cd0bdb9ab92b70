/*
 * Prints LinesToPrint as plain text, one string per row. Each PrintPage call resets the row
 * counter, writes the title and a blank row on the first page, then fills rows until the page
 * height is used or the lines run out. _CurrentPrintLine persists across pages and returns to 0
 * after the last page.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace landanix.PrintDocument
{
	public class TPrintText : TPrintDocument
	{
	   private int _CurrentPrintLine;
		private int _PrintedLineCount;

		public string[] LinesToPrint
		{
			get;
			set;
		} = null;

		private void PrintTitle(string ALine, PrintPageEventArgs ev)
		{
			// Uses the title font, but the row still advances by the print font's height.
			PrintLine(ALine + "\r\n", _TitleFont, ev);
		}

		private void PrintLine(string ALine, Font AFont, PrintPageEventArgs ev)
		{
			float yPos = 0;
			float lFloatLeftMargin = ev.MarginBounds.Left;
			float lFloatTopMargin = ev.MarginBounds.Top;

			// Rows are spaced by the print font height, e.g. top margin 100 and height 15 put the
			// third row (count 2) at y 130.
			yPos =
				lFloatTopMargin +
				_PrintedLineCount * _PrintFont.GetHeight(ev.Graphics);

			ev.Graphics.DrawString(
				ALine,
				AFont,
				Brushes.Black, lFloatLeftMargin,
				yPos, new StringFormat()
				);

			_PrintedLineCount++;
		}

		private void PrintLine(string ALine, PrintPageEventArgs ev)
		{
			PrintLine(ALine, _PrintFont, ev);
		}

		protected override void pdLog_PrintPage(object sender, PrintPageEventArgs ev)
		{

			if (LinesToPrint == null)
				throw new Exception("_LinesToPrint may not be null");


			float linesPerPage;
			string str = null;

			_PrintedLineCount = 0;

			// The value is fractional and the loop runs while the count is below it, so 700/15 ≈
			// 46.7 allows rows 0 through 46.
			linesPerPage =
				ev.MarginBounds.Height/
				_PrintFont.GetHeight(ev.Graphics);

			// Title rows count against the page's row capacity.
			if (!_IsDocumentTitlePrinted && DocumentTitle.Length > 0)
			{
				PrintTitle(DocumentTitle, ev);
				PrintTitle("", ev);
				// The flag is set true on both branches, so the title appears only on the first
				// page printed.
				_IsDocumentTitlePrinted = true;
			}
			else
				_IsDocumentTitlePrinted = true;

			while (_PrintedLineCount < linesPerPage &&
					 _CurrentPrintLine < LinesToPrint.Length)
			{

				str = LinesToPrint[_CurrentPrintLine++];
				PrintLine(str, ev);
				str = null;

			}

			// Tells the framework to call again for another page while lines remain.
			ev.HasMorePages = _CurrentPrintLine < LinesToPrint.Length;
			if (!ev.HasMorePages)
				_CurrentPrintLine = 0;
		}
	}//class TPrintText
}//namespace
