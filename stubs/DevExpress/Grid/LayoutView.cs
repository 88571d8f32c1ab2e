// Stand-in for DevExpress XtraGrid LayoutView (not served by any registry): shows each row as a card whose fields
// (image, check box or text) sit where the template card's LayoutViewFields put them; focus, multi-selection,
// in-place editing of text fields and the fields' repository-item double clicks.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>
    /// Each row is drawn as a GDI card, with its fields placed straight from each LayoutViewField's
    /// Location and Size. DevExpress instead hosts live editors inside a layout control. Most
    /// options stored in the classes below change nothing about drawing or layout here.
    /// </summary>
    public enum FieldTextAlignMode { AlignGlobal, AlignInGroups, AutoSize, CustomSize }

    public enum ScrollBarOrientation { Default, Horizontal, Vertical }

    public enum CardsAlignment { Near, Center, Far }

    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }

    public class LayoutViewField : LayoutControlItem
    {
        public int EditorPreferredWidth { get; set; }
    }

    public class LayoutViewCard : LayoutControlGroup
    {
    }

    /// <summary>
    /// These flags are kept but never read. The stub draws no header panel even when
    /// OptionsView.ShowHeaderPanel is true, whereas DevExpress shows a panel with view-mode
    /// buttons.
    /// </summary>
    public class LayoutViewOptionsHeaderPanel
    {
        public bool EnableCarouselModeButton { get; set; } = true;
        public bool EnableColumnModeButton { get; set; } = true;
        public bool EnableMultiColumnModeButton { get; set; } = true;
        public bool EnableMultiRowModeButton { get; set; } = true;
        public bool EnablePanButton { get; set; } = true;
        public bool EnableRowModeButton { get; set; } = true;
        public bool EnableSingleModeButton { get; set; } = true;
    }

    public class LayoutViewOptionsItemText
    {
        /// <summary>
        /// AlignMode is not read. Each caption width comes from its own field's TextSize or from a
        /// measurement in TextWidth, while DevExpress lines captions up across fields according to
        /// this mode.
        /// </summary>
        public FieldTextAlignMode AlignMode { get; set; }
    }

    public class LayoutViewOptionsMultiRecordMode
    {
        public int MaxCardColumns { get; set; }
        /// <summary>
        /// MultiRowScrollBarOrientation is not read. The panel's AutoScroll shows whichever scroll
        /// bars AutoScrollMinSize calls for, unlike DevExpress, which follows this setting in
        /// multi-row mode.
        /// </summary>
        public ScrollBarOrientation MultiRowScrollBarOrientation { get; set; }
    }

    public class LayoutViewOptionsView
    {
        public bool AllowHotTrackFields { get; set; } = true;
        /// <summary>
        /// CardsAlignment and ContentAlignment are never read by CardBounds. Cards always start at
        /// the top left, offset only by CardHorzInterval and CardVertInterval, whereas DevExpress
        /// places the card block by these settings.
        /// </summary>
        public CardsAlignment CardsAlignment { get; set; } = CardsAlignment.Center;
        public ContentAlignment ContentAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public bool ShowCardBorderIfCaptionHidden { get; set; } = true;
        public bool ShowCardExpandButton { get; set; } = true;
        public bool ShowCardLines { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowHeaderPanel { get; set; } = true;
        public LayoutViewMode ViewMode { get; set; } = LayoutViewMode.SingleRecord;
    }

    public class LayoutView : ColumnView
    {
        private const int Padding = 4;
        private readonly CardPanel panel;
        private readonly HashSet<object> selected = new HashSet<object>();
        private int anchor;

        public LayoutView()
        {
            panel = new CardPanel(this);
            WireInput(panel);
        }

        public int CardHorzInterval { get; set; } = 2;
        public int CardVertInterval { get; set; } = 2;
        public Size CardMinSize { get; set; }
        public LayoutViewCard TemplateCard { get; set; }
        public BaseLayoutItemCollection HiddenItems { get; } = new BaseLayoutItemCollection();
        public LayoutViewOptionsHeaderPanel OptionsHeaderPanel { get; } = new LayoutViewOptionsHeaderPanel();
        public LayoutViewOptionsItemText OptionsItemText { get; } = new LayoutViewOptionsItemText();
        public LayoutViewOptionsMultiRecordMode OptionsMultiRecordMode { get; } = new LayoutViewOptionsMultiRecordMode();
        public LayoutViewOptionsView OptionsView { get; } = new LayoutViewOptionsView();

        internal override Control ViewControl => panel;

        protected override GridColumn CreateColumn()
        {
            var field = new LayoutViewField { Location = new Point(0, Columns.Count * 24), Size = new Size(220, 24), TextSize = new Size(70, 20), TextToControlDistance = 5 };
            return new LayoutViewColumn { LayoutViewField = field };
        }

        internal IEnumerable<LayoutViewColumn> ShownColumns()
        {
            return Columns.OfType<LayoutViewColumn>().Where(c => c.Visible && c.LayoutViewField != null && !HiddenItems.Contains(c.LayoutViewField)
                && (TemplateCard == null || TemplateCard.Items.Contains(c.LayoutViewField)));
        }

        internal Size CardSize
        {
            get
            {
                int width = 0, height = 0;
                foreach (var column in ShownColumns())
                {
                    var item = column.LayoutViewField;
                    width = Math.Max(width, item.Location.X + item.Size.Width);
                    height = Math.Max(height, item.Location.Y + item.Size.Height);
                }
                return new Size(Math.Max(width + 2 * Padding, CardMinSize.Width), Math.Max(height + 2 * Padding, CardMinSize.Height));
            }
        }

        internal int CardsPerRow
        {
            get
            {
                switch (OptionsView.ViewMode)
                {
                    case LayoutViewMode.SingleRecord:
                    case LayoutViewMode.Column:
                        return 1;
                    case LayoutViewMode.Row:
                        return Math.Max(1, RowCount);
                    // MultiRow, MultiColumn and Carousel all share this wrap-by-panel-width grid.
                    // DevExpress lays out each of these modes differently, and shows a rotating
                    // carousel in Carousel mode.
                    default:
                        int fit = Math.Max(1, (panel.ClientSize.Width - CardHorzInterval) / (CardSize.Width + CardHorzInterval));
                        return OptionsMultiRecordMode.MaxCardColumns > 0 ? Math.Min(fit, OptionsMultiRecordMode.MaxCardColumns) : fit;
                }
            }
        }

        // Card bounds in the panel's scrolled client coordinates.
        internal Rectangle CardBounds(int rowHandle)
        {
            Size size = CardSize;
            int index = OptionsView.ViewMode == LayoutViewMode.SingleRecord ? 0 : rowHandle;
            int perRow = CardsPerRow;
            return new Rectangle(panel.AutoScrollPosition.X + CardHorzInterval + index % perRow * (size.Width + CardHorzInterval),
                panel.AutoScrollPosition.Y + CardVertInterval + index / perRow * (size.Height + CardVertInterval), size.Width, size.Height);
        }

        internal IEnumerable<int> ShownRows()
        {
            if (OptionsView.ViewMode != LayoutViewMode.SingleRecord) return Enumerable.Range(0, RowCount);
            return FocusedRowHandle >= 0 ? new[] { FocusedRowHandle } : new int[0];
        }

        internal static Rectangle FieldBounds(Rectangle card, LayoutViewField field)
        {
            return new Rectangle(card.X + Padding + field.Location.X, card.Y + Padding + field.Location.Y, field.Size.Width, field.Size.Height);
        }

        internal static Rectangle ValueBounds(Rectangle fieldBounds, LayoutViewField field, int textWidth)
        {
            int offset = field.TextVisible ? textWidth + field.TextToControlDistance : 0;
            return new Rectangle(fieldBounds.X + offset, fieldBounds.Y + 1, Math.Max(1, fieldBounds.Width - offset - 2), Math.Max(1, fieldBounds.Height - 2));
        }

        internal int TextWidth(Graphics graphics, LayoutViewColumn column)
        {
            var field = column.LayoutViewField;
            if (!field.TextVisible) return 0;
            return field.TextSize.Width > 0 ? field.TextSize.Width : TextRenderer.MeasureText(graphics, column.DisplayCaption + "：", panel.Font).Width;
        }

        internal void UpdateScroll()
        {
            Size size = CardSize;
            int count = ShownRows().Count(), perRow = CardsPerRow;
            int rows = count == 0 ? 0 : (count + perRow - 1) / perRow;
            panel.AutoScrollMinSize = new Size(Math.Min(count, perRow) * (size.Width + CardHorzInterval) + CardHorzInterval,
                rows * (size.Height + CardVertInterval) + CardVertInterval);
        }

        internal override void OnRowsChanged()
        {
            var rows = new HashSet<object>(Enumerable.Range(0, RowCount).Select(GetRow));
            selected.RemoveWhere(r => !rows.Contains(r));
            UpdateScroll();
            panel.Invalidate();
        }

        internal override void OnColumnChanged()
        {
            if (Initializing) return;
            UpdateScroll();
            panel.Invalidate();
        }

        protected override void ShowFocusedRow()
        {
            selected.Clear();
            object row = GetFocusedRow();
            if (row != null) selected.Add(row);
            anchor = FocusedRowHandle;
            ScrollIntoView(FocusedRowHandle);
            panel.Invalidate();
        }

        private void ScrollIntoView(int rowHandle)
        {
            if (rowHandle < 0) return;
            Rectangle card = CardBounds(rowHandle);
            if (card.Top < 0 || card.Bottom > panel.ClientSize.Height || card.Left < 0 || card.Right > panel.ClientSize.Width)
            {
                panel.AutoScrollPosition = new Point(card.X - panel.AutoScrollPosition.X - CardHorzInterval, card.Y - panel.AutoScrollPosition.Y - CardVertInterval);
            }
        }

        public override int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect) return FocusedRowHandle >= 0 ? new[] { FocusedRowHandle } : new int[0];
            return Enumerable.Range(0, RowCount).Where(IsRowSelected).ToArray();
        }

        public override void SelectRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            if (!OptionsSelection.MultiSelect) selected.Clear();
            selected.Add(row);
            panel.Invalidate();
        }

        public override bool IsRowSelected(int rowHandle)
        {
            object row = GetRow(rowHandle);
            return row != null && selected.Contains(row);
        }

        internal bool HitTest(Point point, out int rowHandle, out LayoutViewColumn column, out Rectangle valueBounds)
        {
            column = null;
            valueBounds = Rectangle.Empty;
            rowHandle = ShownRows().Where(h => CardBounds(h).Contains(point)).DefaultIfEmpty(InvalidRowHandle).First();
            if (rowHandle == InvalidRowHandle) return false;
            Rectangle card = CardBounds(rowHandle);
            using (Graphics graphics = panel.CreateGraphics())
            {
                foreach (var c in ShownColumns())
                {
                    Rectangle field = FieldBounds(card, c.LayoutViewField);
                    if (!field.Contains(point)) continue;
                    column = c;
                    valueBounds = ValueBounds(field, c.LayoutViewField, TextWidth(graphics, c));
                }
            }
            return true;
        }

        internal void OnCardMouseDown(MouseEventArgs e)
        {
            int handle;
            LayoutViewColumn column;
            Rectangle value;
            if (!HitTest(e.Location, out handle, out column, out value) || !CloseEditor(true)) return;
            bool wasFocused = handle == FocusedRowHandle;
            Keys keys = Control.ModifierKeys;
            if (e.Button == MouseButtons.Left && OptionsSelection.MultiSelect && (keys & (Keys.Control | Keys.Shift)) != 0)
            {
                SetFocusedRow(handle);
                if ((keys & Keys.Shift) != 0)
                {
                    selected.Clear();
                    for (int h = Math.Min(anchor, handle); h <= Math.Max(anchor, handle); h++) selected.Add(GetRow(h));
                }
                else if (!selected.Remove(GetRow(handle)))
                {
                    selected.Add(GetRow(handle));
                    anchor = handle;
                }
                panel.Invalidate();
                return;
            }
            if (!wasFocused || !IsRowSelected(handle)) FocusedRowHandle = handle;
            if (e.Button != MouseButtons.Left || !wasFocused || column == null) return;
            object cellValue = GetRowCellValue(handle, column);
            if (column.ColumnEdit is RepositoryItemCheckEdit || cellValue is bool)
            {
                if (CanEdit(handle, column)) SetRowCellValue(handle, column, !(cellValue is bool && (bool)cellValue));
            }
            else if (!(column.ColumnEdit is RepositoryItemPictureEdit) && !DataHelper.IsImageType(column.ColumnType))
            {
                ShowEditor(panel, value, handle, column, null);
            }
        }

        internal void OnCardDoubleClick(Point point)
        {
            int handle;
            LayoutViewColumn column;
            Rectangle value;
            if (HitTest(point, out handle, out column, out value) && column != null && column.ColumnEdit != null)
            {
                column.ColumnEdit.RaiseDoubleClick(this, EventArgs.Empty);
            }
        }

        internal void OnCardKey(KeyEventArgs e)
        {
            if (e.Handled || RowCount == 0) return;
            int step = 0;
            switch (e.KeyCode)
            {
                case Keys.Left: step = -1; break;
                case Keys.Right: step = 1; break;
                case Keys.Up: step = -CardsPerRow; break;
                case Keys.Down: step = CardsPerRow; break;
                case Keys.Home: step = -RowCount; break;
                case Keys.End: step = RowCount; break;
                case Keys.A:
                    if (e.Control && OptionsSelection.MultiSelect)
                    {
                        foreach (int h in Enumerable.Range(0, RowCount)) selected.Add(GetRow(h));
                        panel.Invalidate();
                        e.Handled = true;
                    }
                    return;
                default:
                    return;
            }
            FocusedRowHandle = Math.Max(0, Math.Min(RowCount - 1, Math.Max(FocusedRowHandle, 0) + step));
            e.Handled = true;
        }

        internal override XElement SaveLayout()
        {
            var layout = new XElement("LayoutView");
            LayoutXml.Set(layout, "CardHorzInterval", CardHorzInterval);
            LayoutXml.Set(layout, "CardVertInterval", CardVertInterval);
            LayoutXml.Set(layout, "CardMinSize", CardMinSize);
            layout.Add(LayoutXml.Options("OptionsView", OptionsView), LayoutXml.Options("OptionsMultiRecordMode", OptionsMultiRecordMode));
            layout.Add(SaveColumns());
            return layout;
        }

        internal override void RestoreLayout(XElement layout)
        {
            CardHorzInterval = LayoutXml.Get(layout, "CardHorzInterval", CardHorzInterval);
            CardVertInterval = LayoutXml.Get(layout, "CardVertInterval", CardVertInterval);
            CardMinSize = LayoutXml.Get(layout, "CardMinSize", CardMinSize);
            LayoutXml.RestoreOptions(layout.Element("OptionsView"), OptionsView);
            LayoutXml.RestoreOptions(layout.Element("OptionsMultiRecordMode"), OptionsMultiRecordMode);
            RestoreColumns(layout.Element("Columns"));
            OnColumnChanged();
        }

        private class CardPanel : ScrollableControl
        {
            private readonly LayoutView view;

            public CardPanel(LayoutView view)
            {
                this.view = view;
                AutoScroll = true;
                DoubleBuffered = true;
                TabStop = true;
                BackColor = SystemColors.Control;
                SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw, true);
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                view.UpdateScroll();
            }

            protected override void OnScroll(ScrollEventArgs se)
            {
                view.CloseEditor(true);
                base.OnScroll(se);
                Invalidate();
            }

            protected override void OnMouseWheel(MouseEventArgs e)
            {
                view.CloseEditor(true);
                base.OnMouseWheel(e);
                Invalidate();
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                Focus();
                view.OnCardMouseDown(e);
                base.OnMouseDown(e);
            }

            protected override void OnMouseDoubleClick(MouseEventArgs e)
            {
                view.OnCardDoubleClick(e.Location);
                base.OnMouseDoubleClick(e);
            }

            protected override bool IsInputKey(Keys keyData)
            {
                return (keyData & Keys.KeyCode) >= Keys.Left && (keyData & Keys.KeyCode) <= Keys.Down || base.IsInputKey(keyData);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                view.OnCardKey(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Graphics g = e.Graphics;
                var columns = view.ShownColumns().ToList();
                foreach (int handle in view.ShownRows())
                {
                    Rectangle card = view.CardBounds(handle);
                    if (!card.IntersectsWith(e.ClipRectangle)) continue;
                    bool focused = handle == view.FocusedRowHandle, isSelected = view.IsRowSelected(handle);
                    using (var back = new SolidBrush(isSelected && view.OptionsSelection.MultiSelect ? Color.FromArgb(220, 232, 252) : SystemColors.Window))
                    {
                        g.FillRectangle(back, card);
                    }
                    foreach (var column in columns) DrawField(g, card, handle, column);
                    using (var pen = new Pen(focused ? SystemColors.Highlight : SystemColors.ControlDark, focused ? 2 : 1))
                    {
                        g.DrawRectangle(pen, card.X, card.Y, card.Width - 1, card.Height - 1);
                    }
                }
            }

            private void DrawField(Graphics g, Rectangle card, int handle, LayoutViewColumn column)
            {
                var field = column.LayoutViewField;
                Rectangle bounds = FieldBounds(card, field);
                int textWidth = view.TextWidth(g, column);
                if (field.TextVisible)
                {
                    TextRenderer.DrawText(g, column.DisplayCaption + "：", Font, new Rectangle(bounds.X, bounds.Y, textWidth, bounds.Height), SystemColors.ControlText,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                }
                Rectangle value = ValueBounds(bounds, field, textWidth);
                object cellValue = view.GetRowCellValue(handle, column);
                Image image = column.ColumnEdit is RepositoryItemPictureEdit || DataHelper.IsImageType(column.ColumnType) ? DataHelper.ToImage(cellValue) : null;
                if (image != null)
                {
                    float scale = Math.Min((float)value.Width / image.Width, (float)value.Height / image.Height);
                    var size = new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                    g.DrawImage(image, new Rectangle(value.X + (value.Width - size.Width) / 2, value.Y + (value.Height - size.Height) / 2, size.Width, size.Height));
                }
                else if (column.ColumnEdit is RepositoryItemCheckEdit || cellValue is bool)
                {
                    ControlPaint.DrawCheckBox(g, new Rectangle(value.X, value.Y + (value.Height - 13) / 2, 13, 13),
                        cellValue is bool && (bool)cellValue ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                }
                else
                {
                    string text = cellValue == null && column.ColumnEdit != null ? column.ColumnEdit.NullText : view.GetDisplayText(column, cellValue);
                    var flags = TextFormatFlags.EndEllipsis | (value.Height > 2 * Font.Height ? TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter : TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                    using (var pen = new Pen(SystemColors.ControlLight))
                    {
                        g.DrawRectangle(pen, value.X, value.Y, value.Width - 1, value.Height - 1);
                    }
                    TextRenderer.DrawText(g, text, Font, Rectangle.Inflate(value, -2, 0), SystemColors.WindowText, flags);
                }
            }
        }
    }
}
