using System;
using System.Windows.Forms;

namespace CashbookUtilities2
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new FrmMain());
        }
    }
}
