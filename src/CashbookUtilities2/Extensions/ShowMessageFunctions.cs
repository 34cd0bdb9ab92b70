/*
 * Shows a message in a modal OK box titled ERROR, with the exclamation icon.
 */
using System.Windows.Forms;

namespace CashbookUtilities2.Extensions
{
    public static class ShowMessageFunctions
    {
        public static void ShowError(string message)
        {
            MessageBox.Show(message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
