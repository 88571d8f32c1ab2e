// Stand-in for DevExpress XtraGrid BandedGridView (not served by any registry): a GridView whose columns are grouped
// under band headers (caption, visibility, fixed side), drawn above the column headers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; internal set; }
    }

    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand band;

        internal GridBandColumnCollection(GridBand band)
        {
            this.band = band;
        }

        protected override void InsertItem(int index, BandedGridColumn item)
        {
            base.InsertItem(index, item);
            item.OwnerBand = band;
            band.Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].OwnerBand = null;
            base.RemoveItem(index);
            band.Changed();
        }
    }

    /// <summary>
    /// Bands in this stub are flat and hold only columns, unlike DevExpress, where a GridBand can
    /// also hold nested child bands.
    /// </summary>
    public class GridBand : Component
    {
        private string caption = "";
        private bool visible = true;
        private FixedStyle fixedStyle;

        public GridBand()
        {
            Columns = new GridBandColumnCollection(this);
        }

        internal BandedGridView View { get; set; }

        public string Name { get; set; } = "";
        public GridBandColumnCollection Columns { get; private set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public FixedStyle Fixed
        {
            get { return fixedStyle; }
            set { fixedStyle = value; Changed(); }
        }

        internal void Changed()
        {
            View?.OnColumnChanged();
        }
    }

    public class GridBandCollection : Collection<GridBand>
    {
        private readonly BandedGridView view;

        internal GridBandCollection(BandedGridView view)
        {
            this.view = view;
        }

        public GridBand this[string name] => this.FirstOrDefault(b => b.Name == name);

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand band in bands) Add(band);
        }

        protected override void InsertItem(int index, GridBand item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.OnColumnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.OnColumnChanged();
        }
    }

    public class BandedGridView : GridView
    {
        private readonly BandBar bandBar;

        public BandedGridView()
        {
            Bands = new GridBandCollection(this);
            bandBar = new BandBar(this) { Height = Surface.ColumnHeadersHeight };
            Host.Controls.Add(bandBar);
        }

        public GridBandCollection Bands { get; private set; }

        protected override GridColumn CreateColumn()
        {
            return new BandedGridColumn();
        }

        internal IEnumerable<GridBand> DisplayBands()
        {
            var visible = Bands.Where(b => b.Visible).ToList();
            return visible.Where(b => b.Fixed == FixedStyle.Left).Concat(visible.Where(b => b.Fixed == FixedStyle.None))
                .Concat(visible.Where(b => b.Fixed == FixedStyle.Right));
        }

        internal override IEnumerable<GridColumn> DisplayColumns()
        {
            return DisplayBands().SelectMany(b => b.Columns.Where(c => c.Visible && c.View == this).OrderBy(c => c.VisibleIndex)).Cast<GridColumn>();
        }

        internal override bool IsFixedLeft(GridColumn column)
        {
            var band = (column as BandedGridColumn)?.OwnerBand;
            return band != null && band.Fixed == FixedStyle.Left;
        }

        internal override void OnColumnChanged()
        {
            base.OnColumnChanged();
            if (bandBar == null) return;
            bandBar.Height = Surface.ColumnHeadersHeight;
            bandBar.Invalidate();
        }

        // Each displayed band with the first and last index of its displayed columns.
        internal IEnumerable<Tuple<GridBand, int, int>> BandSpans()
        {
            int index = 0;
            foreach (GridBand band in DisplayBands())
            {
                int count = band.Columns.Count(c => c.Visible && c.View == this);
                if (count > 0) yield return Tuple.Create(band, index, index + count - 1);
                index += count;
            }
        }

        internal override int WriteXlsHeader(ISheet sheet, List<DataGridViewColumn> columns, ICellStyle style)
        {
            IRow row = sheet.CreateRow(0);
            foreach (var span in BandSpans())
            {
                ICell cell = row.CreateCell(span.Item2);
                cell.SetCellValue(span.Item1.Caption);
                cell.CellStyle = style;
                if (span.Item3 > span.Item2) sheet.AddMergedRegion(new CellRangeAddress(0, 0, span.Item2, span.Item3));
            }
            return 1;
        }

        internal override XElement SaveLayout()
        {
            XElement layout = base.SaveLayout();
            var bands = new XElement("Bands");
            foreach (GridBand band in Bands)
            {
                var b = new XElement("Band");
                LayoutXml.Set(b, "Name", band.Name);
                LayoutXml.Set(b, "Caption", band.Caption);
                LayoutXml.Set(b, "Visible", band.Visible);
                LayoutXml.Set(b, "Fixed", band.Fixed);
                LayoutXml.Set(b, "Index", Bands.IndexOf(band));
                bands.Add(b);
            }
            layout.Add(bands);
            return layout;
        }

        internal override void RestoreLayout(XElement layout)
        {
            var bands = layout.Element("Bands");
            if (bands != null)
            {
                foreach (var b in bands.Elements("Band").OrderBy(b => LayoutXml.Get(b, "Index", 0)))
                {
                    GridBand band = Bands[LayoutXml.Get(b, "Name", "")];
                    if (band == null) continue;
                    band.Caption = LayoutXml.Get(b, "Caption", band.Caption);
                    band.Visible = LayoutXml.Get(b, "Visible", band.Visible);
                    band.Fixed = LayoutXml.Get(b, "Fixed", band.Fixed);
                }
            }
            base.RestoreLayout(layout);
        }

        private class BandBar : Control
        {
            private readonly BandedGridView view;

            public BandBar(BandedGridView view)
            {
                this.view = view;
                Dock = DockStyle.Top;
                DoubleBuffered = true;
                view.Surface.Scroll += (s, e) => Invalidate();
                view.Surface.ColumnWidthChanged += (s, e) => Invalidate();
                view.Surface.Resize += (s, e) => Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                var surface = view.Surface;
                e.Graphics.Clear(SystemColors.Control);
                Font font = view.Appearance.HeaderPanel.Font;
                using (var pen = new Pen(SystemColors.ControlDark))
                {
                    foreach (var span in view.BandSpans())
                    {
                        Rectangle first = Rectangle.Empty;
                        Rectangle last = Rectangle.Empty;
                        for (int i = span.Item2; i <= span.Item3; i++)
                        {
                            Rectangle cell = surface.GetColumnDisplayRectangle(i, false);
                            if (cell.Width <= 0) continue;
                            if (first.IsEmpty) first = cell;
                            last = cell;
                        }
                        if (first.IsEmpty) continue;
                        var bounds = new Rectangle(first.X, 0, last.Right - first.X - 1, Height - 1);
                        e.Graphics.DrawRectangle(pen, bounds);
                        TextRenderer.DrawText(e.Graphics, span.Item1.Caption, font, bounds, SystemColors.ControlText,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                }
            }
        }
    }
}
