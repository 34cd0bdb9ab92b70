/*
 * Adds a listener for the given file to the global Trace listeners, so every Trace.WriteLine in
 * the process also goes to this file until CloseLog removes and closes it.
 */
using System.Diagnostics;
using System.IO;

namespace landanix.Tools
{
	public class TLogFile
	{
		private readonly TextWriterTraceListener _TextWriterTraceListener;

		public TLogFile(string AFileName)
		{
			// StreamWriter creates the file or overwrites an existing one.
			_TextWriterTraceListener = new TextWriterTraceListener(new StreamWriter(AFileName));

			Trace.Listeners.Add(_TextWriterTraceListener);
		}

		public void wl(string AMsg)
		{
			Trace.WriteLine(AMsg);
			// Flushing after each line puts the text on disk right away.
			_TextWriterTraceListener.Flush();
		}

		public void CloseLog()
		{
			_TextWriterTraceListener.Flush();
			Trace.Listeners.Remove(_TextWriterTraceListener);
			_TextWriterTraceListener.Close();
		}

	}//class TLogFile
}//namespace
