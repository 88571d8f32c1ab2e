// Stand-in for DevExpress XtraTreeList (not served by any registry): a tree of nodes built from a data source by
// KeyFieldName / ParentFieldName, shown with columns on a DataGridView: expand buttons, check boxes (with parents
// following their children), node images chosen through CustomDrawNodeImages, summary footer, layout save/restore.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// Builds TreeListNode trees from the data source's records, linking each record under the
    /// record whose KeyFieldName value equals its ParentFieldName value, and shows the nodes under
    /// expanded parents as rows of a surface whose cell text comes from the CellValueNeeded
    /// handler. Column setters and column collection changes call back into TreeList to rebuild the
    /// surface columns, ordered left-fixed, unfixed, then right-fixed. Expanding a node re-lists
    /// the rows, and RefreshDataSource keeps expanded and check states by key across rebuilds.
    /// BeginInit suspends rebuilding until EndInit.
    /// </summary>
    public class TreeListNodes : Collection<TreeListNode>
    {
    }

    public class TreeListNode
    {
        private bool expanded;
        private CheckState checkState;

        internal TreeListNode(TreeList treeList, object record, TreeListNode parent)
        {
            TreeList = treeList;
            Record = record;
            ParentNode = parent;
        }

        internal object Record { get; private set; }
        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public TreeListNodes Nodes { get; } = new TreeListNodes();
        public bool HasChildren => Nodes.Count > 0;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                TreeList.RefreshRows();
            }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                checkState = value;
                TreeList.Invalidate(true);
            }
        }

        public bool Checked
        {
            get { return checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public object GetValue(object column)
        {
            var treeColumn = column as TreeListColumn;
            return TreeList.GetValue(Record, treeColumn != null ? treeColumn.FieldName : Convert.ToString(column));
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class TreeListOptionsColumnFilter
    {
        public FilterPopupMode FilterPopupMode { get; set; }
    }

    public class TreeListColumn : Component, IOrderedColumn
    {
        private string caption = "";
        private bool visible;
        private int orderKey = -1;
        private int width = 75;
        private FixedStyle fixedStyle;
        private SummaryItemType summaryFooter = SummaryItemType.None;
        private string summaryFooterStrFormat = "";

        internal TreeList TreeList { get; set; }

        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        public ColumnFilterMode FilterMode { get; set; }
        public Type ColumnType => TreeList == null ? typeof(object) : TreeList.PropertyType(FieldName);
        internal string DisplayCaption => string.IsNullOrEmpty(caption) ? FieldName : caption;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(10, value); Changed(); }
        }

        public FixedStyle Fixed
        {
            get { return fixedStyle; }
            set { fixedStyle = value; Changed(); }
        }

        public SummaryItemType SummaryFooter
        {
            get { return summaryFooter; }
            set { summaryFooter = value; Changed(); }
        }

        public string SummaryFooterStrFormat
        {
            get { return summaryFooterStrFormat; }
            set { summaryFooterStrFormat = value ?? ""; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (value == visible) return;
                if (TreeList == null) visible = value;
                else ColumnOrder.Move(TreeList.Columns, this, value ? int.MaxValue : -1);
                Changed();
            }
        }

        public int VisibleIndex
        {
            get
            {
                if (!visible) return -1;
                return TreeList == null ? orderKey : ColumnOrder.Ordered(TreeList.Columns).IndexOf(this);
            }
            set
            {
                if (TreeList == null)
                {
                    visible = value >= 0;
                    orderKey = value;
                }
                else
                {
                    ColumnOrder.Move(TreeList.Columns, this, value);
                }
                Changed();
            }
        }

        bool IOrderedColumn.IsVisible { get { return visible; } set { visible = value; } }
        int IOrderedColumn.OrderKey { get { return orderKey; } set { orderKey = value; } }

        private void Changed()
        {
            TreeList?.OnColumnChanged();
        }
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeList treeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public TreeListColumn this[string fieldName] =>
            this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns) Add(column);
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            bool visible = item.Visible;
            int key = item.VisibleIndex;
            base.InsertItem(index, item);
            item.TreeList = treeList;
            ((IOrderedColumn)item).OrderKey = visible ? key : -1;
            if (visible) ColumnOrder.Move(this, item, key < 0 ? int.MaxValue : key);
            treeList.OnColumnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].TreeList = null;
            base.RemoveItem(index);
            treeList.OnColumnChanged();
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public enum FilterPopupMode { Default, List, CheckedList, Date, DateSmart, DateAlt }

    public class CustomDrawNodeImagesEventArgs : EventArgs
    {
        internal CustomDrawNodeImagesEventArgs(TreeListNode node, int selectImageIndex, int stateImageIndex)
        {
            Node = node;
            SelectImageIndex = selectImageIndex;
            StateImageIndex = stateImageIndex;
        }

        public TreeListNode Node { get; private set; }
        public int SelectImageIndex { get; set; }
        public int StateImageIndex { get; set; }
    }

    public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);

    public class TreeListOptionsView
    {
        public bool ShowSummaryFooter { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowCheckBoxes { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
    }

    public class TreeList : Control, ISupportInitialize
    {
        private const int Indent = 18, Glyph = 9, CheckSize = 13;
        private readonly GridSurface surface;
        private readonly FooterBar footer;
        private object dataSource;
        private IList list;
        private IBindingList boundList;
        private PropertyDescriptorCollection properties = PropertyDescriptorCollection.Empty;
        private List<TreeListNode> rows = new List<TreeListNode>();
        private bool initializing;
        private bool building;
        private int appliedRowHeight = -1;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            surface = new GridSurface { Dock = DockStyle.Fill };
            footer = new FooterBar(surface, FooterText) { Visible = false };
            Controls.Add(surface);
            Controls.Add(footer);
            surface.Sync = Sync;
            surface.CellValueNeeded += Surface_CellValueNeeded;
            surface.CellPainting += Surface_CellPainting;
            surface.CellMouseClick += Surface_CellMouseClick;
            surface.CellMouseDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.RowIndex < rows.Count && rows[e.RowIndex].HasChildren) rows[e.RowIndex].Expanded = !rows[e.RowIndex].Expanded;
            };
            surface.KeyDown += Surface_KeyDown;
            surface.ColumnWidthChanged += (s, e) =>
            {
                var column = e.Column.Tag as TreeListColumn;
                if (!building && column != null && !OptionsView.AutoWidth) column.Width = e.Column.Width;
            };
            surface.MouseDown += (s, e) => OnMouseDown(Translate(e));
            surface.MouseUp += (s, e) => OnMouseUp(Translate(e));
            surface.DoubleClick += (s, e) => OnDoubleClick(e);
            surface.KeyDown += (s, e) => OnKeyDown(e);
        }

        public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;

        public TreeListColumnCollection Columns { get; private set; }
        public TreeListNodes Nodes { get; } = new TreeListNodes();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public string KeyFieldName { get; set; } = "";
        public string ParentFieldName { get; set; } = "";
        public object SelectImageList { get; set; }
        public object StateImageList { get; set; }
        public int IndicatorWidth { get; set; } = 20;
        public int RowHeight { get; set; } = 22;
        public int FooterPanelHeight { get; set; } = 24;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (boundList != null) boundList.ListChanged -= List_ListChanged;
                list = DataHelper.GetList(value);
                boundList = list as IBindingList;
                if (boundList != null) boundList.ListChanged += List_ListChanged;
                RefreshDataSource();
            }
        }

        public TreeListNode FocusedNode
        {
            get
            {
                int row = surface.CurrentCellAddress.Y;
                return row >= 0 && row < rows.Count ? rows[row] : null;
            }
            set
            {
                for (var parent = value == null ? null : value.ParentNode; parent != null; parent = parent.ParentNode) parent.Expanded = true;
                int row = rows.IndexOf(value);
                if (row >= 0 && surface.Columns.Count > 0) surface.CurrentCell = surface[Math.Max(0, surface.CurrentCellAddress.X), row];
            }
        }

        private MouseEventArgs Translate(MouseEventArgs e)
        {
            Point p = PointToClient(surface.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        public virtual void BeginInit()
        {
            initializing = true;
        }

        public virtual void EndInit()
        {
            initializing = false;
            RefreshDataSource();
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node == null ? null : node.Record;
        }

        internal object GetValue(object record, string fieldName)
        {
            var property = string.IsNullOrEmpty(fieldName) ? null : properties.Find(fieldName, true);
            return record == null || property == null ? null : property.GetValue(record);
        }

        internal Type PropertyType(string fieldName)
        {
            var property = string.IsNullOrEmpty(fieldName) ? null : properties.Find(fieldName, true);
            return property == null ? typeof(object) : property.PropertyType;
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (InvokeRequired) BeginInvoke(new Action(RefreshDataSource));
            else RefreshDataSource();
        }

        // Rebuilds the nodes from the data source, keeping the expanded and checked nodes by key.
        public void RefreshDataSource()
        {
            if (initializing) return;
            var expanded = new HashSet<object>();
            var checkedKeys = new Dictionary<object, CheckState>();
            foreach (var node in AllNodes())
            {
                object key = GetValue(node.Record, KeyFieldName) ?? node.Record;
                if (node.Expanded) expanded.Add(key);
                if (node.CheckState != CheckState.Unchecked) checkedKeys[key] = node.CheckState;
            }
            properties = DataHelper.GetProperties(list);
            if (Columns.Count == 0) PopulateColumns();
            Nodes.Clear();
            var byKey = new Dictionary<object, TreeListNode>();
            var records = list == null ? new List<object>() : list.Cast<object>().ToList();
            var pending = new List<Tuple<object, object>>();
            foreach (object record in records)
            {
                object key = GetValue(record, KeyFieldName);
                pending.Add(Tuple.Create(record, GetValue(record, ParentFieldName)));
                if (key != null && !(key is DBNull) && !byKey.ContainsKey(key)) byKey[key] = null;
            }
            // parents first: a record whose parent key is unknown (or its own) is a root
            var placed = new Dictionary<object, TreeListNode>();
            bool progress = true;
            while (pending.Count > 0 && progress)
            {
                progress = false;
                foreach (var item in pending.ToList())
                {
                    object key = GetValue(item.Item1, KeyFieldName), parentKey = item.Item2;
                    bool root = parentKey == null || parentKey is DBNull || !byKey.ContainsKey(parentKey) || Equals(parentKey, key);
                    TreeListNode parent;
                    if (!root && !placed.TryGetValue(parentKey, out parent)) continue;
                    parent = root ? null : placed[parentKey];
                    var node = new TreeListNode(this, item.Item1, parent);
                    (parent == null ? Nodes : parent.Nodes).Add(node);
                    if (key != null && !(key is DBNull) && !placed.ContainsKey(key)) placed[key] = node;
                    pending.Remove(item);
                    progress = true;
                }
            }
            foreach (var item in pending) Nodes.Add(new TreeListNode(this, item.Item1, null));
            foreach (var node in AllNodes())
            {
                object key = GetValue(node.Record, KeyFieldName) ?? node.Record;
                CheckState state;
                if (checkedKeys.TryGetValue(key, out state)) node.CheckState = state;
                if (expanded.Contains(key)) node.Expanded = true;
            }
            BuildColumns();
            RefreshRows();
        }

        internal IEnumerable<TreeListNode> AllNodes()
        {
            var stack = new Stack<TreeListNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                foreach (var child in node.Nodes.Reverse()) stack.Push(child);
            }
        }

        private void PopulateColumns()
        {
            foreach (PropertyDescriptor property in properties)
            {
                if (property.Name == KeyFieldName || property.Name == ParentFieldName) continue;
                if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(byte[])) continue;
                var column = new TreeListColumn { Name = "col" + property.Name, FieldName = property.Name, Caption = property.DisplayName };
                Columns.Add(column);
                column.Visible = true;
            }
        }

        // The visible (expanded) nodes become the surface's rows.
        internal void RefreshRows()
        {
            var focused = FocusedNode;
            rows = new List<TreeListNode>();
            var stack = new Stack<TreeListNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                rows.Add(node);
                if (node.Expanded) foreach (var child in node.Nodes.Reverse()) stack.Push(child);
            }
            if (surface.Columns.Count > 0)
            {
                surface.RowCount = 0;
                surface.RowTemplate.Height = Math.Max(4, RowHeight);
                appliedRowHeight = RowHeight;
                surface.RowCount = rows.Count;
                if (focused != null && rows.Contains(focused)) FocusedNode = focused;
            }
            Invalidate(true);
        }

        internal void OnColumnChanged()
        {
            if (!initializing && !surface.Painting) BuildColumns();
        }

        private void BuildColumns()
        {
            if (initializing) return;
            building = true;
            try
            {
                surface.Columns.Clear();
                var visible = ColumnOrder.Ordered(Columns);
                DataGridViewColumn lastLeft = null;
                foreach (var column in visible.Where(c => c.Fixed == FixedStyle.Left).Concat(visible.Where(c => c.Fixed == FixedStyle.None))
                    .Concat(visible.Where(c => c.Fixed == FixedStyle.Right)))
                {
                    var target = new DataGridViewTextBoxColumn { Tag = column, Name = column.Name, HeaderText = column.DisplayCaption, Width = column.Width,
                        FillWeight = Math.Max(1, column.Width), SortMode = DataGridViewColumnSortMode.NotSortable, MinimumWidth = 10 };
                    if (DataHelper.IsNumeric(column.ColumnType)) target.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    surface.Columns.Add(target);
                    if (column.Fixed == FixedStyle.Left) lastLeft = target;
                }
                if (lastLeft != null) lastLeft.Frozen = true;
                if (OptionsView.AutoWidth)
                {
                    for (int i = lastLeft == null ? 0 : lastLeft.Index + 1; i < surface.Columns.Count; i++) surface.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
            finally
            {
                building = false;
            }
            if (surface.RowCount != rows.Count) RefreshRows();
        }

        private void Sync()
        {
            if (surface.RowHeadersWidth != Math.Max(4, IndicatorWidth)) surface.RowHeadersWidth = Math.Max(4, IndicatorWidth);
            Font headerFont = Appearance.HeaderPanel.Font;
            if (!Equals(surface.ColumnHeadersDefaultCellStyle.Font, headerFont))
            {
                surface.ColumnHeadersDefaultCellStyle.Font = headerFont;
                surface.ColumnHeadersHeight = headerFont.Height + 10;
            }
            if (!Equals(surface.DefaultCellStyle.Font, Appearance.Row.Font)) surface.DefaultCellStyle.Font = Appearance.Row.Font;
            Color back = Appearance.Row.Options.UseBackColor && !Appearance.Row.BackColor.IsEmpty ? Appearance.Row.BackColor : SystemColors.Window;
            if (surface.DefaultCellStyle.BackColor != back) surface.DefaultCellStyle.BackColor = back;
            var border = OptionsView.ShowHorzLines && OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single
                : OptionsView.ShowHorzLines ? DataGridViewCellBorderStyle.SingleHorizontal
                : OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            if (surface.CellBorderStyle != border) surface.CellBorderStyle = border;
            footer.Visible = OptionsView.ShowSummaryFooter;
            if (footer.Height != FooterPanelHeight) footer.Height = Math.Max(4, FooterPanelHeight);
            Color footerBack = Appearance.FooterPanel.Options.UseBackColor && !Appearance.FooterPanel.BackColor.IsEmpty ? Appearance.FooterPanel.BackColor : SystemColors.Control;
            if (footer.BackColor != footerBack) footer.BackColor = footerBack;
            if (!Equals(footer.Font, Appearance.FooterPanel.Font)) footer.Font = Appearance.FooterPanel.Font;
            if (appliedRowHeight != RowHeight || surface.Columns.Count > 0 && surface.RowCount != rows.Count) BeginInvoke(new Action(RefreshRows));
        }

        private void Surface_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var column = surface.Columns[e.ColumnIndex].Tag as TreeListColumn;
            e.Value = e.RowIndex < rows.Count ? DataHelper.Format(rows[e.RowIndex].GetValue(column), null, null) : null;
        }

        // Left part of the first column: indent, expand button, check box, state and select images.
        private Rectangle[] TreeParts(Rectangle cell, TreeListNode node)
        {
            int x = cell.X + 2 + node.Level * Indent, y = cell.Y + cell.Height / 2;
            var expand = new Rectangle(x + (Indent - Glyph) / 2, y - Glyph / 2, Glyph, Glyph);
            x += Indent;
            var check = OptionsView.ShowCheckBoxes ? new Rectangle(x, y - CheckSize / 2, CheckSize, CheckSize) : Rectangle.Empty;
            if (OptionsView.ShowCheckBoxes) x += CheckSize + 3;
            return new[] { expand, check, new Rectangle(x, cell.Y, cell.Right - x, cell.Height) };
        }

        private void Surface_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= rows.Count || e.ColumnIndex != 0) return;
            var node = rows[e.RowIndex];
            var parts = TreeParts(e.CellBounds, node);
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            Graphics g = e.Graphics;
            if (node.HasChildren)
            {
                Rectangle box = parts[0];
                g.FillRectangle(SystemBrushes.Window, box);
                g.DrawRectangle(SystemPens.ControlDark, box);
                g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + box.Height / 2, box.Right - 2, box.Y + box.Height / 2);
                if (!node.Expanded) g.DrawLine(SystemPens.ControlText, box.X + box.Width / 2, box.Y + 2, box.X + box.Width / 2, box.Bottom - 2);
            }
            if (OptionsView.ShowCheckBoxes)
            {
                var state = node.CheckState == CheckState.Checked ? ButtonState.Checked : node.CheckState == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
                ControlPaint.DrawCheckBox(g, parts[1], state | ButtonState.Flat);
            }
            Rectangle text = parts[2];
            // Both indices start at -1, so a node shows no image unless a CustomDrawNodeImages
            // handler sets one; the real TreeList starts them from the node's own image indices.
            var args = new CustomDrawNodeImagesEventArgs(node, -1, -1);
            CustomDrawNodeImages?.Invoke(this, args);
            foreach (var image in new[] { ImageOf(StateImageList, args.StateImageIndex), ImageOf(SelectImageList, args.SelectImageIndex) })
            {
                if (image == null) continue;
                g.DrawImage(image, text.X, text.Y + (text.Height - image.Height) / 2, image.Width, image.Height);
                text = new Rectangle(text.X + image.Width + 2, text.Y, Math.Max(0, text.Width - image.Width - 2), text.Height);
            }
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            TextRenderer.DrawText(g, Convert.ToString(e.FormattedValue), e.CellStyle.Font, text, selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            e.Handled = true;
        }

        /// <summary>
        /// Only a WinForms ImageList yields images in this stub; the real TreeList also accepts
        /// DevExpress image collections such as ImageCollection.
        /// </summary>
        private static Image ImageOf(object imageList, int index)
        {
            var images = imageList as ImageList;
            return images != null && index >= 0 && index < images.Images.Count ? images.Images[index] : null;
        }

        private void Surface_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.RowIndex >= rows.Count || e.ColumnIndex != 0) return;
            var node = rows[e.RowIndex];
            var cell = surface.GetCellDisplayRectangle(0, e.RowIndex, false);
            var parts = TreeParts(new Rectangle(0, 0, cell.Width, cell.Height), node);
            if (node.HasChildren && e.X < parts[0].Right + 2) node.Expanded = !node.Expanded;
            else if (OptionsView.ShowCheckBoxes && parts[1].Contains(e.X, parts[1].Y)) ToggleCheck(node);
        }

        private void Surface_KeyDown(object sender, KeyEventArgs e)
        {
            var node = FocusedNode;
            if (node == null) return;
            if (e.KeyCode == Keys.Right && node.HasChildren) node.Expanded = true;
            else if (e.KeyCode == Keys.Left && node.HasChildren && node.Expanded) node.Expanded = false;
            else if (e.KeyCode == Keys.Space && OptionsView.ShowCheckBoxes) ToggleCheck(node);
            else return;
            e.Handled = true;
        }

        // A click checks or unchecks the node with all its children; parents show whether all, some or none are checked.
        private void ToggleCheck(TreeListNode node)
        {
            // Checking here always spreads down to every child and up through the parents; the
            // real TreeList does that only when OptionsBehavior.AllowRecursiveNodeChecking is on,
            // and otherwise changes just the clicked node.
            CheckState state = node.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            var stack = new Stack<TreeListNode>();
            stack.Push(node);
            while (stack.Count > 0)
            {
                var current = stack.Pop();
                current.CheckState = state;
                foreach (var child in current.Nodes) stack.Push(child);
            }
            for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
            {
                parent.CheckState = parent.Nodes.All(n => n.CheckState == CheckState.Checked) ? CheckState.Checked
                    : parent.Nodes.All(n => n.CheckState == CheckState.Unchecked) ? CheckState.Unchecked : CheckState.Indeterminate;
            }
        }

        private string FooterText(DataGridViewColumn target)
        {
            var column = target.Tag as TreeListColumn;
            if (column == null || column.SummaryFooter == SummaryItemType.None) return null;
            // A Custom summary shows the format string as it stands; the real TreeList gets a
            // custom value through its GetCustomSummaryValue event.
            if (column.SummaryFooter == SummaryItemType.Custom) return column.SummaryFooterStrFormat;
            object value = DataHelper.Summary((int)column.SummaryFooter, AllNodes().Select(n => n.GetValue(column)));
            return DataHelper.FormatSummary(column.SummaryFooterStrFormat, value);
        }

        /// <summary>
        /// The options argument is ignored here and in the restore methods, so every layout setting
        /// is always written and read back; the real control uses it to choose which settings take
        /// part.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options = null)
        {
            LayoutXml.WriteFile(SaveLayout(), xmlFile);
        }

        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options = null)
        {
            LayoutXml.Write(SaveLayout(), stream);
        }

        public void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options = null)
        {
            RestoreLayout(LayoutXml.ReadFile(xmlFile));
        }

        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options = null)
        {
            RestoreLayout(LayoutXml.Read(stream));
        }

        private XElement SaveLayout()
        {
            var layout = new XElement("TreeList");
            LayoutXml.Set(layout, "IndicatorWidth", IndicatorWidth);
            LayoutXml.Set(layout, "RowHeight", RowHeight);
            LayoutXml.Set(layout, "FooterPanelHeight", FooterPanelHeight);
            layout.Add(LayoutXml.Options("OptionsView", OptionsView));
            layout.Add(new XElement("Appearance", LayoutXml.Appearance("HeaderPanel", Appearance.HeaderPanel), LayoutXml.Appearance("Row", Appearance.Row),
                LayoutXml.Appearance("FooterPanel", Appearance.FooterPanel)));
            var columns = new XElement("Columns");
            foreach (TreeListColumn column in Columns)
            {
                var c = new XElement("Column");
                LayoutXml.Set(c, "Name", column.Name);
                LayoutXml.Set(c, "FieldName", column.FieldName);
                LayoutXml.Set(c, "Caption", column.Caption);
                LayoutXml.Set(c, "Visible", column.Visible);
                LayoutXml.Set(c, "VisibleIndex", column.VisibleIndex);
                LayoutXml.Set(c, "Width", column.Width);
                LayoutXml.Set(c, "Fixed", column.Fixed);
                LayoutXml.Set(c, "SummaryFooter", column.SummaryFooter);
                LayoutXml.Set(c, "SummaryFooterStrFormat", column.SummaryFooterStrFormat);
                LayoutXml.Set(c, "FilterPopupMode", column.OptionsFilter.FilterPopupMode);
                LayoutXml.Set(c, "FilterMode", column.FilterMode);
                columns.Add(c);
            }
            layout.Add(columns);
            return layout;
        }

        private void RestoreLayout(XElement layout)
        {
            IndicatorWidth = LayoutXml.Get(layout, "IndicatorWidth", IndicatorWidth);
            RowHeight = LayoutXml.Get(layout, "RowHeight", RowHeight);
            FooterPanelHeight = LayoutXml.Get(layout, "FooterPanelHeight", FooterPanelHeight);
            LayoutXml.RestoreOptions(layout.Element("OptionsView"), OptionsView);
            var appearance = layout.Element("Appearance");
            if (appearance != null)
            {
                LayoutXml.RestoreAppearance(appearance.Element("HeaderPanel"), Appearance.HeaderPanel);
                LayoutXml.RestoreAppearance(appearance.Element("Row"), Appearance.Row);
                LayoutXml.RestoreAppearance(appearance.Element("FooterPanel"), Appearance.FooterPanel);
            }
            var visible = new List<Tuple<int, TreeListColumn>>();
            foreach (var c in layout.Element("Columns")?.Elements("Column") ?? Enumerable.Empty<XElement>())
            {
                string name = LayoutXml.Get(c, "Name", ""), fieldName = LayoutXml.Get(c, "FieldName", "");
                var column = Columns.FirstOrDefault(x => name.Length > 0 && x.Name == name) ?? Columns[fieldName];
                if (column == null)
                {
                    column = new TreeListColumn { Name = name, FieldName = fieldName };
                    Columns.Add(column);
                }
                column.Caption = LayoutXml.Get(c, "Caption", column.Caption);
                column.Width = LayoutXml.Get(c, "Width", column.Width);
                column.Fixed = LayoutXml.Get(c, "Fixed", column.Fixed);
                column.SummaryFooter = LayoutXml.Get(c, "SummaryFooter", column.SummaryFooter);
                column.SummaryFooterStrFormat = LayoutXml.Get(c, "SummaryFooterStrFormat", column.SummaryFooterStrFormat);
                column.OptionsFilter.FilterPopupMode = LayoutXml.Get(c, "FilterPopupMode", column.OptionsFilter.FilterPopupMode);
                column.FilterMode = LayoutXml.Get(c, "FilterMode", column.FilterMode);
                if (LayoutXml.Get(c, "Visible", column.Visible)) visible.Add(Tuple.Create(LayoutXml.Get(c, "VisibleIndex", int.MaxValue), column));
                else column.Visible = false;
            }
            int index = 0;
            foreach (var item in visible.OrderBy(v => v.Item1)) item.Item2.VisibleIndex = index++;
            BuildColumns();
            Invalidate(true);
        }
    }
}
