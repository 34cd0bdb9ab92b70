/*
 * Records the assembly's major.minor.patch version in BellaZo.VersionFunctions, then runs FrmMain
 * on a single-threaded apartment thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace CashbookUtilities2
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            BellaZo.VersionFunctions.ApplicationVersion = RadiusCSharp.Core.AssemblyTools.AssemblyVersionFunctions.MajorMinorPatch();
            Application.Run(new FrmMain());
        }
    }
}
