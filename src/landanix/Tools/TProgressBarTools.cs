/*
 * Drives an optional WinForms ProgressBar and raises events on init and on update. When no
 * ProgressBar is set, both methods return before raising any event.
 */
using System.Windows.Forms;
using landanix.Common;

namespace landanix.Tools
{
	public class TProgressBarTools
	{
		public ProgressBar ProgressBar
		{
			get;
			set;
		} = null;

		public delegate void TInitProgressBar(int AMin, int AMax);
		public event TInitProgressBar OnInitProgressBar;

		public void InitProgressBar(int AMin, int AMax)
		{
			if (ProgressBar == null)
				return;

			ProgressBar.Minimum = AMin;
			ProgressBar.Maximum = AMax;
			ProgressBar.Value = AMin;

			if (OnInitProgressBar != null)
				OnInitProgressBar(AMin, AMax);
		}

		public delegate void TUpdateProgressBar(int APos);
		public event TUpdateProgressBar OnUpdateProgressBar;

		public void UpdateProgressBar(int APos)
		{
			if (ProgressBar == null)
				return;

			// Positions above Maximum leave the bar unchanged, but the event is still raised.
			if (APos <= ProgressBar.Maximum)
				ProgressBar.Value = APos;

			if (OnUpdateProgressBar != null)
				OnUpdateProgressBar(APos);

			// Lets the form repaint the bar during long loops.
			Application.DoEvents();
		}
	}
}
