// Stand-in for DevExpress XtraEditors.Repository: editor settings and events shared by stand-alone and in-grid editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : DxCollection<RepositoryItem> { }

    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get => readOnly; set { readOnly = value; Notify(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public event EventHandler EditValueChanged;
        public event CancelEventHandler Validating;
        internal event Action Changed;
        internal void Notify() => Changed?.Invoke();
        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
        internal void RaiseValidating(object sender, CancelEventArgs e) => Validating?.Invoke(sender, e);
        internal virtual BaseEdit CreateEditor() => null;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MaskProperties { public string EditMask { get; set; } }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength; char passwordChar; CharacterCasing casing;
        public int MaxLength { get => maxLength; set { maxLength = value; Notify(); } }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; Notify(); } }
        public CharacterCasing CharacterCasing { get => casing; set { casing = value; Notify(); } }
        public string NullText { get; set; } = "";
        public MaskProperties Mask { get; } = new MaskProperties();
        internal override BaseEdit CreateEditor() => new TextEdit();
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
        public event EventHandler Click;
        internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles style;
        public RepositoryItemButtonEdit() => Buttons.Changed += Notify;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => style; set { style = value; Notify(); } }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
        internal override BaseEdit CreateEditor() => new ButtonEdit();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public bool IsFloatValue { get; set; } = true;
        internal override BaseEdit CreateEditor() => new SpinEdit();
    }

    /// <summary>
    /// No CreateEditor override exists here, so this item gets a ButtonEdit, whereas DevExpress
    /// creates a TimeEdit.
    /// </summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        internal override BaseEdit CreateEditor() => new DateEdit();
    }

    /// <summary>
    /// CreateEditor is inherited, so this item gets a ButtonEdit rather than the ComboBoxEdit
    /// DevExpress creates.
    /// </summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemCheckEdit : RepositoryItem { }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        int columns;
        public RepositoryItemRadioGroup() => Items.Changed += Notify;
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get => columns; set { columns = value; Notify(); } }
        internal override BaseEdit CreateEditor() => new RadioGroup();
    }

    public abstract class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        object dataSource; string displayMember, valueMember;
        public object DataSource { get => dataSource; set { dataSource = value; Notify(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value; Notify(); } }
        public string ValueMember { get => valueMember; set { valueMember = value; Notify(); } }
        public int PopupWidth { get; set; }
        public event CancelEventHandler QueryPopUp;
        public event CloseUpEventHandler CloseUp;
        internal void RaiseQueryPopUp(object sender, CancelEventArgs e) => QueryPopUp?.Invoke(sender, e);
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) => CloseUp?.Invoke(sender, e);

        internal IList List => DxUtil.List(DataSource);
        internal object Field(object item, string name) => name == null ? item : DxUtil.Prop(List, name)?.GetValue(item);
        internal object ValueOf(object item) => Field(item, ValueMember);

        internal int IndexOf(object value)
        {
            var list = List;
            if (list == null || value == null || value is DBNull) return -1;
            var pd = DxUtil.Prop(list, ValueMember);
            for (int i = 0; i < list.Count; i++)
                if (DxUtil.Same(pd == null ? list[i] : pd.GetValue(list[i]), value)) return i;
            return -1;
        }

        internal string GetDisplayText(object value)
        {
            int i = IndexOf(value);
            if (i < 0) return value == null || value is DBNull ? NullText : "";
            return Convert.ToString(Field(List[i], string.IsNullOrEmpty(DisplayMember) ? ValueMember : DisplayMember));
        }

        internal abstract IEnumerable<(string field, string caption, int width)> PopupColumns();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        internal override BaseEdit CreateEditor() => new LookUpEdit();

        internal override IEnumerable<(string field, string caption, int width)> PopupColumns()
        {
            var cols = Columns.Where(c => c.Visible).Select(c => (c.FieldName, c.Caption ?? c.FieldName, c.Width)).ToList();
            return cols.Count > 0 ? cols : new[] { (DisplayMember, DisplayMember, 150) }.ToList();
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public GridView View { get; set; } = new GridView();
        public GridView PopupView { get => View; set => View = value; }
        public BestFitMode BestFitMode { get; set; }
        public bool ImmediatePopup { get; set; }
        public PopupFilterMode PopupFilterMode { get; set; }
        internal override BaseEdit CreateEditor() => new GridLookUpEdit();

        /// <summary>
        /// Every property of the data source becomes a popup column 100 wide, with the view's
        /// column supplying only the caption. In DevExpress, a view that defines its own columns
        /// shows just those, at their own widths.
        /// </summary>
        internal override IEnumerable<(string field, string caption, int width)> PopupColumns() =>
            DxUtil.Props(List).Cast<PropertyDescriptor>().Select(p => (p.Name, View?.Columns[p.Name]?.Caption ?? p.Name, 100));
    }
}
