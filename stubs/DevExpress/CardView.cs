// Stand-in for DevExpress XtraGrid CardView: one card per record (caption, then caption/value pairs) in a scrolling flow panel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardCaptionImageEventArgs : EventArgs
    {
        public CardCaptionImageEventArgs(int rowHandle) => RowHandle = rowHandle;
        public int RowHandle { get; }
        public Image Image { get; set; }
    }

    public delegate void CardCaptionImageEventHandler(object sender, CardCaptionImageEventArgs e);

    public class CardView : ColumnView
    {
        FlowLayoutPanel panel;
        bool collapsed;

        public string CardCaptionFormat { get; set; } = "Record {0}";
        /// <summary>
        /// Each card reads CardWidth only when it is built, so a later change shows only after the
        /// next rebuild, such as one from ExpandAll or CollapseAll; DevExpress lays the cards out
        /// again at once.
        /// </summary>
        public int CardWidth { get; set; } = 200;
        /// <summary>
        /// FocusedCardTopFieldIndex, ViewCaption and VertScrollVisibility are only stored, and this
        /// view never reads them. In DevExpress they set the first field shown, the view caption
        /// and the vertical scroll bar.
        /// </summary>
        public int FocusedCardTopFieldIndex { get; set; }
        public string ViewCaption { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public event CardCaptionImageEventHandler CustomCardCaptionImage;

        public void ExpandAll() { collapsed = false; Rebuild(); }
        public void CollapseAll() { collapsed = true; Rebuild(); }

        internal override Control CreateUi() => panel = new FlowLayoutPanel { AutoScroll = true, BackColor = SystemColors.Window };

        Card[] Cards => panel.Controls.OfType<Card>().ToArray();

        internal override void Rebuild()
        {
            if (panel == null || Initializing || GridControl == null) return;
            CloseEditor(false, false);
            panel.SuspendLayout();
            foreach (var c in Cards) c.Dispose();
            for (int i = 0; i < RowCount; i++) panel.Controls.Add(new Card(this, i, collapsed));
            panel.ResumeLayout();
        }

        internal override void ListChanged(ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) panel?.Invalidate(true); else Rebuild();
        }

        internal override void SyncUi()
        {
            if (panel == null) return;
            panel.Invalidate(true);
            var card = Cards.ElementAtOrDefault(FocusedRowHandle);
            if (card != null) panel.ScrollControlIntoView(card);
        }

        internal override void FocusUi() => Cards.ElementAtOrDefault(FocusedRowHandle)?.Focus();

        internal override void ShowEditorAt(char? typed)
        {
            var card = Cards.ElementAtOrDefault(FocusedRowHandle);
            var fields = VisibleColumns.ToList();
            int i = fields.IndexOf(FocusedColumn);
            if (card != null && i >= 0 && !card.Collapsed) OpenEditor(card, card.ValueRect(i), card.RowHandle, FocusedColumn, typed);
        }

        internal string Caption(int rowHandle)
        {
            var args = new object[] { rowHandle + 1 }.Concat(Columns.Select(c => (object)Text(rowHandle, c))).ToArray();
            try { return string.Format(CardCaptionFormat, args); } catch (FormatException) { return CardCaptionFormat; }
        }

        internal string Text(int rowHandle, GridColumn column)
        {
            var v = CellValue(rowHandle, column.FieldName);
            return column.DisplayText(v) ?? Convert.ToString(v);
        }

        internal Image CaptionImage(int rowHandle)
        {
            if (CustomCardCaptionImage == null) return null;
            var e = new CardCaptionImageEventArgs(rowHandle);
            CustomCardCaptionImage(this, e);
            return e.Image;
        }

        sealed class Card : Control
        {
            readonly CardView view;
            internal readonly int RowHandle;
            internal bool Collapsed;

            internal Card(CardView view, int rowHandle, bool collapsed)
            {
                this.view = view;
                RowHandle = rowHandle;
                Collapsed = collapsed;
                DoubleBuffered = true;
                Width = view.CardWidth;
                Margin = new Padding(6);
                SetHeight();
                ContextMenuStrip = view.GridControl?.ContextMenuStrip;
            }

            int RowH => Font.Height + 6;

            void SetHeight() => Height = RowH * (Collapsed ? 1 : 1 + view.VisibleColumns.Count()) + 2;

            internal Rectangle ValueRect(int i) => new Rectangle(Width * 2 / 5, RowH * (i + 1) + 1, Width - Width * 2 / 5 - 2, RowH);

            protected override void OnPaint(PaintEventArgs e)
            {
                var g = e.Graphics;
                bool focused = view.FocusedRowHandle == RowHandle;
                g.FillRectangle(focused ? SystemBrushes.Highlight : SystemBrushes.ControlDark, 0, 0, Width, RowH);
                int x = 4;
                var image = view.CaptionImage(RowHandle);
                if (image != null) { g.DrawImage(image, 2, 2, RowH - 4, RowH - 4); x = RowH + 2; }
                TextRenderer.DrawText(g, view.Caption(RowHandle), Font, new Rectangle(x, 0, Width - x, RowH), SystemColors.HighlightText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                if (!Collapsed)
                {
                    int i = 0;
                    foreach (var c in view.VisibleColumns)
                    {
                        var v = ValueRect(i++);
                        TextRenderer.DrawText(g, c.Header + ":", Font, new Rectangle(4, v.Y, v.X - 6, RowH), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                        g.FillRectangle(SystemBrushes.Window, v);
                        TextRenderer.DrawText(g, view.Text(RowHandle, c), Font, v, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                }
                g.DrawRectangle(focused ? SystemPens.Highlight : SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                Focus();
                if (view.EditorOpen) return;
                view.SetFocus(RowHandle, true, false);
                int i = e.Y / RowH - 1;
                var column = view.VisibleColumns.ElementAtOrDefault(i);
                if (Collapsed || e.Button != MouseButtons.Left || column == null) return;
                view.SetFocusedColumn(column);
                view.OpenEditor(this, ValueRect(i), RowHandle, column, null);
            }

            protected override void OnDoubleClick(EventArgs e)
            {
                base.OnDoubleClick(e);
                if (PointToClient(MousePosition).Y >= RowH) return;
                Collapsed = !Collapsed;
                SetHeight();
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Card.Drawing { internal class Placeholder { } }
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo { internal class Placeholder { } }
