using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CashbookUtilities2.Tools;
using Microsoft.Win32;

namespace CashbookUtilities2.Tests
{
    /// <summary>Answers the modal forms (message boxes, dialogs) that an action opens, as a user would.</summary>
    internal static class ModalForms
    {
        /// <summary>Text of a form: a message box's message, else its caption.</summary>
        public static string TextOf(Form form) =>
            form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? form.Text;

        /// <summary>The form's control of that name, wherever it sits in the form.</summary>
        public static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>The default answer: Yes to a message box, else OK.</summary>
        public static void Default(Form form) => form.DialogResult = form.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK;

        /// <summary>Runs the action; each modal form it opens goes to answer (default: OK/Yes). Returns the texts seen.</summary>
        public static List<string> Answer(Action action, Action<Form> answer = null)
        {
            var seen = new List<Form>();
            // A Windows Forms timer ticks on the UI thread's message loop. That loop keeps running
            // inside a modal form, so forms opened by the action are answered while it blocks.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The newest unanswered visible modal form is taken. The seen list keeps a form
                // that is still closing from being answered twice on a later tick.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                if (form == null) return;
                seen.Add(form);
                (answer ?? Default)(form);
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopped in finally, so a throwing action leaves no timer answering the next
                // test's forms.
                timer.Stop();
                timer.Dispose();
            }
            return seen.Select(TextOf).ToList();
        }
    }

    /// <summary>The main window started on a database of the test's, on the program's own registry key.</summary>
    internal sealed class MainWindow : IDisposable
    {
        /// <summary>
        /// This is the program's own key under HKCU, so the values it touches are saved here and
        /// restored on Dispose.
        /// </summary>
        private const string ProgramKey = @"Software\Evreza\Cashbook Utility 2";
        /// <summary>
        /// Kept so Dispose can put back the key the window may have changed.
        /// </summary>
        private readonly RegistryKey _testKey = RegistryHelperFunctions.RegistryKey;
        private static readonly string[] KeptValues = { "CustomDatabaseLocation", "Database ID" };
        private readonly object[] _previousValues;

        public FrmMain Form { get; }
        public List<string> StartMessages { get; }

        public MainWindow(string databaseFileName)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProgramKey))
            {
                // A value that was absent reads as null and is deleted on Dispose rather than
                // written back.
                _previousValues = KeptValues.Select(name => key.GetValue(name)).ToArray();
                key.SetValue("CustomDatabaseLocation", databaseFileName);
            }
            Form = new FrmMain();
            // Start-up message boxes are answered and their texts kept for the tests.
            StartMessages = ModalForms.Answer(() => { Form.Show(); Application.DoEvents(); });
        }

        public T Field<T>(string name) => (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        public ToolStripItem MenuItem(string name) => Field<ToolStripItem>(name);

        /// <summary>Clicks a menu item; returns the texts of the message boxes and dialogs it opened.</summary>
        public List<string> Click(string menuItemName, Action<Form> answer = null) => ModalForms.Answer(() => MenuItem(menuItemName).PerformClick(), answer);

        public void Dispose()
        {
            // Closing may ask questions of its own. They get the default answer.
            ModalForms.Answer(Form.Close);
            Form.Dispose();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProgramKey))
                for (int i = 0; i < KeptValues.Length; i++)
                    if (_previousValues[i] == null) key.DeleteValue(KeptValues[i], false);
                    else key.SetValue(KeptValues[i], _previousValues[i]);
            RegistryHelperFunctions.RegistryKey = _testKey;
        }
    }
}
