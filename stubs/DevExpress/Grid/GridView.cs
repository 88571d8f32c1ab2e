// Stand-in for DevExpress XtraGrid GridView (not served by any registry): a table view drawn on a DataGridView in
// virtual mode, with row indicator, footer summaries, sorting and filtering by column headers, in-place editors,
// selection, hit testing, custom-draw events and export to an .xls workbook (NPOI).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Only four hit properties are filled in by this stub. XtraGrid's GridHitInfo also reports the
    /// kind of element hit (HitTest) and further flags such as InRowCell.
    /// </summary>
    public class GridHitInfo
    {
        public bool InColumn { get; internal set; }
        public bool InRow { get; internal set; }
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; }
    }

    public class IndicatorObjectInfoArgs
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool IsRowIndicator { get; internal set; }
        public string DisplayText { get; set; } = "";
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridOptionsView
    {
        public bool ShowFooter { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        /// <summary>
        /// This view's host holds only the grid surface and the footer. Setting ShowGroupPanel or
        /// ShowDetailButtons therefore changes nothing on screen, unlike XtraGrid, which shows or
        /// hides the group panel and the detail buttons.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool ShowAllTableValuesInCheckedFilterPopup { get; set; } = true;
        public bool ShowAllTableValuesInFilterPopup { get; set; }
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowFilterIncrementalSearch { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool AllowMultiSelectInCheckedFilterPopup { get; set; } = true;
        public bool FilterEditorUseMenuForOperandsAndOperators { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowSplitItem { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>
    /// These args carry no Handled flag. A handler cannot take over the indicator drawing as it can
    /// in XtraGrid. Only the DisplayText and Appearance.Font it leaves in Info affect what is
    /// painted.
    /// </summary>
    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        internal RowIndicatorCustomDrawEventArgs(Graphics graphics, Rectangle bounds, int rowHandle, IndicatorObjectInfoArgs info)
        {
            Graphics = graphics;
            Bounds = bounds;
            RowHandle = rowHandle;
            Info = info;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public int RowHandle { get; private set; }
        public IndicatorObjectInfoArgs Info { get; private set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    /// <summary>
    /// These args have no Handled flag, unlike XtraGrid's. Here the default header and the filter
    /// glyph are already painted before the handler runs, so a handler can only draw on top of
    /// them.
    /// </summary>
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        internal ColumnHeaderCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridColumn column)
        {
            Graphics = graphics;
            Bounds = bounds;
            Column = column;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public GridColumn Column { get; private set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class GridView : ColumnView
    {
        private const int FilterButtonWidth = 14;
        internal readonly Panel Host;
        internal readonly GridSurface Surface;
        private readonly FooterBar footer;
        private bool building;
        private bool showingFocus;
        private bool rowsPending;
        private bool mouseOnCurrentCell;
        private int appliedRowHeight = -1;
        private bool builtAutoWidth;
        private bool columnsPending;

        public GridView()
        {
            Surface = new GridSurface { Dock = DockStyle.Fill };
            footer = new FooterBar(Surface, FooterText) { Visible = false };
            Host = new Panel { Dock = DockStyle.Fill };
            Host.Controls.Add(Surface);
            Host.Controls.Add(footer);
            Surface.Sync = Sync;
            Surface.CellValueNeeded += Surface_CellValueNeeded;
            Surface.CellFormatting += Surface_CellFormatting;
            Surface.CellPainting += Surface_CellPainting;
            Surface.CurrentCellChanged += Surface_CurrentCellChanged;
            Surface.CellMouseDown += (s, e) => mouseOnCurrentCell = e.Button == MouseButtons.Left && Surface.CurrentCellAddress == new Point(e.ColumnIndex, e.RowIndex);
            Surface.CellMouseClick += Surface_CellMouseClick;
            Surface.ColumnHeaderMouseClick += Surface_ColumnHeaderMouseClick;
            Surface.ColumnWidthChanged += Surface_ColumnWidthChanged;
            Surface.KeyDown += Surface_KeyDown;
            Surface.KeyPress += Surface_KeyPress;
            Surface.Scroll += (s, e) => CloseEditor(true);
            WireInput(Surface);
        }

        public event RowCellStyleEventHandler RowCellStyle;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        /// <summary>
        /// XtraGrid's IndicatorWidth and RowHeight default to -1, meaning an automatic size. This
        /// stub starts from fixed pixel sizes and raises any value below 4 to 4, so a width or
        /// height of -1 gives a 4-pixel indicator or row.
        /// </summary>
        public int IndicatorWidth { get; set; } = 30;
        public int RowHeight { get; set; } = 22;
        public int FooterPanelHeight { get; set; } = 24;

        internal override Control ViewControl => Host;

        private bool ShowsNewItemRow => OptionsView.NewItemRowPosition != NewItemRowPosition.None && Editable && CanAddRows;

        // Option switches set on the view reach the DataGridView here (before painting and input).
        private void Sync()
        {
            Surface.MultiSelect = OptionsSelection.MultiSelect;
            var mode = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            if (Surface.SelectionMode != mode) Surface.SelectionMode = mode;
            Surface.ClipboardCopyMode = OptionsBehavior.CopyToClipboardWithColumnHeaders
                ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            int indicator = Math.Max(4, IndicatorWidth);
            if (Surface.RowHeadersWidth != indicator) Surface.RowHeadersWidth = indicator;
            if (builtAutoWidth != OptionsView.ColumnAutoWidth) OnColumnChanged();
            Font headerFont = Appearance.HeaderPanel.Font;
            if (!Equals(Surface.ColumnHeadersDefaultCellStyle.Font, headerFont))
            {
                Surface.ColumnHeadersDefaultCellStyle.Font = headerFont;
                Surface.ColumnHeadersHeight = headerFont.Height + 10;
            }
            Font rowFont = Appearance.Row.Font;
            if (!Equals(Surface.DefaultCellStyle.Font, rowFont)) Surface.DefaultCellStyle.Font = rowFont;
            Color back = Appearance.Row.Options.UseBackColor && !Appearance.Row.BackColor.IsEmpty ? Appearance.Row.BackColor : SystemColors.Window;
            if (Surface.DefaultCellStyle.BackColor != back) Surface.DefaultCellStyle.BackColor = back;
            // FocusedCell's back color becomes the selection color of every selected cell here. In
            // XtraGrid it colors only the focused cell.
            Color focused = Appearance.FocusedCell.Options.UseBackColor && !Appearance.FocusedCell.BackColor.IsEmpty ? Appearance.FocusedCell.BackColor : SystemColors.Highlight;
            if (Surface.DefaultCellStyle.SelectionBackColor != focused) Surface.DefaultCellStyle.SelectionBackColor = focused;
            footer.Visible = OptionsView.ShowFooter;
            if (footer.Height != FooterPanelHeight) footer.Height = Math.Max(4, FooterPanelHeight);
            Color footerBack = Appearance.FooterPanel.Options.UseBackColor && !Appearance.FooterPanel.BackColor.IsEmpty ? Appearance.FooterPanel.BackColor : SystemColors.Control;
            if (footer.BackColor != footerBack) footer.BackColor = footerBack;
            if (!Equals(footer.Font, Appearance.FooterPanel.Font)) footer.Font = Appearance.FooterPanel.Font;
            if (Surface.Columns.Count > 0 && (appliedRowHeight != RowHeight || Surface.RowCount != RowCount + (ShowsNewItemRow ? 1 : 0))) PostRowCount();
        }

        private void PostRowCount()
        {
            if (rowsPending || !Surface.IsHandleCreated) return;
            rowsPending = true;
            Surface.BeginInvoke(new Action(UpdateRowCount));
        }

        private void UpdateRowCount()
        {
            rowsPending = false;
            if (Initializing) return;
            int count = RowCount + (ShowsNewItemRow ? 1 : 0);
            showingFocus = true;
            try
            {
                if (appliedRowHeight != RowHeight)
                {
                    appliedRowHeight = RowHeight;
                    Surface.RowTemplate.Height = Math.Max(4, RowHeight);
                    Surface.RowCount = 0;
                }
                if (Surface.Columns.Count > 0 && Surface.RowCount != count) Surface.RowCount = count;
            }
            finally
            {
                showingFocus = false;
            }
            ShowFocusedRow();
            Host.Invalidate(true);
        }

        internal override void OnRowsChanged()
        {
            if (Surface.Painting) PostRowCount();
            else UpdateRowCount();
        }

        internal override void OnColumnChanged()
        {
            if (Initializing) return;
            if (!Surface.Painting) BuildColumns();
            else if (!columnsPending)
            {
                columnsPending = true;
                Host.BeginInvoke(new Action(BuildColumns));
            }
        }

        internal virtual IEnumerable<GridColumn> DisplayColumns()
        {
            var visible = ColumnOrder.Ordered(Columns);
            return visible.Where(c => c.Fixed == FixedStyle.Left).Concat(visible.Where(c => c.Fixed == FixedStyle.None))
                .Concat(visible.Where(c => c.Fixed == FixedStyle.Right));
        }

        internal virtual bool IsFixedLeft(GridColumn column)
        {
            return column.Fixed == FixedStyle.Left;
        }

        private static bool IsCheck(GridColumn column)
        {
            Type type = Nullable.GetUnderlyingType(column.ColumnType) ?? column.ColumnType;
            return column.ColumnEdit is RepositoryItemCheckEdit || (column.ColumnEdit == null && type == typeof(bool));
        }

        private static bool IsImage(GridColumn column)
        {
            return column.ColumnEdit is RepositoryItemPictureEdit || (column.ColumnEdit == null && DataHelper.IsImageType(column.ColumnType));
        }

        private void BuildColumns()
        {
            columnsPending = false;
            if (Initializing) return;
            building = true;
            try
            {
                int first = Surface.FirstDisplayedScrollingColumnIndex;
                Surface.Columns.Clear();
                DataGridViewColumn lastLeft = null;
                foreach (GridColumn column in DisplayColumns())
                {
                    DataGridViewColumn target = IsCheck(column) ? new DataGridViewCheckBoxColumn()
                        : IsImage(column) ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom }
                        : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    target.Tag = column;
                    target.Name = column.Name;
                    target.HeaderText = column.DisplayCaption;
                    target.SortMode = DataGridViewColumnSortMode.Programmatic;
                    target.MinimumWidth = 10;
                    target.Width = column.Width;
                    target.FillWeight = Math.Max(1, column.Width);
                    if (target is DataGridViewImageColumn) target.DefaultCellStyle.NullValue = null;
                    if (DataHelper.IsNumeric(column.ColumnType)) target.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    var order = column.SortOrder;
                    target.HeaderCell.SortGlyphDirection = order == ColumnSortOrder.Ascending ? SortOrder.Ascending
                        : order == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                    Surface.Columns.Add(target);
                    if (IsFixedLeft(column)) lastLeft = target;
                }
                if (lastLeft != null) lastLeft.Frozen = true;
                builtAutoWidth = OptionsView.ColumnAutoWidth;
                if (builtAutoWidth)
                {
                    for (int i = lastLeft == null ? 0 : lastLeft.Index + 1; i < Surface.Columns.Count; i++) Surface.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                if (first > 0 && first < Surface.Columns.Count) Surface.FirstDisplayedScrollingColumnIndex = first;
            }
            finally
            {
                building = false;
            }
            UpdateRowCount();
        }

        internal GridColumn ColumnAt(int index)
        {
            return index >= 0 && index < Surface.Columns.Count ? (GridColumn)Surface.Columns[index].Tag : null;
        }

        private int RowHandleAt(int rowIndex)
        {
            return rowIndex >= RowCount ? NewItemRowHandle : rowIndex;
        }

        private void Surface_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            object value = e.RowIndex < RowCount ? GetRowCellValue(e.RowIndex, column) : null;
            if (Surface.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) e.Value = value is bool && (bool)value;
            else if (Surface.Columns[e.ColumnIndex] is DataGridViewImageColumn) e.Value = DataHelper.ToImage(value);
            else e.Value = value;
        }

        private void Surface_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || e.RowIndex < 0) return;
            if (Surface.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                e.Value = GetDisplayText(column, e.Value);
                e.FormattingApplied = true;
            }
            if (column.AppearanceCell.Options.UseBackColor && !column.AppearanceCell.BackColor.IsEmpty) e.CellStyle.BackColor = column.AppearanceCell.BackColor;
            if (RowCellStyle == null || e.RowIndex >= RowCount) return;
            var appearance = new AppearanceObject();
            RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, column, appearance));
            // Of the appearance a RowCellStyle handler sets, only BackColor, ForeColor and Font
            // reach the cell. Other settings such as BackColor2 or text alignment are ignored,
            // unlike XtraGrid, which applies them.
            if (appearance.Options.UseBackColor) e.CellStyle.BackColor = appearance.BackColor;
            if (appearance.Options.UseForeColor) e.CellStyle.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont) e.CellStyle.Font = appearance.Font;
        }

        private void Surface_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex >= 0)
            {
                GridColumn column = ColumnAt(e.ColumnIndex);
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                if (OptionsCustomization.AllowFilter)
                {
                    bool filtered = !ReferenceEquals(column.FilterInfo.FilterCriteria, null);
                    int x = e.CellBounds.Right - FilterButtonWidth + 2, y = e.CellBounds.Top + e.CellBounds.Height / 2 - 2;
                    using (var brush = new SolidBrush(filtered ? Color.RoyalBlue : Color.Gray))
                    {
                        e.Graphics.FillPolygon(brush, new[] { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 5) });
                    }
                }
                CustomDrawColumnHeader?.Invoke(this, new ColumnHeaderCustomDrawEventArgs(e.Graphics, e.CellBounds, column));
                e.Handled = true;
            }
            else if (e.ColumnIndex == -1 && e.RowIndex >= 0)
            {
                var info = new IndicatorObjectInfoArgs { IsRowIndicator = true, DisplayText = e.RowIndex >= RowCount ? "*" : "" };
                info.Appearance.Font = Appearance.HeaderPanel.Font;
                CustomDrawRowIndicator?.Invoke(this, new RowIndicatorCustomDrawEventArgs(e.Graphics, e.CellBounds, RowHandleAt(e.RowIndex), info));
                if (string.IsNullOrEmpty(info.DisplayText))
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                }
                else
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                    TextRenderer.DrawText(e.Graphics, info.DisplayText, info.Appearance.Font, e.CellBounds, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
                e.Handled = true;
            }
        }

        private void Surface_CurrentCellChanged(object sender, EventArgs e)
        {
            if (building || showingFocus) return;
            Point cell = Surface.CurrentCellAddress;
            if (cell.Y < 0) return;
            FocusedColumn = ColumnAt(cell.X);
            SetFocusedRow(RowHandleAt(cell.Y));
        }

        protected override void ShowFocusedRow()
        {
            int row = FocusedRowHandle == NewItemRowHandle ? RowCount : FocusedRowHandle;
            if (showingFocus || row < 0 || row >= Surface.RowCount || Surface.Columns.Count == 0) return;
            int column = Surface.CurrentCellAddress.X;
            if (FocusedColumn != null)
            {
                var target = Surface.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == FocusedColumn);
                if (target != null) column = target.Index;
            }
            if (column < 0 || column >= Surface.Columns.Count) column = 0;
            if (Surface.CurrentCellAddress == new Point(column, row)) return;
            showingFocus = true;
            try
            {
                Surface.CurrentCell = Surface[column, row];
            }
            catch (InvalidOperationException)
            {
                // the surface refuses while it is busy (e.g. during its own layout); focus stays on the view's side
            }
            finally
            {
                showingFocus = false;
            }
        }

        private void OpenEditor(int columnIndex, int rowIndex, string typed)
        {
            GridColumn column = ColumnAt(columnIndex);
            if (column == null || rowIndex < 0 || IsImage(column)) return;
            Rectangle bounds = Surface.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            if (bounds.Width <= 0) return;
            ShowEditor(Surface, bounds, RowHandleAt(rowIndex), column, typed);
        }

        private void ToggleCheck(int columnIndex, int rowIndex)
        {
            GridColumn column = ColumnAt(columnIndex);
            int handle = RowHandleAt(rowIndex);
            if (!CanEdit(handle, column)) return;
            object value = GetRowCellValue(handle, column);
            SetRowCellValue(handle, column, !(value is bool && (bool)value));
        }

        private void Surface_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (Surface.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) ToggleCheck(e.ColumnIndex, e.RowIndex);
            else if (mouseOnCurrentCell) OpenEditor(e.ColumnIndex, e.RowIndex, null);
        }

        private void Surface_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled) return;
            Point cell = Surface.CurrentCellAddress;
            if (e.KeyCode == Keys.F2 && cell.Y >= 0)
            {
                OpenEditor(cell.X, cell.Y, null);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Space && cell.X >= 0 && cell.Y >= 0 && Surface.Columns[cell.X] is DataGridViewCheckBoxColumn)
            {
                ToggleCheck(cell.X, cell.Y);
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.C))
            {
                // The selection goes to the clipboard as ClipboardCopyMode says (with or without the column headers).
                DataObject content = Surface.GetClipboardContent();
                if (content != null) Clipboard.SetDataObject(content, true);
                e.Handled = true;
            }
        }

        private void Surface_KeyPress(object sender, KeyPressEventArgs e)
        {
            Point cell = Surface.CurrentCellAddress;
            if (e.Handled || char.IsControl(e.KeyChar) || cell.Y < 0 || cell.X < 0) return;
            if (Surface.Columns[cell.X] is DataGridViewCheckBoxColumn) return;
            OpenEditor(cell.X, cell.Y, e.KeyChar.ToString());
            e.Handled = true;
        }

        private void Surface_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (e.Button != MouseButtons.Left || column == null || !CloseEditor(true)) return;
            int width = Surface.Columns[e.ColumnIndex].Width;
            if (OptionsCustomization.AllowFilter && e.X >= width - FilterButtonWidth)
            {
                FilterPopup.Show(this, column, Surface.PointToScreen(Surface.GetCellDisplayRectangle(e.ColumnIndex, -1, false).Location));
            }
            else if (OptionsCustomization.AllowSort)
            {
                // A plain click only flips between ascending and descending. Unlike XtraGrid,
                // Ctrl+click does not clear the column's sort here.
                var next = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                SortBy(column, next, (Control.ModifierKeys & Keys.Shift) != 0);
            }
        }

        private void Surface_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            GridColumn column = e.Column.Tag as GridColumn;
            if (!building && column != null && !OptionsView.ColumnAutoWidth) column.SetWidthFromUser(e.Column.Width);
        }

        internal string FooterText(DataGridViewColumn target)
        {
            GridColumn column = target.Tag as GridColumn;
            GridSummaryItem item = column == null ? null : column.SummaryItem;
            if (item == null || item.SummaryType == SummaryItemType.None) return null;
            if (item.SummaryType == SummaryItemType.Custom) return item.DisplayFormat;
            GridColumn source = string.IsNullOrEmpty(item.FieldName) ? column : Columns.ColumnByFieldName(item.FieldName) ?? column;
            object value = DataHelper.Summary((int)item.SummaryType, Enumerable.Range(0, RowCount).Select(h => GetRowCellValue(h, source)));
            return DataHelper.FormatSummary(item.DisplayFormat, value);
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            Point p = GridControl == null ? pt : Surface.PointToClient(GridControl.PointToScreen(pt));
            var hit = Surface.HitTest(p.X, p.Y);
            return new GridHitInfo
            {
                InColumn = hit.Type == DataGridViewHitTestType.ColumnHeader,
                InRow = hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader,
                Column = ColumnAt(hit.ColumnIndex),
                RowHandle = hit.RowIndex >= 0 ? RowHandleAt(hit.RowIndex) : InvalidRowHandle
            };
        }

        public override int[] GetSelectedRows()
        {
            Sync();
            if (!OptionsSelection.MultiSelect) return FocusedRowHandle >= 0 ? new[] { FocusedRowHandle } : new int[0];
            IEnumerable<int> rows = Surface.SelectionMode == DataGridViewSelectionMode.FullRowSelect
                ? Surface.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)
                : Surface.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex);
            return rows.Where(r => r >= 0 && r < RowCount).Distinct().OrderBy(r => r).ToArray();
        }

        public override void SelectRow(int rowHandle)
        {
            Sync();
            if (rowHandle < 0 || rowHandle >= Surface.RowCount) return;
            if (Surface.SelectionMode == DataGridViewSelectionMode.FullRowSelect) Surface.Rows[rowHandle].Selected = true;
            else foreach (DataGridViewCell cell in Surface.Rows[rowHandle].Cells) cell.Selected = true;
        }

        public override bool IsRowSelected(int rowHandle)
        {
            if (!OptionsSelection.MultiSelect) return rowHandle == FocusedRowHandle;
            return rowHandle >= 0 && rowHandle < Surface.RowCount && (Surface.Rows.GetRowState(rowHandle) & DataGridViewElementStates.Selected) != 0;
        }

        public bool IsCellSelected(int rowHandle, GridColumn column)
        {
            if (IsRowSelected(rowHandle)) return true;
            return Surface.SelectionMode == DataGridViewSelectionMode.CellSelect &&
                Surface.SelectedCells.Cast<DataGridViewCell>().Any(c => c.RowIndex == rowHandle && c.OwningColumn.Tag == column);
        }

        public void ExportToXls(string filePath)
        {
            var workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("Sheet1");
            var columns = Surface.Columns.Cast<DataGridViewColumn>().ToList();
            ICellStyle header = workbook.CreateCellStyle();
            IFont bold = workbook.CreateFont();
            bold.IsBold = true;
            header.SetFont(bold);
            ICellStyle dateStyle = workbook.CreateCellStyle();
            dateStyle.DataFormat = workbook.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss");
            int r = WriteXlsHeader(sheet, columns, header);
            IRow row = sheet.CreateRow(r++);
            for (int i = 0; i < columns.Count; i++)
            {
                ICell cell = row.CreateCell(i);
                cell.SetCellValue(columns[i].HeaderText);
                cell.CellStyle = header;
                sheet.SetColumnWidth(i, Math.Min(255 * 256, Math.Max(columns[i].Width, 40) * 37));
            }
            for (int h = 0; h < RowCount; h++)
            {
                row = sheet.CreateRow(r++);
                for (int i = 0; i < columns.Count; i++)
                {
                    GridColumn column = (GridColumn)columns[i].Tag;
                    object value = GetRowCellValue(h, column);
                    if (value == null || value is DBNull || DataHelper.IsImageType(value.GetType())) continue;
                    ICell cell = row.CreateCell(i);
                    if (value is bool) cell.SetCellValue((bool)value);
                    else if (value is DateTime)
                    {
                        cell.SetCellValue((DateTime)value);
                        cell.CellStyle = dateStyle;
                    }
                    else if (DataHelper.IsNumeric(value.GetType())) cell.SetCellValue(Convert.ToDouble(value));
                    else cell.SetCellValue(GetDisplayText(column, value));
                }
            }
            if (OptionsView.ShowFooter)
            {
                row = sheet.CreateRow(r);
                for (int i = 0; i < columns.Count; i++)
                {
                    string text = FooterText(columns[i]);
                    if (text != null) row.CreateCell(i).SetCellValue(text);
                }
            }
            using (var stream = File.Create(filePath))
            {
                workbook.Write(stream);
            }
        }

        internal virtual int WriteXlsHeader(ISheet sheet, List<DataGridViewColumn> columns, ICellStyle style)
        {
            return 0;
        }

        internal override XElement SaveLayout()
        {
            var layout = new XElement("GridView");
            LayoutXml.Set(layout, "IndicatorWidth", IndicatorWidth);
            LayoutXml.Set(layout, "RowHeight", RowHeight);
            LayoutXml.Set(layout, "FooterPanelHeight", FooterPanelHeight);
            layout.Add(LayoutXml.Options("OptionsView", OptionsView), LayoutXml.Options("OptionsPrint", OptionsPrint));
            layout.Add(new XElement("Appearance", LayoutXml.Appearance("HeaderPanel", Appearance.HeaderPanel), LayoutXml.Appearance("Row", Appearance.Row),
                LayoutXml.Appearance("FooterPanel", Appearance.FooterPanel), LayoutXml.Appearance("FocusedCell", Appearance.FocusedCell)));
            layout.Add(SaveColumns());
            return layout;
        }

        internal override void RestoreLayout(XElement layout)
        {
            IndicatorWidth = LayoutXml.Get(layout, "IndicatorWidth", IndicatorWidth);
            RowHeight = LayoutXml.Get(layout, "RowHeight", RowHeight);
            FooterPanelHeight = LayoutXml.Get(layout, "FooterPanelHeight", FooterPanelHeight);
            LayoutXml.RestoreOptions(layout.Element("OptionsView"), OptionsView);
            LayoutXml.RestoreOptions(layout.Element("OptionsPrint"), OptionsPrint);
            var appearance = layout.Element("Appearance");
            if (appearance != null)
            {
                LayoutXml.RestoreAppearance(appearance.Element("HeaderPanel"), Appearance.HeaderPanel);
                LayoutXml.RestoreAppearance(appearance.Element("Row"), Appearance.Row);
                LayoutXml.RestoreAppearance(appearance.Element("FooterPanel"), Appearance.FooterPanel);
                LayoutXml.RestoreAppearance(appearance.Element("FocusedCell"), Appearance.FocusedCell);
            }
            RestoreColumns(layout.Element("Columns"));
            BuildColumns();
            Host.Invalidate(true);
        }
    }

    // The column filter drop-down: a "contains" text and a checked list of the column's values.
    internal static class FilterPopup
    {
        public static void Show(ColumnView view, GridColumn column, Point location)
        {
            var property = view.FindProperty(column.FieldName);
            if (property == null || view.List == null) return;
            var groups = view.List.Cast<object>().Select(property.GetValue).Distinct()
                .GroupBy(v => view.GetDisplayText(column, v)).Take(1000).ToList();
            var chosen = new List<object>();
            string text = "";
            Collect(column.FilterInfo.FilterCriteria, chosen, ref text);
            using (var form = new Form { Text = column.DisplayCaption, FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.Manual,
                Location = location, ClientSize = new Size(220, 300), ShowInTaskbar = false, MinimizeBox = false, MaximizeBox = false })
            {
                var box = new TextBox { Text = text, Dock = DockStyle.Top };
                var values = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
                foreach (var group in groups) values.Items.Add(group.Key, group.Any(v => chosen.Any(c => DataHelper.CompareValues(c, v) == 0)));
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30, FlowDirection = FlowDirection.RightToLeft };
                var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Width = 60 };
                var clear = new Button { Text = "清除", DialogResult = DialogResult.Ignore, Width = 60 };
                buttons.Controls.Add(ok);
                buttons.Controls.Add(clear);
                form.Controls.Add(values);
                form.Controls.Add(new Label { Text = "包含：", Dock = DockStyle.Top, Height = 18 });
                form.Controls.Add(box);
                form.Controls.Add(buttons);
                form.Controls.SetChildIndex(box, 1);
                form.AcceptButton = ok;
                var result = form.ShowDialog(view.GridControl);
                if (result == DialogResult.Ignore)
                {
                    column.FilterInfo = new ColumnFilterInfo();
                }
                else if (result == DialogResult.OK)
                {
                    var picked = values.CheckedIndices.Cast<int>().SelectMany(i => groups[i]).ToList();
                    var parts = new List<CriteriaOperator>();
                    if (box.Text.Length > 0) parts.Add(new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(column.FieldName), new OperandValue(box.Text)));
                    if (picked.Count == 1) parts.Add(new BinaryOperator(column.FieldName, picked[0]));
                    else if (picked.Count > 1) parts.Add(new InOperator(column.FieldName, picked));
                    column.FilterInfo = new ColumnFilterInfo(GroupOperator.Combine(GroupOperatorType.And, parts));
                }
            }
        }

        private static void Collect(CriteriaOperator criteria, List<object> values, ref string text)
        {
            if (criteria is GroupOperator)
            {
                foreach (var operand in ((GroupOperator)criteria).Operands) Collect(operand, values, ref text);
            }
            else if (criteria is InOperator)
            {
                values.AddRange(((InOperator)criteria).Operands.OfType<OperandValue>().Select(o => o.Value));
            }
            else if (criteria is BinaryOperator && ((BinaryOperator)criteria).RightOperand is OperandValue)
            {
                values.Add(((OperandValue)((BinaryOperator)criteria).RightOperand).Value);
            }
            else if (criteria is FunctionOperator && ((FunctionOperator)criteria).Operands.Count > 1 && ((FunctionOperator)criteria).Operands[1] is OperandValue)
            {
                text = Convert.ToString(((OperandValue)((FunctionOperator)criteria).Operands[1]).Value);
            }
        }
    }
}
