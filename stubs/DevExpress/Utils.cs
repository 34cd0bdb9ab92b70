// Stand-in for DevExpress Utils, Data and LookAndFeel: value classes, enums and shared helpers.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum EditorShowMode { Default, MouseDown }
    public enum FormatType { None, DateTime, Custom }
    public enum HorzAlignment { Default, Center, Far }
    public enum ToolTipAnchor { Default }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) => Key = key;
        public Keys Key { get; }
    }

    public class SuperToolTip { }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase();
        public string LayoutVersion { get; set; } = "";
    }

    public class LayoutUpgradeEventArgs : EventArgs
    {
        public LayoutUpgradeEventArgs(string previousVersion) => PreviousVersion = previousVersion;
        public string PreviousVersion { get; }
    }

    public class LayoutAllowEventArgs : LayoutUpgradeEventArgs
    {
        public LayoutAllowEventArgs(string previousVersion) : base(previousVersion) { }
        public bool Allow { get; set; } = true;
    }

    public delegate void LayoutAllowEventHandler(object sender, LayoutAllowEventArgs e);

    public class DxCollection<T> : Collection<T>
    {
        internal event Action Changed;
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    internal static class DxUtil
    {
        public static bool Same(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null || a is DBNull || b is DBNull) return false;
            return Norm(a) == Norm(b);
        }

        static string Norm(object o) => o is Enum ? Convert.ToInt64(o).ToString() : Convert.ToString(o, CultureInfo.InvariantCulture);

        public static IList List(object dataSource) => dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;

        public static PropertyDescriptorCollection Props(IList list) =>
            list == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(list);

        public static PropertyDescriptor Prop(IList list, string name) =>
            string.IsNullOrEmpty(name) ? null : Props(list).Find(name, true);
    }
}

namespace DevExpress.Utils.Menu { internal class Placeholder { } }

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None }
    public enum SummaryItemType { None, Sum, Count }
}

namespace DevExpress.Data.Filtering { internal class Placeholder { } }
namespace DevExpress.Export { internal class Placeholder { } }
namespace DevExpress.XtraBars { internal class Placeholder { } }
namespace DevExpress.XtraLayout { internal class Placeholder { } }
namespace DevExpress.XtraPrinting { internal class Placeholder { } }
namespace DevExpress.XtraReports.UI { internal class Placeholder { } }

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Style3D }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container) => container?.Add(this);
        /// <summary>
        /// The look-and-feel held here is only stored and styles no control, unlike DevExpress,
        /// where a DefaultLookAndFeel component sets the skin for every control that keeps
        /// UseDefaultLookAndFeel true.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}
