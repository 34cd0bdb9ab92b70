using System.Diagnostics;
using System.IO;

namespace CashbookUtilities2.Tools
{
    public static class ProcessFunctions
    {
        public static void OpenFolderInExplorer(this string folder)
        {
            if (string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder)) return;
            Process.Start(folder);
        }
    }
}
