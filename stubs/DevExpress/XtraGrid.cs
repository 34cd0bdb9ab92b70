// Stand-in for DevExpress XtraGrid: the grid control, columns and the data/focus/editing logic shared by its views.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode { DisplayText }
    public enum FormatConditionEnum { GreaterOrEqual, Less }

    public class StyleFormatCondition
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ApplyToRow { get; set; }
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }
    }

    public class StyleFormatConditionCollection : DxCollection<StyleFormatCondition> { }
    public class ViewRepositoryCollection : DxCollection<BaseView> { }
    public class ControlNavigator { public string Name { get; set; } }

    public class GridControl : Control, ISupportInitialize
    {
        object dataSource;
        BaseView mainView;
        internal int Init;

        public GridControl() => Size = new Size(400, 200);

        public object DataSource { get => dataSource; set { dataSource = value; mainView?.DataSourceChanged(); } }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public bool UseEmbeddedNavigator { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (mainView == value) return;
                if (mainView != null) Controls.Remove(mainView.Ui);
                mainView = value;
                if (value == null) return;
                value.GridControl = this;
                value.Ui.Dock = DockStyle.Fill;
                Controls.Add(value.Ui);
                Menu(value.Ui);
                value.DataSourceChanged();
            }
        }

        void Menu(Control c) { c.ContextMenuStrip = ContextMenuStrip; foreach (Control k in c.Controls) Menu(k); }

        protected override void OnContextMenuStripChanged(EventArgs e) { base.OnContextMenuStripChanged(e); Menu(this); }

        public void BeginInit() => Init++;
        public void EndInit() { if (--Init == 0) mainView?.DataSourceChanged(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridColumnImageOptions { public int ImageIndex { get; set; } = -1; }

    public class GridColumnSummaryItem
    {
        public string DisplayFormat { get; set; }
        public SummaryItemType SummaryType { get; set; }
        public object SummaryValue { get; internal set; }
        internal string Text => string.IsNullOrEmpty(DisplayFormat) ? Convert.ToString(SummaryValue) : string.Format(DisplayFormat, SummaryValue);
    }

    public class GridColumn
    {
        internal ColumnView View;
        internal int Index = -1;
        string caption, fieldName;
        RepositoryItem columnEdit;

        public string Name { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value; View?.ColumnsChanged(); } }
        public string Caption { get => caption; set { caption = value; View?.ColumnsChanged(); } }
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; View?.ColumnsChanged(); } }
        public int Width { get; set; } = 75;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public ColumnFilterMode FilterMode { get; set; }
        public GridColumnImageOptions ImageOptions { get; } = new GridColumnImageOptions();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();

        public bool Visible { get => Index >= 0; set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; } }

        public int VisibleIndex
        {
            get => Index;
            set { if (View == null || View.Initializing) Index = value; else View.MoveColumn(this, value); }
        }

        internal string Header => caption ?? fieldName;

        internal string DisplayText(object value)
        {
            if (columnEdit is RepositoryItemLookUpEditBase lookup) return lookup.GetDisplayText(value);
            if (!(value is IFormattable f)) return null;
            var fs = DisplayFormat.FormatString;
            if (DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(fs)) return fs.Contains("{") ? string.Format(fs, value) : f.ToString(fs, null);
            return value is DateTime d ? d.ToShortDateString() : null;
        }
    }

    public class GridColumnCollection : DxCollection<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; Changed += view.ColumnsChanged; }
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
        protected override void InsertItem(int index, GridColumn item) { item.View = view; base.InsertItem(index, item); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Auto, Always }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prev, int focused) { PrevFocusedRowHandle = prev; FocusedRowHandle = focused; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class ViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        int init;
        Control ui;
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public event LayoutAllowEventHandler BeforeLoadLayout;

        internal bool Initializing => init > 0 || GridControl != null && GridControl.Init > 0;
        internal Control Ui => ui ?? (ui = CreateUi());
        internal abstract Control CreateUi();
        internal abstract void DataSourceChanged();
        internal void OnBeforeLoadLayout(LayoutAllowEventArgs e) => BeforeLoadLayout?.Invoke(this, e);

        public abstract void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options);
        public abstract void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options);

        public void BeginInit() => init++;
        public void EndInit() { if (--init == 0) DataSourceChanged(); }
    }

    public abstract class ColumnView : BaseView
    {
        static readonly RepositoryItemTextEdit defaultEdit = new RepositoryItemTextEdit();
        IBindingList hooked;
        int focused = -1;
        GridColumn focusedColumn;
        BaseEdit editor;
        int editHandle;
        GridColumn editColumn;
        object editOld;
        internal bool Building;

        protected ColumnView() => Columns = new GridColumnCollection(this);

        public GridColumnCollection Columns { get; }
        public OptionsLayoutBase OptionsLayout { get; } = new OptionsLayoutBase();
        public ViewOptionsBehavior OptionsBehavior { get; } = new ViewOptionsBehavior();
        public bool ActiveFilterEnabled { get; set; } = true;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;

        public object DataSource => GridControl?.DataSource is DataTable t ? t.DefaultView : GridControl?.DataSource;
        internal IList List => DxUtil.List(GridControl?.DataSource);
        /// <summary>
        /// This counts every item in the bound list. DevExpress counts only the rows left after the
        /// view's filter, and this stub never uses ActiveFilterEnabled for that.
        /// </summary>
        public int RowCount => List?.Count ?? 0;
        public int FocusedRowHandle { get => focused; set => SetFocus(value, true, false); }
        public GridColumn FocusedColumn { get => focusedColumn; set { focusedColumn = value; SyncUi(); } }
        internal IEnumerable<GridColumn> VisibleColumns => Columns.Where(c => c.Index >= 0).OrderBy(c => c.Index);

        public object GetRow(int rowHandle)
        {
            var list = List;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
        /// <summary>
        /// The visible index comes back unchanged as the row handle. DevExpress maps a visible
        /// index to a row handle through the view's sorting, grouping and filtering.
        /// </summary>
        public int GetRowHandle(int visibleIndex) => visibleIndex;
        public object GetFocusedRow() => GetRow(focused);
        public object GetFocusedRowCellValue(string fieldName) => CellValue(focused, fieldName);
        public object GetFocusedRowCellValue(GridColumn column) => CellValue(focused, column?.FieldName);
        public void SetFocusedRowCellValue(string fieldName, object value) => SetCellValue(focused, fieldName, value);
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetCellValue(focused, column.FieldName, value);
        public int[] GetSelectedRows() => SelectedHandles().ToArray();
        public int SelectedRowsCount => GetSelectedRows().Length;
        internal virtual IEnumerable<int> SelectedHandles() => focused >= 0 ? new[] { focused } : new int[0];

        internal object CellValue(int rowHandle, string fieldName)
        {
            var row = GetRow(rowHandle);
            return row == null ? null : DxUtil.Prop(List, fieldName)?.GetValue(row);
        }

        internal void SetCellValue(int rowHandle, string fieldName, object value)
        {
            var row = GetRow(rowHandle);
            var pd = DxUtil.Prop(List, fieldName);
            if (row == null || pd == null) return;
            if (value is string s && s.Length == 0 && pd.PropertyType != typeof(string)) value = null;
            if (row is DataRowView view) view.Row[fieldName] = value ?? DBNull.Value; else pd.SetValue(row, value);
            if (editor != null && editHandle == rowHandle && editColumn.FieldName == fieldName) editor.Load(value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, Columns[fieldName], value));
        }

        public void DeleteRow(int rowHandle)
        {
            CloseEditor(false, false);
            if (GetRow(rowHandle) != null) List.RemoveAt(rowHandle);
        }

        public void DeleteSelectedRows()
        {
            CloseEditor(false, false);
            foreach (var h in GetSelectedRows().OrderByDescending(h => h)) List.RemoveAt(h);
        }

        /// <summary>
        /// The new row goes straight into the table or list and gets focus under its ordinary
        /// index. DevExpress instead focuses a pending new-item row with its own negative handle
        /// until UpdateCurrentRow commits it.
        /// </summary>
        public void AddNewRow()
        {
            CloseEditor(true, false);
            var list = List;
            var view = list as DataView ?? (list as BindingSource)?.List as DataView;
            if (view == null) { SetFocus(list.IndexOf(((IBindingList)list).AddNew()), true, false); return; }
            var row = view.Table.NewRow();
            view.Table.Rows.Add(row);
            SetFocus(list.Cast<DataRowView>().ToList().FindIndex(v => v.Row == row), true, false);
        }

        public void UpdateCurrentRow()
        {
            CloseEditor(true, false);
            (GetFocusedRow() as IEditableObject)?.EndEdit();
        }

        public void RefreshData() => ListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        public void ShowEditor() => ShowEditorAt(null);

        internal abstract void Rebuild();
        internal abstract void SyncUi();
        internal abstract void ShowEditorAt(char? typed);
        internal abstract void FocusUi();
        internal virtual void ListChanged(ListChangedEventArgs e) { }
        internal virtual RepositoryItem EditorItem(int rowHandle, GridColumn column) => column.ColumnEdit;

        internal override void DataSourceChanged()
        {
            if (Initializing) return;
            var list = List as IBindingList;
            if (list != hooked)
            {
                if (hooked != null) hooked.ListChanged -= OnListChanged;
                hooked = list;
                if (list != null) list.ListChanged += OnListChanged;
            }
            if (Columns.Count == 0) Populate();
            Renumber();
            Rebuild();
            ClampFocus(true);
        }

        void Populate()
        {
            Building = true;
            foreach (PropertyDescriptor pd in DxUtil.Props(List))
                Columns.Add(new GridColumn { Name = "col" + pd.Name, FieldName = pd.Name, Index = Columns.Count });
            Building = false;
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (editor != null && e.ListChangedType != ListChangedType.ItemChanged) CloseEditor(false, false);
            ListChanged(e);
            ClampFocus(e.ListChangedType == ListChangedType.Reset);
        }

        void ClampFocus(bool force)
        {
            int n = RowCount, h = n == 0 ? -1 : Math.Max(0, Math.Min(focused, n - 1));
            if (h != focused || force && h >= 0) SetFocus(h, true, true);
        }

        internal void SetFocus(int rowHandle, bool syncUi, bool force)
        {
            if (rowHandle == focused && !force) return;
            CloseEditor(true, false);
            int prev = focused;
            focused = rowHandle;
            if (syncUi) SyncUi();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, rowHandle));
        }

        internal void SetFocusedColumn(GridColumn column) => focusedColumn = column;

        internal void ColumnsChanged()
        {
            if (!Building && !Initializing && GridControl != null) Rebuild();
        }

        internal void MoveColumn(GridColumn column, int index)
        {
            var visible = VisibleColumns.Where(c => c != column).ToList();
            if (index >= 0) visible.Insert(Math.Min(index, visible.Count), column); else column.Index = -1;
            for (int i = 0; i < visible.Count; i++) visible[i].Index = i;
            ColumnsChanged();
        }

        void Renumber()
        {
            int i = 0;
            foreach (var c in VisibleColumns.ToList()) c.Index = i++;
        }

        internal bool CanEdit(GridColumn column) => OptionsBehavior.Editable && column.OptionsColumn.AllowEdit;

        internal void OpenEditor(Control host, Rectangle bounds, int rowHandle, GridColumn column, char? typed)
        {
            if (editor != null || GetRow(rowHandle) == null || column == null) return;
            var item = EditorItem(rowHandle, column);
            if (item is RepositoryItemHyperLinkEdit link) { link.RaiseClick(host); return; }
            if (!CanEdit(column)) return;
            var value = CellValue(rowHandle, column.FieldName);
            if (item == null && DxUtil.Prop(List, column.FieldName)?.PropertyType == typeof(bool))
            {
                if (!column.OptionsColumn.ReadOnly) SetCellValue(rowHandle, column.FieldName, !(value is bool b && b));
                return;
            }
            var ed = (item ?? defaultEdit).CreateEditor();
            if (ed == null) return;
            ed.ForceReadOnly = column.OptionsColumn.ReadOnly;
            ed.InGrid = true;
            ed.Attach(item ?? defaultEdit);
            ed.Load(value);
            editor = ed; editHandle = rowHandle; editColumn = column; editOld = value;
            ed.Bounds = bounds;
            ed.Validated += (s, e) => { if (editor == ed) CloseEditor(true, false); };
            ed.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) { CloseEditor(false, true); e.Handled = true; }
                else if (e.KeyCode == Keys.Enter) { FocusUi(); e.Handled = true; }
            };
            host.Controls.Add(ed);
            ed.BringToFront();
            ed.Focus();
            if (typed.HasValue) ed.Type(typed.Value);
        }

        internal void CloseEditor(bool post, bool refocus)
        {
            var ed = editor;
            if (ed == null) return;
            editor = null;
            ed.SkipValidation = true;
            if (post && !DxUtil.Same(ed.EditValue, editOld))
                try { SetCellValue(editHandle, editColumn.FieldName, ed.EditValue); }
                catch (Exception ex) { MessageBox.Show(ex.Message, "Invalid value"); }
            if (refocus) FocusUi();
            var host = ed.Parent;
            if (host != null && host.IsHandleCreated) host.BeginInvoke(new Action(() => { host.Controls.Remove(ed); ed.Dispose(); }));
            else { host?.Controls.Remove(ed); ed.Dispose(); }
        }

        internal bool EditorOpen => editor != null;

        /// <summary>
        /// Only each column's name, visible index and width are written here, and the options
        /// argument is ignored. DevExpress saves a much fuller layout and uses those options to
        /// choose what is stored.
        /// </summary>
        public override void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options) =>
            new XElement("Layout", new XAttribute("Version", OptionsLayout.LayoutVersion ?? ""),
                Columns.Select(c => new XElement("Column", new XAttribute("Name", c.Name ?? c.FieldName),
                    new XAttribute("VisibleIndex", c.Index), new XAttribute("Width", c.Width)))).Save(xmlFile);

        /// <summary>
        /// The options argument is ignored, and only visible index and width are applied, to
        /// columns matched by Name, or by FieldName when Name is null.
        /// </summary>
        public override void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options)
        {
            var x = XElement.Load(xmlFile);
            var e = new LayoutAllowEventArgs((string)x.Attribute("Version") ?? "");
            // BeforeLoadLayout is raised on every restore in this stub. DevExpress raises it only
            // when the saved layout version differs from OptionsLayout.LayoutVersion.
            OnBeforeLoadLayout(e);
            if (!e.Allow) return;
            foreach (var c in x.Elements("Column"))
            {
                var column = Columns.FirstOrDefault(k => (k.Name ?? k.FieldName) == (string)c.Attribute("Name"));
                if (column == null) continue;
                column.Index = (int)c.Attribute("VisibleIndex");
                column.Width = (int)c.Attribute("Width");
            }
            Renumber();
            ColumnsChanged();
        }
    }
}
