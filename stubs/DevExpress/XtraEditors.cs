// Stand-in for DevExpress XtraEditors: forms, labels, buttons, panels and value editors built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { MiddleCenter }
    public enum LabelAutoSizeMode { Default, None, Vertical }
    public enum PopupFilterMode { Contains, StartsWith }

    public class XtraForm : Form
    {
        /// <summary>
        /// Only held here: setting a skin or style changes nothing on screen, unlike a DevExpress
        /// XtraForm, which paints itself with its LookAndFeel.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode mode;
        public LabelControl() => AutoSize = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Vertical just turns AutoSize off here and leaves a fixed size, whereas in DevExpress it
        /// wraps the text and grows the label's height to fit.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get => mode; set { mode = value; AutoSize = value == LabelAutoSizeMode.Default; } }
    }

    public class SimpleButton : Button
    {
        public string ToolTipTitle { get; set; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public new BorderStyles BorderStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        bool horizontal = true;
        public SplitContainerControl() => Orientation = Orientation.Vertical;
        public bool Horizontal { get => horizontal; set { horizontal = value; Orientation = value ? Orientation.Vertical : Orientation.Horizontal; } }
        public int SplitterPosition
        {
            get => SplitterDistance;
            set { try { SplitterDistance = value; } catch (ArgumentException) { } }
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class BaseEdit : Control
    {
        RepositoryItem properties;
        object editValue;
        internal bool Loading, SkipValidation, ForceReadOnly, InGrid;

        public BaseEdit() => Size = new Size(100, 20);

        internal virtual RepositoryItem CreateProperties() => new RepositoryItemTextEdit();

        public RepositoryItem Properties
        {
            get
            {
                if (properties == null) { properties = CreateProperties(); properties.Changed += PropertiesChanged; }
                return properties;
            }
        }

        internal void Attach(RepositoryItem item)
        {
            if (properties != null) properties.Changed -= PropertiesChanged;
            properties = item;
            item.Changed += PropertiesChanged;
            PropertiesChanged();
        }

        internal virtual void PropertiesChanged() { }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public object EditValue { get => editValue; set => SetValue(value, false); }

        internal void SetValue(object value, bool fromText)
        {
            value = ConvertValue(value);
            if (Equals(value, editValue)) { if (!fromText) UpdateText(); return; }
            if (!Loading)
            {
                var c = new ChangingEventArgs(editValue, value);
                EditValueChanging?.Invoke(this, c);
                if (c.Cancel) { UpdateText(); return; }
            }
            editValue = value;
            if (!fromText) UpdateText();
            if (Loading) return;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
            OnValueChanged();
        }

        internal void Load(object value) { Loading = true; SetValue(value, false); Loading = false; }
        internal virtual object ConvertValue(object value) => value;
        internal virtual void UpdateText() { }
        internal virtual void OnValueChanged() { }
        internal virtual void Type(char c) { }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (SkipValidation) return;
            base.OnValidating(e);
            if (!e.Cancel) Properties.RaiseValidating(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && properties != null) properties.Changed -= PropertiesChanged;
            base.Dispose(disposing);
        }
    }

    public class TextEdit : BaseEdit
    {
        internal readonly TextBox Box = new EditBox { AutoSize = false, Dock = DockStyle.Fill };
        bool syncing;

        public TextEdit()
        {
            Controls.Add(Box);
            Box.TextChanged += (s, e) => { if (!syncing) OnBoxText(); };
            Box.KeyDown += (s, e) => OnKeyDown(e);
            Box.KeyPress += (s, e) => OnKeyPress(e);
            Box.Validating += (s, e) => base.OnValidating(e);
            PropertiesChanged();
        }

        internal override RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        public override string Text { get => Box.Text; set => Box.Text = value; }
        public int SelectionStart => Box.SelectionStart;
        public int SelectionLength => Box.SelectionLength;

        internal virtual bool TextLocked => false;

        internal override void PropertiesChanged()
        {
            var p = Properties;
            // A MaxLength of 0 caps input at 32767 characters here, the TextBox default, while in
            // DevExpress 0 means no limit.
            Box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            Box.PasswordChar = p.PasswordChar;
            Box.CharacterCasing = p.CharacterCasing;
            Box.ReadOnly = p.ReadOnly || ForceReadOnly || TextLocked;
            UpdateText();
        }

        internal virtual void OnBoxText() => SetValue(Box.Text, true);
        internal virtual string FormatValue(object value) => Convert.ToString(value);

        internal override void UpdateText() => ShowText(FormatValue(EditValue));

        internal void ShowText(string s)
        {
            if (Box.Text == s) return;
            syncing = true;
            Box.Text = s;
            syncing = false;
        }

        internal override void Type(char c)
        {
            if (Box.ReadOnly) return;
            Box.Text = c.ToString();
            Box.SelectionStart = 1;
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Box.Focus(); }

        // Raised by Box (above): Mono keeps the focus and drops the click only when the focused control's own Validating cancels.
        protected override void OnValidating(CancelEventArgs e) { }

        sealed class EditBox : TextBox
        {
            protected override bool IsInputKey(Keys keyData) =>
                (Parent as BaseEdit)?.InGrid == true && (keyData == Keys.Enter || keyData == Keys.Escape) || base.IsInputKey(keyData);
        }
    }

    public class ButtonEdit : TextEdit
    {
        readonly Panel buttons = new Panel { Dock = DockStyle.Right, Width = 0 };

        public ButtonEdit()
        {
            Controls.Add(buttons);
            BuildButtons();
        }

        internal override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick;

        internal override bool TextLocked => Properties.TextEditStyle == TextEditStyles.DisableTextEditor;

        internal override void PropertiesChanged()
        {
            base.PropertiesChanged();
            BuildButtons();
        }

        internal virtual ButtonPredefines DefaultKind => ButtonPredefines.Ellipsis;

        internal virtual IEnumerable<EditorButton> ShownButtons()
        {
            var list = Properties.Buttons.Where(b => b.Visible).ToList();
            return list.Count > 0 ? list : new List<EditorButton> { new EditorButton(DefaultKind) };
        }

        void BuildButtons()
        {
            buttons.Controls.Clear();
            foreach (var b in ShownButtons())
            {
                var eb = b;
                var btn = new EditButton { Text = b.Arrow != 0 ? "" : b.Caption.Length > 0 ? b.Caption : b.Kind == ButtonPredefines.Plus ? "+" : "…", Arrow = b.Arrow, Dock = DockStyle.Right, Width = 20, Enabled = b.Enabled };
                btn.Click += (s, e) => OnButton(eb);
                buttons.Controls.Add(btn);
            }
            buttons.Width = buttons.Controls.Count * 20;
        }

        internal virtual void OnButton(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            var b = ShownButtons().FirstOrDefault(x => x.Shortcut != null && x.Shortcut.Key == e.KeyData);
            if (b != null) { OnButton(b); e.Handled = true; return; }
            base.OnKeyDown(e);
        }

        sealed class EditButton : Button
        {
            internal int Arrow;
            public EditButton() { SetStyle(ControlStyles.Selectable, false); TabStop = false; }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (Arrow == 0) return;
                int x = Width / 2, y = Height / 2;
                var brush = Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText;
                e.Graphics.FillPolygon(brush, new[] { new Point(x - 4, y - 2 * Arrow), new Point(x + 4, y - 2 * Arrow), new Point(x, y + 2 * Arrow) });
            }
        }
    }

    public class SpinEdit : ButtonEdit
    {
        static readonly EditorButton up = new EditorButton { Arrow = -1 }, down = new EditorButton { Arrow = 1 };

        public SpinEdit() => Load(0m);

        internal override RepositoryItem CreateProperties() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        public decimal Value { get => EditValue is decimal d ? d : 0m; set => EditValue = value; }

        internal override IEnumerable<EditorButton> ShownButtons() => new[] { down, up };

        /// <summary>
        /// Each press steps by a fixed 1 here; a DevExpress SpinEdit steps by Properties.Increment.
        /// </summary>
        internal override void OnButton(EditorButton button) => Value += button == up ? 1 : -1;

        internal override object ConvertValue(object value)
        {
            decimal d;
            try { d = value == null || value is DBNull ? 0m : Convert.ToDecimal(value); }
            catch (Exception) { return EditValue; }
            var p = Properties;
            if (p.MinValue != 0 || p.MaxValue != 0) d = Math.Max(p.MinValue, Math.Min(p.MaxValue, d));
            return p.IsFloatValue ? d : Math.Round(d);
        }

        internal override void OnBoxText()
        {
            if (decimal.TryParse(Box.Text, out var d)) SetValue(d, true);
        }

        internal override string FormatValue(object value) => Properties.IsFloatValue ? Convert.ToString(value) : Value.ToString("0");

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) { OnButton(e.KeyCode == Keys.Up ? up : down); e.Handled = true; }
            else base.OnKeyDown(e);
        }

        protected override void OnValidated(EventArgs e) { UpdateText(); base.OnValidated(e); }
    }

    public class DateEdit : ButtonEdit
    {
        internal override RepositoryItem CreateProperties() => new RepositoryItemDateEdit();
        internal override ButtonPredefines DefaultKind => ButtonPredefines.Combo;
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        public DateTime DateTime { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }

        internal override object ConvertValue(object value) => value is DateTime || value == null ? value : Parse(Convert.ToString(value));

        object Parse(string s)
        {
            var f = Properties.EditFormat.FormatString;
            if (!string.IsNullOrEmpty(f) && DateTime.TryParseExact(s, f, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d)) return d;
            return DateTime.TryParse(s, out d) ? d : (object)null;
        }

        internal override void OnBoxText()
        {
            var v = Parse(Box.Text);
            if (v != null || Box.Text.Length == 0) SetValue(v, true);
        }

        internal override string FormatValue(object value)
        {
            var f = Properties.DisplayFormat.FormatString;
            return value is DateTime d ? d.ToString(string.IsNullOrEmpty(f) ? "d" : f) : "";
        }

        internal override void OnButton(EditorButton button)
        {
            var cal = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime d) cal.SetDate(d);
            DxPopup popup = null;
            cal.DateSelected += (s, e) => popup.Finish(true);
            popup = DxPopup.Open(this, cal, cal.Size, ok => { if (ok) EditValue = cal.SelectionStart; });
        }

        protected override void OnValidated(EventArgs e) { UpdateText(); base.OnValidated(e); }
    }

    public abstract class LookUpEditBase : ButtonEdit
    {
        DxPopup popup;

        protected LookUpEditBase()
        {
            Box.BackColor = SystemColors.Window;
            Box.Click += (s, e) => ShowPopup();
        }

        internal RepositoryItemLookUpEditBase Lookup => (RepositoryItemLookUpEditBase)base.Properties;
        internal override ButtonPredefines DefaultKind => ButtonPredefines.Combo;
        /// <summary>
        /// Typing in the box is always blocked here, whatever TextEditStyle says, while a
        /// DevExpress lookup with the standard text style lets the user type to search the list.
        /// </summary>
        internal override bool TextLocked => true;
        internal override void OnBoxText() { }
        internal override string FormatValue(object value) => Lookup.GetDisplayText(value);

        public object GetSelectedDataRow()
        {
            int i = Lookup.IndexOf(EditValue);
            return i < 0 ? null : Lookup.List[i];
        }

        internal override void OnButton(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo) ShowPopup(); else base.OnButton(button);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.Alt && e.KeyCode == Keys.Down) { ShowPopup(); e.Handled = true; }
            else base.OnKeyDown(e);
        }

        void ShowPopup()
        {
            var lk = Lookup;
            var list = lk.List;
            if (popup != null || lk.ReadOnly || ForceReadOnly || !Enabled || list == null) return;
            var q = new CancelEventArgs();
            lk.RaiseQueryPopUp(this, q);
            if (q.Cancel) return;
            var cols = lk.PopupColumns().ToList();
            var lv = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            foreach (var c in cols) lv.Columns.Add(c.caption, c.width);
            var props = DxUtil.Props(list);
            for (int i = 0; i < list.Count; i++)
            {
                var texts = cols.Select(c => Convert.ToString(props.Find(c.field ?? "", true)?.GetValue(list[i]) ?? list[i])).ToArray();
                lv.Items.Add(new ListViewItem(texts) { Tag = list[i] });
            }
            int current = lk.IndexOf(EditValue);
            if (current >= 0) { lv.Items[current].Selected = true; lv.Items[current].Focused = true; }
            lv.MouseClick += (s, e) => { if (lv.HitTest(e.Location).Item != null) popup.Finish(true); };
            lv.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && lv.SelectedItems.Count > 0) popup.Finish(true); };
            var size = new Size(Math.Max(Math.Max(Width, lk.PopupWidth), cols.Sum(c => c.width) + 24), Math.Min(list.Count, 12) * 18 + 30);
            popup = DxPopup.Open(this, lv, size, ok =>
            {
                popup = null;
                if (!ok || lv.SelectedItems.Count == 0) return;
                var e = new CloseUpEventArgs(lk.ValueOf(lv.SelectedItems[0].Tag));
                lk.RaiseCloseUp(this, e);
                if (e.AcceptValue) EditValue = e.Value;
            });
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        internal override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

        public int ItemIndex
        {
            get => Lookup.IndexOf(EditValue);
            set => EditValue = value >= 0 && value < (Lookup.List?.Count ?? 0) ? Lookup.ValueOf(Lookup.List[value]) : null;
        }
    }

    /// <summary>
    /// Opens the same plain list popup as LookUpEdit, from LookUpEditBase, not the grid view a
    /// DevExpress GridLookUpEdit shows in its dropdown.
    /// </summary>
    public class GridLookUpEdit : LookUpEditBase
    {
        internal override RepositoryItem CreateProperties() => new RepositoryItemGridLookUpEdit();
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
        /// <summary>
        /// Stored only: nothing here moves focus when Enter is pressed, unlike DevExpress, where
        /// true sends Enter on to the next control.
        /// </summary>
        public bool EnterMoveNextControl { get; set; }
    }

    public class RadioGroup : BaseEdit
    {
        readonly List<RadioButton> radios = new List<RadioButton>();

        internal override RepositoryItem CreateProperties() => new RepositoryItemRadioGroup();
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        public string ToolTip { get; set; }
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get => Properties.Items.IndexOfValue(EditValue);
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }

        internal override void PropertiesChanged()
        {
            foreach (var r in radios) r.Dispose();
            radios.Clear();
            foreach (var item in Properties.Items)
            {
                var r = new RadioButton { Text = item.Description, AutoCheck = false };
                int i = radios.Count;
                r.Click += (s, e) => SelectedIndex = i;
                radios.Add(r);
                Controls.Add(r);
            }
            PerformLayout();
            UpdateText();
        }

        internal override void UpdateText()
        {
            int index = SelectedIndex;
            for (int i = 0; i < radios.Count; i++) radios[i].Checked = i == index;
        }

        internal override void OnValueChanged() => SelectedIndexChanged?.Invoke(this, EventArgs.Empty);

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (radios.Count == 0) return;
            int cols = Properties.Columns > 0 ? Properties.Columns : radios.Count, rows = (radios.Count + cols - 1) / cols;
            int w = ClientSize.Width / cols, h = Math.Max(ClientSize.Height / rows, 1);
            for (int i = 0; i < radios.Count; i++) radios[i].Bounds = new Rectangle(i % cols * w + 2, i / cols * h, w - 2, h);
        }
    }

    internal sealed class DxPopup : Form
    {
        readonly Control owner;
        readonly Action<bool> done;
        bool finished;

        DxPopup(Control owner, Control content, Size size, Action<bool> done)
        {
            this.owner = owner;
            this.done = done;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            var p = owner.PointToScreen(new Point(0, owner.Height));
            if (p.Y + size.Height > Screen.FromControl(owner).WorkingArea.Bottom) p.Y -= size.Height + owner.Height;
            Bounds = new Rectangle(p, size);
        }

        internal static DxPopup Open(Control owner, Control content, Size size, Action<bool> done)
        {
            var f = new DxPopup(owner, content, size, done);
            f.Show(owner.FindForm());
            f.Activate();
            content.Focus();
            return f;
        }

        protected override void OnDeactivate(EventArgs e) { base.OnDeactivate(e); Finish(false); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Finish(false);
            base.OnKeyDown(e);
        }

        internal void Finish(bool ok)
        {
            if (finished) return;
            finished = true;
            Hide();
            owner.FindForm()?.Activate();
            owner.Focus();
            done(ok);
            BeginInvoke(new Action(Close));
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BestFitMode { BestFitResizePopup }
    public enum BorderStyles { NoBorder }
    public enum ButtonPredefines { Ellipsis, Combo, Glyph, Plus }
    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButtonImageOptions { public bool EnableTransparency { get; set; } }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Arrow = kind == ButtonPredefines.Combo ? 1 : 0; }

        /// <summary>
        /// The width, isLeft, image, appearance, tooltip and tag arguments of these constructors
        /// are dropped here, while a DevExpress EditorButton keeps them as properties such as
        /// Width, IsLeft and ToolTip.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            HorzAlignment imageAlignment, Image image, KeyShortcut shortcut)
        : this(kind) { Caption = caption; Enabled = enabled; Visible = visible; Shortcut = shortcut; }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
        : this(kind) { Caption = caption; Enabled = enabled; Visible = visible; Shortcut = shortcut; }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered,
            AppearanceObject appearancePressed, AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip,
            ToolTipAnchor toolTipAnchor)
        : this(kind) { Caption = caption; Enabled = enabled; Visible = visible; Shortcut = shortcut; }

        /// <summary>
        /// Kind, Caption, Enabled and Visible can only be given through a constructor here; in
        /// DevExpress they can also be set afterwards.
        /// </summary>
        public ButtonPredefines Kind { get; }
        public string Caption { get; } = "";
        internal int Arrow;
        public bool Enabled { get; } = true;
        public bool Visible { get; } = true;
        public KeyShortcut Shortcut { get; }
    }

    public class EditorButtonCollection : DxCollection<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) => Button = button;
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value) => Value = value;
        public object Value { get; set; }
        public bool AcceptValue { get; set; } = true;
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName, caption, 100) { }
        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption, width) { }
        public LookUpColumnInfo(string fieldName, string caption, int width) { FieldName = fieldName; Caption = caption; Width = width; }

        /// <summary>
        /// The formatType, formatString, alignment and sortOrder arguments are dropped here, while
        /// DevExpress keeps them on the column to format, align and sort its values in the popup.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible,
            HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder) : this(fieldName, caption, width) => Visible = visible;

        public string FieldName { get; }
        public string Caption { get; }
        public int Width { get; }
        public bool Visible { get; } = true;
    }

    public class LookUpColumnInfoCollection : DxCollection<LookUpColumnInfo> { }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; }
        public string Description { get; }
    }

    public class RadioGroupItemCollection : DxCollection<RadioGroupItem>
    {
        internal int IndexOfValue(object value)
        {
            for (int i = 0; i < Count; i++) if (DxUtil.Same(this[i].Value, value)) return i;
            return -1;
        }
    }

    public class ComboBoxItemCollection : DxCollection<object> { }
}
