using System;
using System.Diagnostics;
using System.IO;

namespace CashbookUtilities2.Tools
{
    public static class ProcessFunctions
    {
        public static void OpenFolderInExplorer(this string folder)
        {
            // A blank or missing folder is ignored silently.
            if (string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder)) return;
            folder.OpenWithShell();
        }

        // Mono cannot hand a document or folder to the desktop: on Unix the desktop's opener does it.
        public static void OpenWithShell(this string path)
        {
            // The path is quoted so a path with spaces reaches xdg-open as one argument.
            if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", $"\"{path}\"");
            else Process.Start(path);
        }
    }
}
