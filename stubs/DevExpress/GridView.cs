// Stand-in for DevExpress XtraGrid GridView: rows shown in a DataGridView, in-cell editors from repository items, footer summaries.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { CellFocus, RowFocus }
    public enum NewItemRowPosition { None, Bottom }

    /// <summary>
    /// GridView reads only ShowIndicator, ColumnAutoWidth and ShowFooter from these options. The
    /// group panel, auto filter row, new item row and even and odd row colours that the other
    /// options control in DevExpress never appear.
    /// </summary>
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public bool ShowIndicator { get; set; } = true;
    }

    /// <summary>
    /// Only MultiSelect is read by this view. The other selection options, which change
    /// focused-cell and selection appearance in DevExpress, have no effect.
    /// </summary>
    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    /// <summary>
    /// EnterMoveNextColumn is not consulted, and Enter always opens the editor of the current cell,
    /// whereas DevExpress can move to the next column.
    /// </summary>
    public class GridOptionsNavigation { public bool EnterMoveNextColumn { get; set; } }
    public class GridOptionsFilter { public bool UseNewCustomFilterDialog { get; set; } }

    /// <summary>
    /// GridView draws without reading any of these appearances, so setting them changes nothing on
    /// screen. Only colours given through RowStyle reach the cells.
    /// </summary>
    public class GridViewAppearances
    {
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class FooterCellCustomDrawEventArgs : EventArgs
    {
        public FooterCellCustomDrawEventArgs(GridColumn column, FooterCellInfoArgs info) { Column = column; Info = info; }
        public GridColumn Column { get; }
        public FooterCellInfoArgs Info { get; }
    }

    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class GridView : ColumnView
    {
        Grid dgv;
        Panel footer;
        bool syncing;

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        /// <summary>
        /// FocusRectStyle, HorzScrollVisibility and FormatConditions are only stored and never
        /// applied, unlike DevExpress, where they shape the focus frame, the horizontal scroll bar
        /// and cell styles.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        public event RowStyleEventHandler RowStyle;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;

        public void Focus() => dgv?.Focus();

        internal override Control CreateUi()
        {
            dgv = new Grid
            {
                View = this, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                EditMode = DataGridViewEditMode.EditProgrammatically, BackgroundColor = SystemColors.Window, VirtualMode = true
            };
            footer = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false };
            footer.Paint += PaintFooter;
            dgv.CurrentCellChanged += OnCurrentCellChanged;
            dgv.CellFormatting += OnCellFormatting;
            dgv.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Control.ModifierKeys == Keys.None) ShowEditorAt(null); };
            dgv.CellMouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0 && !dgv.Rows[e.RowIndex].Selected)
                    dgv.CurrentCell = dgv[e.ColumnIndex, e.RowIndex];
            };
            dgv.Scroll += (s, e) => { footer.Invalidate(); if (EditorOpen) FocusUi(); };
            dgv.ColumnWidthChanged += (s, e) => { ((GridColumn)e.Column.Tag).Width = e.Column.Width; footer.Invalidate(); };
            dgv.CellValueNeeded += (s, e) =>
            {
                var v = CellValue(e.RowIndex, ((GridColumn)dgv.Columns[e.ColumnIndex].Tag).FieldName);
                e.Value = v is DBNull && dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn ? false : v;
            };
            var panel = new Panel();
            panel.Controls.Add(dgv);
            panel.Controls.Add(footer);
            return panel;
        }

        internal override void Rebuild()
        {
            if (dgv == null || Initializing || GridControl == null) return;
            CloseEditor(false, false);
            Building = true;
            try
            {
                dgv.RowCount = 0;
                dgv.Columns.Clear();
                var props = DxUtil.Props(List);
                foreach (var c in VisibleColumns)
                {
                    bool check = c.ColumnEdit == null && props.Find(c.FieldName ?? "", true)?.PropertyType == typeof(bool);
                    var d = check ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    d.DataPropertyName = c.FieldName;
                    d.HeaderText = c.Header;
                    d.Width = c.Width;
                    d.Tag = c;
                    // Header clicks never sort, whereas a DevExpress column sorts by default when
                    // its header is clicked.
                    d.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgv.Columns.Add(d);
                }
                dgv.RowHeadersVisible = OptionsView.ShowIndicator;
                dgv.MultiSelect = OptionsSelection.MultiSelect;
                dgv.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                footer.Visible = OptionsView.ShowFooter;
                dgv.RowCount = dgv.Columns.Count > 0 ? RowCount : 0;
            }
            finally { Building = false; }
            SyncUi();
            footer.Invalidate();
        }

        internal override void SyncUi()
        {
            int h = FocusedRowHandle;
            if (dgv == null || Building || h < 0 || h >= dgv.Rows.Count || dgv.Columns.Count == 0) return;
            var col = dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(d => d.Tag == FocusedColumn) ?? dgv.CurrentCell?.OwningColumn ?? dgv.Columns[0];
            var cell = dgv.CurrentCell;
            if (cell != null && cell.RowIndex == h && cell.ColumnIndex == col.Index) return;
            syncing = true;
            try { dgv.CurrentCell = dgv[col.Index, h]; dgv.ClearSelection(); dgv.Rows[h].Selected = true; }
            catch (InvalidOperationException) { }
            finally { syncing = false; }
        }

        void OnCurrentCellChanged(object sender, EventArgs e)
        {
            var cell = dgv.CurrentCell;
            if (syncing || Building || cell == null) return;
            if (EditorOpen || !dgv.ContainsFocus && Control.MouseButtons == MouseButtons.None)
            {
                if (dgv.IsHandleCreated) dgv.BeginInvoke(new Action(SyncUi));
                return;
            }
            SetFocusedColumn((GridColumn)cell.OwningColumn.Tag);
            SetFocus(cell.RowIndex, false, false);
        }

        internal override void ShowEditorAt(char? typed)
        {
            if (dgv == null || FocusedRowHandle < 0 || FocusedRowHandle >= dgv.Rows.Count) return;
            SyncUi();
            var cell = dgv.CurrentCell;
            if (cell == null) return;
            var r = dgv.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            if (r.Width > 0 && r.Height > 0) OpenEditor(dgv, r, cell.RowIndex, (GridColumn)cell.OwningColumn.Tag, typed);
        }

        internal override void FocusUi() => dgv?.Focus();
        internal override void ListChanged(ListChangedEventArgs e)
        {
            if (dgv == null || Building || dgv.Columns.Count == 0) return;
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex < dgv.RowCount) dgv.InvalidateRow(e.NewIndex);
            else { dgv.RowCount = RowCount; dgv.Invalidate(); }
            footer.Invalidate();
        }

        internal override RepositoryItem EditorItem(int rowHandle, GridColumn column)
        {
            if (CustomRowCellEditForEditing == null) return column.ColumnEdit;
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEditForEditing(this, e);
            return e.RepositoryItem;
        }

        internal override IEnumerable<int> SelectedHandles()
        {
            if (dgv != null && OptionsSelection.MultiSelect && dgv.Rows.Count == RowCount)
            {
                var rows = dgv.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToList();
                if (rows.Count > 0) return rows;
            }
            return base.SelectedHandles();
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var d = dgv.Columns[e.ColumnIndex];
            var text = d is DataGridViewCheckBoxColumn ? null : ((GridColumn)d.Tag).DisplayText(e.Value);
            if (text != null) { e.Value = text; e.FormattingApplied = true; }
            if (RowStyle == null) return;
            var a = new AppearanceObject();
            // RowStyle is raised once for every formatted cell rather than once per row. Only the
            // fore and back colours a handler sets are applied; any other appearance setting is
            // ignored.
            RowStyle(this, new RowStyleEventArgs(e.RowIndex, a));
            if (a.Options.UseForeColor) e.CellStyle.ForeColor = a.ForeColor;
            if (a.Options.UseBackColor) e.CellStyle.BackColor = a.BackColor;
        }

        void PaintFooter(object sender, PaintEventArgs e)
        {
            var list = List;
            foreach (DataGridViewColumn d in dgv.Columns)
            {
                var c = (GridColumn)d.Tag;
                var s = c.SummaryItem;
                var r = dgv.GetColumnDisplayRectangle(d.Index, false);
                if (s.SummaryType == SummaryItemType.None || r.Width == 0) continue;
                var pd = DxUtil.Prop(list, c.FieldName);
                // Every summary type other than None and Count is computed as a sum of the
                // column's non-null values over the whole list, whereas DevExpress gives each type
                // its own aggregate.
                if (s.SummaryType == SummaryItemType.Count) s.SummaryValue = RowCount;
                else s.SummaryValue = list == null || pd == null ? 0m : list.Cast<object>().Select(pd.GetValue)
                    .Where(v => v != null && !(v is DBNull)).Sum(v => Convert.ToDecimal(v));
                var a = new FooterCellCustomDrawEventArgs(c, new FooterCellInfoArgs { DisplayText = s.Text });
                // Only the DisplayText a handler leaves in Info is drawn. A handler cannot paint
                // the cell itself or suppress the default text, as it can in DevExpress.
                CustomDrawFooterCell?.Invoke(this, a);
                TextRenderer.DrawText(e.Graphics, a.Info.DisplayText, footer.Font, new Rectangle(r.X, 0, r.Width - 2, footer.Height),
                    footer.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        sealed class Grid : DataGridView
        {
            internal GridView View;
            public Grid() => DoubleBuffered = true;

            protected override bool ProcessDialogKey(Keys keyData)
            {
                if (keyData != Keys.Enter) return base.ProcessDialogKey(keyData);
                View.ShowEditorAt(null);
                return true;
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (e.KeyCode == Keys.F2) { View.ShowEditorAt(null); e.Handled = true; }
                else base.OnKeyDown(e);
            }

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                if (!char.IsControl(e.KeyChar) && (ModifierKeys & (Keys.Control | Keys.Alt)) == 0) { View.ShowEditorAt(e.KeyChar); e.Handled = true; }
                base.OnKeyPress(e);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class FooterCellInfoArgs { public string DisplayText { get; set; } }
}
