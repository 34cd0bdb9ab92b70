// Stand-in for DevExpress XtraTab: a TabControl whose pages can be hidden, with vetoable page-change events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabPageImageOptions { public Image Image { get; set; } }

    public class XtraTabPage : TabPage
    {
        TabControl hiddenFrom;
        int hiddenIndex;

        public XtraTabPageImageOptions ImageOptions { get; } = new XtraTabPageImageOptions();

        /// <summary>
        /// Hiding takes the page out of TabPages and showing puts it back at its old index, capped
        /// at the count; DevExpress keeps a hidden page in TabPages and only hides its header.
        /// </summary>
        public bool PageVisible
        {
            get => hiddenFrom == null;
            set
            {
                if (value == PageVisible) return;
                if (value)
                {
                    var owner = hiddenFrom;
                    hiddenFrom = null;
                    owner.TabPages.Insert(Math.Min(hiddenIndex, owner.TabPages.Count), this);
                }
                else if (Parent is TabControl owner)
                {
                    hiddenIndex = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                    hiddenFrom = owner;
                }
            }
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage current;

        /// <summary>
        /// Stored only: tab headers show whatever its value, unlike DevExpress, where False hides
        /// them.
        /// </summary>
        public DefaultBoolean ShowTabHeader { get; set; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set { if (value != null && TabPages.Contains(value)) SelectedTab = value; }
        }

        public int SelectedTabPageIndex { get => SelectedIndex; set => SelectedIndex = value; }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (e.Cancel || e.TabPage == current) return;
            var args = new TabPageChangingEventArgs(current, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var prev = current;
            current = SelectedTabPage;
            if (prev != current) SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, current));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
