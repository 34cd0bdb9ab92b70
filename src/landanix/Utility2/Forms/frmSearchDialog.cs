/*
 * Builds a modal lookup dialog in code: a grid over a DataView of the query's table, a filter box
 * above it, and OK and Cancel buttons below. Grid columns are created when the form loads, so
 * Columns and LayoutFileName must be set before it is shown. Each edit in the filter box rebuilds
 * the row filter. Closing with OK keeps the focused row for the result properties. The layout is
 * restored and saved only for a rooted LayoutFileName.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using landanix.Database;

namespace landanix.Utility2.Forms
{
    /// <summary>
    /// Lookup dialog: the rows of a query in a grid with a filter box; OK returns the key field of the chosen row.
    /// Columns[i] gives the caption, visibility and key flag of the query's i-th column.
    /// </summary>
    public class frmSearchDialog : XtraForm
    {
        /// <summary>
        /// ColumnName is used only as the caption. IsVisible defaults to false, so an entry must
        /// set it for its column to show.
        /// </summary>
        public struct ColumnInfo
        {
            public string ColumnName;
            public bool IsKeyField;
            public bool IsVisible;
        }

        private readonly DataTable _table;
        private readonly TextEdit edtFilter = new TextEdit { Dock = DockStyle.Top };
        private readonly GridControl grdResult = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView gvResult = new GridView { Name = "gvSearchDialog" };
        /// <summary>
        /// Set only when the form closes; null after Cancel.
        /// </summary>
        private DataRow _resultRow;

        public string LayoutFileName { get; set; } = "";
        public ColumnInfo[] Columns { get; set; } = new ColumnInfo[0];

        public frmSearchDialog(string ATitle, TDBQueryBaseClass AQuery, string ASQL)
        {
            _table = AQuery.Query;
            Text = ATitle;
            Width = 560;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;

            var btnOK = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(4) };
            pnlButtons.Controls.Add(btnOK);
            pnlButtons.Controls.Add(btnCancel);
            // WinForms docks the last added control first, so the panel takes the bottom and the
            // filter the top. The grid, added first, fills what is left.
            Controls.Add(grdResult);
            Controls.Add(edtFilter);
            Controls.Add(pnlButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            gvResult.OptionsBehavior.Editable = false;
            gvResult.OptionsView.ShowGroupPanel = false;
            grdResult.MainView = gvResult;
            edtFilter.EditValueChanged += (s, e) => ApplyFilter(edtFilter.Text);
            Load += frmSearchDialog_Load;
            FormClosing += frmSearchDialog_FormClosing;
        }

        private void frmSearchDialog_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < _table.Columns.Count; i++)
            {
                // Columns is matched by position. With three table columns and two entries, the
                // third column takes its own name as caption and is visible.
                ColumnInfo info = i < Columns.Length ? Columns[i] : new ColumnInfo { ColumnName = _table.Columns[i].ColumnName, IsVisible = true };
                gvResult.Columns.Add(new GridColumn { FieldName = _table.Columns[i].ColumnName, Caption = info.ColumnName, Visible = info.IsVisible });
            }
            grdResult.DataSource = new DataView(_table);
            // A relative or missing file name skips the restore.
            if (Path.IsPathRooted(LayoutFileName) && File.Exists(LayoutFileName))
                gvResult.RestoreLayoutFromXml(LayoutFileName, OptionsLayoutBase.FullLayout);
            ActiveControl = edtFilter;
        }

        private void frmSearchDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            _resultRow = DialogResult == DialogResult.OK ? gvResult.GetDataRow(gvResult.FocusedRowHandle) : null;
            // The layout is saved after Cancel as well.
            if (Path.IsPathRooted(LayoutFileName))
                gvResult.SaveLayoutToXml(LayoutFileName, OptionsLayoutBase.FullLayout);
        }

        /// <summary>
        /// Keeps the rows that contain the text in any column.
        /// </summary>
        private void ApplyFilter(string AText)
        {
            // Quotes are doubled, and [, % and * are bracketed, so the text matches literally in a
            // LIKE; for example, 50% becomes 50[%]. With columns Code and Name and the text ab,
            // the filter is Convert([Code], 'System.String') like '%ab%' or the same test on Name.
            // Empty text clears the filter.
            string text = AText.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            ((DataView)grdResult.DataSource).RowFilter = text.Length == 0 ? "" : string.Join(" or ",
                _table.Columns.Cast<DataColumn>().Select(c => $"Convert([{c.ColumnName}], 'System.String') like '%{text}%'"));
        }

        public string ResultAsString => _resultRow == null ? "" : Convert.ToString(_resultRow[KeyColumnIndex()]).Trim();

        /// <summary>
        /// Convert.ToInt32 throws if the key value is DBNull or not numeric.
        /// </summary>
        public int ResultAsInteger => _resultRow == null ? 0 : Convert.ToInt32(_resultRow[KeyColumnIndex()]);

        public string GetResultRowValue(string AFieldName) => _resultRow == null ? "" : Convert.ToString(_resultRow[AFieldName]).Trim();

        /// <summary>
        /// With no key entry FindIndex returns -1, which Math.Max turns into 0, the first column.
        /// </summary>
        private int KeyColumnIndex() => Math.Max(0, Array.FindIndex(Columns, c => c.IsKeyField));
    }
}
