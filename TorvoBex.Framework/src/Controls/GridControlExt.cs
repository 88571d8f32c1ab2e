/*
 * Extends the DevExpress grid control with per-user layout persistence, row numbering, a
 * right-click menu, paging notifications and a highlight for editable cells. When initialisation
 * ends, EndInit restores a saved layout through LoadProperty and then, once per control, attaches
 * the view event handlers that drive everything else. The static Remote object is shared by every
 * instance: it supplies layout version numbers and stores layout streams, while a copy of each
 * layout is kept as an XML file under the application folder for the current user. A right-click
 * builds the menu, and its items lead to Excel export, the settings dialog in SetProperty,
 * SaveProperty or DelProperty. Ctrl+Y and Ctrl+U switch a temporary cell-copy mode on and off, and
 * that mode keeps the earlier selection settings in fields until they are restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using TorvoBex.Framework.Utility;
using TorvoBex.Model;
using TorvoBex.Utility;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.Framework.Controls
{
    /// <summary>
    /// Works only while MainView is a GridView or a type derived from it; most members return early
    /// or do nothing when CurrGridView is null.
    /// </summary>
    public class GridControlExt : GridControl
    {
        /// <summary>   载入表格属性前事件 </summary>
        [Description("载入表格属性前事件"), Category("扩展")]
        public event EventHandler BeforeLoadProperty;

        /// <summary>
        /// 远程属性
        /// </summary>
        public static IGridControlExtRemoteProperty Remote;
        /// <summary>
        /// Guards Dispose so the DataSource is disposed at most once, even when Dispose runs more
        /// than once.
        /// </summary>
        private bool isDisposed =false;
        /// <summary>
        /// Set to true at the end of the first EndInit even when no GridView was present, so a
        /// later EndInit never attaches the handlers.
        /// </summary>
        private bool isMainViewCreated = false;
        private bool _IsAllowExportExcel = true;
        private bool _ShowRowNum = true;
        private bool _ShowFooter = true;
        /// <summary>
        /// Holds the sort description that last raised PageChanged, so re-sorting into the same
        /// order raises nothing.
        /// </summary>
        private string _sortInfo;
        /// <summary>
        /// This field and the next two hold the selection and clipboard settings from before
        /// Ctrl+Y, so that Ctrl+U or SaveProperty can put them back.
        /// </summary>
        private bool oldMultiSelect;
        private GridMultiSelectMode oldMultiSelectMode;
        private bool oldCopyToClipboardWithColumnHeaders;
        /// <summary>
        /// True while cell-copy mode is on. It blocks a second Ctrl+Y from overwriting the saved
        /// settings with the temporary ones.
        /// </summary>
        private bool isCanCopyCell = false;
        /// <summary>   是否允许GridView编辑数据并添加新数据. </summary>
        private bool _AllowGridViewEditableAndAddRow = false;
        /// <summary>
        /// An empty value means that no name is set yet; the ElementName getter then replaces it
        /// with a generated one.
        /// </summary>
        private string elementName = "";
        #region enable page event
        private bool _enablePage = false;
        /// <summary>
        /// Holds the filter string that last raised PageChanged. It changes only when the event is
        /// raised, so a change with no subscriber is seen again on the next filter change.
        /// </summary>
        private string _oldFilterString;

        /// <summary>   是否启用分页. </summary>
        [DefaultValue(false), Description("是否启用分页")]
        public bool EnablePage
        {
            get { return _enablePage; }
            set
            {
                // Only stores the flag. The filter, sort and editor handlers read it each time
                // they run, so a change takes effect on the next event.
                this._enablePage = value;
            }
        }

        /// <summary>   分页改变后事件 </summary>
        [Category("分页"), Description("分页改变后事件")]
        public event EventHandler PageChanged;

        /// <summary>
        /// Called when an editor is shown. With paging on, it hands the view to ProcessFilterDelay
        /// so that typing in the auto-filter row is buffered.
        /// </summary>
        private void ProcessPager(object sender,EventArgs e)
        {
            if (this._enablePage)
            {
                ProcessFilterDelay(sender);
            }
        }
        /// <summary>
        /// Raises PageChanged only when there is a subscriber, paging is on and the filter text
        /// differs from the last one raised. For example, filtering a column to A and then to A
        /// again raises it once.
        /// </summary>
        private void CurrGridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            string newFilterString = GridControlHelper.GetFilterString(CurrGridView);
            if (PageChanged != null &&
                this._enablePage &&
                this._oldFilterString != newFilterString)
            {
                this._oldFilterString = newFilterString;
                this.PageChanged(sender, e);
            }
        }
        /// <summary>
        /// Works only for an editor opened in the auto-filter row. Buffered firing mode makes the
        /// editor report its value change after a pause instead of on every keystroke, which limits
        /// the number of filter changes and page reloads.
        /// </summary>
        private static void ProcessFilterDelay(object sender)
        {
            GridView gridView = sender as GridView;
            if (gridView == null) return;
            if (gridView.FocusedRowHandle == GridControl.AutoFilterRowHandle) //如果选中了过滤行
            {
                gridView.ActiveEditor.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            }
        }
        #endregion
        #region 构造器
        /// <summary>
        /// 构造器
        /// </summary>
        public GridControlExt()
        {
            // Creates the shared remote accessor only when no instance has set one. An object
            // assigned to Remote beforehand is kept by every grid built later.
            if (Remote == null) Remote = new GridControlExtRemotePropertyForWCF();
        }

        /// <summary>Releases the unmanaged resources used by the <see cref="T:DevExpress.XtraGrid.GridControl" /> and optionally releases the managed resources.</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (!this.isDisposed)
            {
                // The grid takes ownership of a disposable DataSource and disposes it together
                // with itself.
                if (this.DataSource is IDisposable)
                {
                    ((IDisposable)this.DataSource).Dispose();
                }
                isDisposed = true;
            }
            // The base Dispose runs on every call, after the one-time DataSource cleanup.
            base.Dispose(disposing);
        }
        /// <summary>
        /// 结束初始化
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            // In design mode the base initialisation still runs, but layout loading and the event
            // hooks are skipped.
            if (this.IsDesignMode) return;
            if (this.CurrGridView != null)
            {
                // On the first EndInit the layout is restored before the handlers below are
                // attached, so the filter and sort handlers do not see the restored state as a
                // user change.
                LoadProperty();
            }
            if (!this.isMainViewCreated && this.CurrGridView != null)
            {
                this.MainView.DataSourceChanged += MainView_DataSourceChanged;
                this.MainView.MouseDown += MainView_MouseDown;
                this.MainView.KeyDown += MainView_KeyDown;
                this.CurrGridView.CustomDrawRowIndicator += CurrGridView_CustomDrawRowIndicator;
                this.CurrGridView.CellValueChanged += this.CurrGridView_CellValueChanged;
                this.CurrGridView.ShownEditor += CurrGridView_ShownEditor;
                this.CurrGridView.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;    // [-单击-]列表中是否显示全部项目,默认为true
                this.CurrGridView.OptionsFilter.ShowAllTableValuesInFilterPopup = false;          // [-双击-]列表中是否显示全部项目,默认为false
                this.CurrGridView.ColumnFilterChanged += CurrGridView_ColumnFilterChanged;
                this.CurrGridView.StartSorting += CurrGridView_StartSorting;
                this.CurrGridView.RowCellStyle += CurrGridView_RowCellStyle;
            }

            this.isMainViewCreated = true;

            if (this.CurrGridView != null)
            {
                // Columns whose cell colour equals the active editing colour have that colour
                // stored in the layout. This loop resets them so that RowCellStyle alone decides
                // the editing highlight.
                foreach (GridColumn column in this.CurrGridView.Columns)
                {
                    //兼容老版本的代码，旧版设计器的高亮列
                    if (column.AppearanceCell.BackColor == GridControlExtConfig.ACTIVE_BGCOLOR)
                    {
                        column.AppearanceCell.BackColor = this.CurrGridView.Appearance.FocusedCell.BackColor;
                        column.AppearanceCell.Options.UseBackColor = false;
                    }
                }
            }
        }

        private void CurrGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            try
            {
                // Paints a cell with the active editing colour only when the view is editable, the
                // column is editable and the cell is not in a selected row, a selected cell or the
                // focused row. Selection and focus colours therefore stay visible.
                if (!this.CurrGridView.OptionsBehavior.ReadOnly && this.CurrGridView.Editable && e.Column.OptionsColumn.AllowEdit && !e.Column.ReadOnly
                    && !this.CurrGridView.IsRowSelected(e.RowHandle) && !this.CurrGridView.IsCellSelected(e.RowHandle, e.Column) && this.CurrGridView.FocusedRowHandle != e.RowHandle)
                { e.Appearance.BackColor = GridControlExtConfig.ACTIVE_BGCOLOR; }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged here and not rethrown, so painting goes on.
                MessageHelper.ShowError("表格控件CurrGridView_RowCellStyle事件发生错误:" + ex.Message);
                LogHelper.LogError("表格控件CurrGridView_RowCellStyle事件发生错误:" + ex.Message + "\r\n---" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Raises PageChanged when paging is on and the sort description has changed. _sortInfo is
        /// updated only when there is a subscriber.
        /// </summary>
        private void CurrGridView_StartSorting(object sender, EventArgs e)
        {
            string newSortInfo = GridControlHelper.GetSortInfoString(CurrGridView);
            if (this._enablePage && _sortInfo != newSortInfo)
            {
                if (this.PageChanged != null)
                {
                    _sortInfo = newSortInfo;
                    this.PageChanged(sender, e);
                }
            }
        }

        private void CurrGridView_ShownEditor(object sender, EventArgs e)
        {
            BaseEdit editor = this.CurrGridView.ActiveEditor;
            if (editor != null)
            {
                // Hooks the editor's first mouse-up so that clicking into a cell selects its whole
                // text. The handler removes itself after it runs once.
                editor.MouseUp += this.edit_MouseUp;
            }
            ProcessPager(sender,e);
        }

        private void edit_MouseUp(object sender, MouseEventArgs e)
        {
            BaseEdit edit = sender as BaseEdit;
            // The cast assumes that this handler is attached only to BaseEdit instances, as in
            // CurrGridView_ShownEditor.
            edit.SelectAll();
            edit.MouseUp -= this.edit_MouseUp;
        }
        /// <summary>绘制表格空间</summary>
        protected override void CreateMainView()
        {
            base.CreateMainView();
        }

        private void CurrGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Passes the edited field name to an EntityBase row's OnPropertyChanged, so
            // property-change notification also covers edits made in the grid. Rows of other types
            // are ignored.
            if (this.CurrGridView.GetRow(e.RowHandle) is EntityBase)
            {
                (this.CurrGridView.GetRow(e.RowHandle) as EntityBase).OnPropertyChanged(e.Column.FieldName);
            }
        }
        private void CurrGridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (this.ShowRowNum)
            {
                e.Info.Appearance.Font = this.CurrGridView.Appearance.HeaderPanel.Font;
                Graphics g = e.Graphics;
                // Widens the row header to fit the text of DataRowCount plus 15. For example, if
                // 1200 measures 26 pixels and the width is 30, the width becomes 41 and the data
                // is refreshed. The width only grows and never shrinks.
                if (this.CurrGridView.IndicatorWidth < Convert.ToInt32(g.MeasureString(this.CurrGridView.DataRowCount.ToString(), CurrGridView.Appearance.HeaderPanel.Font).Width) + 15)
                {
                    this.CurrGridView.IndicatorWidth = Convert.ToInt32(g.MeasureString(this.CurrGridView.DataRowCount.ToString(), CurrGridView.Appearance.HeaderPanel.Font).Width) + 15;
                    this.CurrGridView.RefreshData();
                }
                // Data rows show a 1-based number, so row handle 0 shows 1. The focused row and
                // rows with negative handles, such as group rows, get empty text.
                if (e.Info.IsRowIndicator && e.RowHandle >= 0 && e.RowHandle != this.CurrGridView.FocusedRowHandle) //非选中的数据行显示行号
                {
                    e.Info.DisplayText = Convert.ToString(e.RowHandle + 1);
                    return;
                }
                e.Info.DisplayText = ""; //其它不显示
            }
        }

        private void MainView_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Y switches to cell multi-selection and turns off copying of column headers, so
            // that selected cells can be copied without their headers. The earlier settings are
            // saved first.
            if (e.Control && e.KeyCode == Keys.Y && !this.isCanCopyCell)
            {
                oldMultiSelect = this.CurrGridView.OptionsSelection.MultiSelect;
                oldMultiSelectMode = CurrGridView.OptionsSelection.MultiSelectMode;
                oldCopyToClipboardWithColumnHeaders = this.CurrGridView.OptionsBehavior.CopyToClipboardWithColumnHeaders;
                this.CurrGridView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;

                this.CurrGridView.OptionsSelection.MultiSelect = true;
                CurrGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
                this.isCanCopyCell = true;
                e.Handled = true;
                this.OnEditColumnBgColorChange();
                return;
            }
            // Ctrl+U restores the saved settings, but only while cell-copy mode is on. In any
            // other state the key is not handled.
            if (e.Control && e.KeyCode == Keys.U && this.isCanCopyCell)
            {
                this.CurrGridView.OptionsSelection.MultiSelect = oldMultiSelect;
                CurrGridView.OptionsSelection.MultiSelectMode = oldMultiSelectMode;
                this.CurrGridView.OptionsBehavior.CopyToClipboardWithColumnHeaders = oldCopyToClipboardWithColumnHeaders;
                this.isCanCopyCell = false;
                e.Handled = true;
                this.OnEditColumnBgColorChange();
                return;
            }
        }

        private void MainView_GotFocus(object sender, EventArgs e)
        {
            this.OnEditColumnBgColorChange();
        }

        /// <summary>加载默认属性</summary>
        protected override void InitLayout()
        {
            base.InitLayout();
        }

        #endregion
        #region 属性
        /// <summary>
        /// 表格是否允许导出
        /// </summary>
        [DefaultValue(true)]
        public bool IsAllowExportExcel
        {
            get { return _IsAllowExportExcel; }
            set { _IsAllowExportExcel = value; }
        }
        /// <summary>
        /// 表格是否显示菜单
        /// </summary>
        public bool ShowMenu { get; set; }

        /// <summary>
        /// 表格是否显示行号
        /// </summary>
        [DefaultValue(true)]
        public bool ShowRowNum
        {
            get { return _ShowRowNum; }
            set { _ShowRowNum = value; }
        }
        /// <summary>
        /// 表格是否显示合计统计行
        /// </summary>
        [DefaultValue(true)]
        public bool ShowFooter
        {
            get { return _ShowFooter; }
            set { _ShowFooter = value; }
        }

        /// <summary>用来表示对象的唯一标识符（不可重复）,在控件管理器里面获取控件查找用。 </summary>
        public string ElementName
        {
            get
            {
                // Generates D followed by a GUID on the first read while the name is empty.
                // Setting the name back to an empty string produces a new identifier on the next
                // read.
                if (elementName == "") { elementName = "D" + Guid.NewGuid().ToString(); }
                return elementName;
            }
            set { elementName = value; }
        }
        /// <summary>表格ID，用于获取表格设计属性后本地配置属性匹配。</summary>
        public string GridId
        {
            get
            {
                string ret = this.Name ?? "";
                // Walks from the nearest parent outward and prepends the type name of each UIBase
                // or PopFormBase ancestor. A grid named gridMain in a DetailPop pop-up hosted by
                // OrderForm gets OrderForm_DetailPop_gridMain. With no name, the result ends in an
                // underscore.
                for (Control parent = Parent; parent != null; parent = parent.Parent)
                {
                    if (parent is UIBase || parent is PopFormBase)
                    {
                        ret = parent.GetType().Name + "_" + ret;
                    }
                }
                return ret;
            }
        }
        #endregion
        #region 事件函数
        private GridView CurrGridView
        {
            // Null when MainView is not a GridView. BandedGridView derives from GridView, so
            // banded views are included.
            get { return this.MainView as GridView; }
        }
        #endregion
        #region 扩展功能
        /// <summary>导出Excel</summary>
        public void ExportToExcel()
        {
            if (CurrGridView == null) return;
            // The print AutoWidth option is switched off before the save dialog opens and stays
            // off, even if the user cancels.
            this.CurrGridView.OptionsPrint.AutoWidth = false;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Excel文件(*.xls)|*.xls";
                saveFileDialog.DefaultExt = "xls";
                saveFileDialog.AddExtension = true;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    CurrGridView.ExportToXls(saveFileDialog.FileName);
                }
            }
        }

        private void LoadMenu()
        {
            // With no existing menu, the items become top-level entries of a new menu. With a menu
            // that was supplied from outside, they are placed under one extension submenu added to
            // it.
            if (!ShowMenu) return;
            if (this.DataSource == null) return;
            if (this.ContextMenuStrip == null)
            {
                ContextMenuStrip cmsMenu = new ContextMenuStrip();
                ToolStripItem itemExportExcel = new ToolStripMenuItem("导出全部数据");
                ToolStripItem itemSetting = new ToolStripMenuItem("表格属性");
                ToolStripItem itemSaveSetting = new ToolStripMenuItem("保存表格属性");
                ToolStripItem itemDelSetting = new ToolStripMenuItem("删除表格属性");
                ToolStripItem splitItem = new ToolStripSeparator();
                itemExportExcel.Name = "mnuExportToExcel";
                itemSetting.Name = "mnuSetProperty";
                itemSaveSetting.Name = "mnuSaveProperty";
                itemDelSetting.Name = "mnuDelProperty";
                splitItem.Name = "mnuSplit";

                cmsMenu.Items.Add(itemExportExcel);
                cmsMenu.Items.Add(splitItem);
                cmsMenu.Items.Add(itemSetting);
                cmsMenu.Items.Add(itemSaveSetting);
                cmsMenu.Items.Add(itemDelSetting);
                itemExportExcel.Click += this.MenuStripItemClick;
                itemSetting.Click += this.MenuStripItemClick;
                itemSaveSetting.Click += this.MenuStripItemClick;
                itemDelSetting.Click += this.MenuStripItemClick;
                this.ContextMenuStrip = cmsMenu;
                // Export stays in the menu but is disabled when exporting is not allowed.
                if (!IsAllowExportExcel) itemExportExcel.Enabled = false;
            }
            else
            {
                // On later right-clicks over a menu built here, the top-level mnuSetProperty key
                // is found and the method returns. On a supplied menu, the extension submenu is
                // removed here and rebuilt on every right-click.
                if (this.ContextMenuStrip.Items.ContainsKey("mnuExtend") 
                    || this.ContextMenuStrip.Items.ContainsKey("mnuExportToExcel"))
                    this.ContextMenuStrip.Items.RemoveByKey("mnuExtend");
                if (this.ContextMenuStrip.Items.ContainsKey("mnuSetProperty"))
                {
                    return;
                }
                ToolStripMenuItem extendItem = new ToolStripMenuItem("网格扩展功能");
                ToolStripItem itemExportExcel = new ToolStripMenuItem("导出全部数据");
                ToolStripItem itemSetting = new ToolStripMenuItem("表格属性");
                ToolStripItem itemSaveSetting = new ToolStripMenuItem("保存表格属性");
                ToolStripItem itemDelSetting = new ToolStripMenuItem("删除表格属性");
                ToolStripItem splitItem = new ToolStripSeparator();
                extendItem.Name = "mnuExtend";
                itemExportExcel.Name = "mnuExportToExcel";
                itemSetting.Name = "mnuSetProperty";
                itemSaveSetting.Name = "mnuSaveProperty";
                itemDelSetting.Name = "mnuDelProperty";
                splitItem.Name = "mnuSplit";

                // The submenu holds the same items in the same order as the top-level menu built
                // above, so both layouts use the same item names.
                extendItem.DropDownItems.AddRange(new ToolStripItem[] { itemExportExcel, splitItem, itemSetting, itemSaveSetting, itemDelSetting });

                itemExportExcel.Click += this.MenuStripItemClick;
                itemSetting.Click += this.MenuStripItemClick;
                itemSaveSetting.Click += this.MenuStripItemClick;
                itemDelSetting.Click += this.MenuStripItemClick;
                this.ContextMenuStrip.Items.Add(extendItem);
                if (!IsAllowExportExcel) itemExportExcel.Enabled = false;
            }

            // Visibility is set only after the items have just been created, because the earlier
            // return skips this block for a menu that is already built.
            if (this.ContextMenuStrip.Items.ContainsKey("mnuExtend"))
            {
                ToolStripMenuItem extendItem = (ToolStripMenuItem)this.ContextMenuStrip.Items["mnuExtend"];
                if (this.DataSource == null)
                {
                    this.ContextMenuStrip.Items["mnuExtend"].Visible = false;
                }
                else
                {
                    this.ContextMenuStrip.Items["mnuExtend"].Visible = true;
                }
            }
            else
            {
                if (this.DataSource == null)
                {
                    this.ContextMenuStrip.Items["mnuSaveProperty"].Visible = false;
                    this.ContextMenuStrip.Items["mnuDelProperty"].Visible = false;
                    this.ContextMenuStrip.Items["mnuSplit"].Visible = false;
                    this.ContextMenuStrip.Items["mnuExportToExcel"].Visible = false;
                    this.ContextMenuStrip.Items["mnuSetProperty"].Visible = false;
                }
                else
                {
                    this.ContextMenuStrip.Items["mnuSplit"].Visible = true;
                    this.ContextMenuStrip.Items["mnuExportToExcel"].Visible = true;
                    this.ContextMenuStrip.Items["mnuSetProperty"].Visible = true;
                }
            }
        }

        private void MenuStripItemClick(object sender, EventArgs args)
        {
            // Click handlers do nothing without data. The item is chosen by its Name, and the
            // separator has no handler.
            if (this.DataSource == null) return;
            ToolStripItem item = (ToolStripItem)sender;
            if (item.Name == "mnuExportToExcel")
            {
                this.ExportToExcel();
            }
            else if (item.Name == "mnuSetProperty")
            {
                this.SetProperty();
            }
            else if (item.Name == "mnuSaveProperty")
            {
                SaveProperty();
            }
            else if (item.Name == "mnuDelProperty")
            {
                DelProperty();
            }
        }

        /// <summary>设置表格属性（窗体）</summary>
        public void SetProperty()
        {
            if (this.CurrGridView == null) return;
            // Each array maps an enum value to its display text by position, and Array.IndexOf
            // later maps the text back. For example, FixedStyle.Right (2) shows the third entry,
            // and choosing that entry sets 2 again. The footer array follows the order of
            // SummaryItemType, ending with Custom and then None.
            string[] fixedStyles = new string[] { "无", "左边冻结", "右边冻结" };
            string[] footerTypes = new string[] { "合计", "最小值", "最大值", "行数", "平均值", "文本","无" };
            string[] displayFormatTypes = new string[] { "无", "数值", "日期", "自定义" };
            string[] filterPopupModes = new string[] { "默认", "列表", "多选列表", "日期", "日期(带快捷选项)", "日期(带多选项)" };
            var config = new GridControlExtConfig(this);
            config.ShowFooter = this.CurrGridView.OptionsView.ShowFooter;
            config.AutoColumnWidth = this.CurrGridView.OptionsView.ColumnAutoWidth;
            config.RowHeadWidth = this.CurrGridView.IndicatorWidth;
            config.ColumnHeadFont = this.CurrGridView.Appearance.HeaderPanel.Font;
            config.GridRowHeight = this.CurrGridView.RowHeight;
            config.GridFont = this.CurrGridView.Appearance.Row.Font;
            config.GridBgColor = this.CurrGridView.Appearance.Row.BackColor;
            config.EditColumnBgColor = this.CurrGridView.Appearance.Row.BackColor2;
            config.FooterHeight = this.CurrGridView.FooterPanelHeight;
            config.FooterBgColor = this.CurrGridView.Appearance.FooterPanel.BackColor;
            config.FooterFont = this.CurrGridView.Appearance.FooterPanel.Font;
            config.ShowRowNum = this.ShowRowNum;
            int bandRowIndex = 0;
            // Holds one row per column that the user may show or hide. The apply loop later looks
            // each column up again by its field name.
            DataTable dt = new DataTable();
            dt.Columns.Add("Display", typeof(bool));
            dt.Columns.Add("DataPropertyName", typeof(string));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("HeadTitle", typeof(string));
            dt.Columns.Add("Footer", typeof(string));
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Fixed", typeof(string));
            dt.Columns.Add("DisplayFormatType", typeof(string));
            dt.Columns.Add("DisplayFormat", typeof(string));
            dt.Columns.Add("FilterPopupMode", typeof(string));

            foreach (GridColumn column in this.CurrGridView.Columns)
            {
                if (!column.OptionsColumn.AllowShowHide) continue;
                DataRow newRow = dt.NewRow();
                newRow.BeginEdit();
                newRow["Display"] = column.Visible;
                newRow["DataPropertyName"] = column.FieldName;
                newRow["Name"] = column.Name;
                newRow["HeadTitle"] = column.Caption;
                if (column.SummaryItem != null)
                {
                    // For a Custom summary, the current display format text is also copied into
                    // Text so that it can be edited.
                    newRow["Footer"] = footerTypes[(int)column.SummaryItem.SummaryType];
                    if (column.SummaryItem.SummaryType == SummaryItemType.Custom)
                    {
                        newRow["Text"] = column.SummaryItem.DisplayFormat.ToString();
                    }
                }
                newRow["Fixed"] = fixedStyles[(int)column.Fixed];
                newRow["DisplayFormatType"] = displayFormatTypes[(int)column.DisplayFormat.FormatType];
                newRow["DisplayFormat"] = column.DisplayFormat.FormatString;
                newRow["FilterPopupMode"] = filterPopupModes[(int)column.OptionsFilter.FilterPopupMode];
                newRow.EndEdit();
                dt.Rows.Add(newRow);
            }
            config.dgvConfig.DataSource = dt;
            if (CurrGridView is BandedGridView)
            {
                BandedGridView bgv = CurrGridView as BandedGridView;
                foreach (GridBand band in bgv.Bands)
                {
                    // Band rows are added directly to the band grid rather than through a bound
                    // table.
                    bandRowIndex = config.dgvConfigBand.Rows.Add();
                    config.dgvConfigBand.Rows[bandRowIndex].Cells["colBandDisplay"].Value = band.Visible;
                    config.dgvConfigBand.Rows[bandRowIndex].Cells["colBandName"].Value = band.Name;
                    config.dgvConfigBand.Rows[bandRowIndex].Cells["colBandTitle"].Value = band.Caption;
                    config.dgvConfigBand.Rows[bandRowIndex].Cells["colBandFixed"].Value = fixedStyles[(int)band.Fixed];
                }
            }
            if (config.ShowDialog() == DialogResult.OK)
            {
                if (CurrGridView is BandedGridView)
                {
                    BandedGridView bgv = CurrGridView as BandedGridView;
                    GridBand band = null;
                    foreach (DataGridViewRow row in config.dgvConfigBand.Rows)
                    {
                        // Bands are looked up by name, so each row in the band grid must still
                        // name an existing band.
                        band = bgv.Bands[row.Cells["colBandName"].Value.ToString()];
                        band.Visible = (bool)row.Cells["colBandDisplay"].Value;
                        band.Caption = row.Cells["colBandTitle"].Value.ToString();
                        band.Fixed = (FixedStyle)Array.IndexOf(fixedStyles, row.Cells["colBandFixed"].Value.ToString());
                    }
                }
                GridColumn column = null;
                for (int i = 0; i < config.dgvConfig.RowCount; i++)
                {
                    // The column indexer finds columns by field name. A row whose column no longer
                    // exists is skipped.
                    column = this.CurrGridView.Columns[config.dgvConfig.Rows[i].Cells["colDataPropertyName"].Value.ToString()];
                    if (column == null)
                    {
                        continue;
                    }
                    column.Caption = config.dgvConfig.Rows[i].Cells["colHeadTitle"].Value.ToString();
                    column.Visible = (bool)config.dgvConfig.Rows[i].Cells["colDisplay"].Value;
                    column.Fixed = (FixedStyle)Array.IndexOf(fixedStyles, config.dgvConfig.Rows[i].Cells["colFixed"].Value.ToString());
                    column.DisplayFormat.FormatType = (FormatType)Array.IndexOf(displayFormatTypes, config.dgvConfig.Rows[i].Cells["colDisplayFormatType"].Value.ToString());
                    column.DisplayFormat.FormatString = config.dgvConfig.Rows[i].Cells["colDisplayFormat"].Value.ToString();
                    column.OptionsFilter.FilterPopupMode = (FilterPopupMode)Array.IndexOf(filterPopupModes, config.dgvConfig.Rows[i].Cells["colFilterPopupMode"].Value.ToString());

                    int itemIndex = -1;
                    if (config.dgvConfig.Rows[i].Cells["colFooter"].Value != null)
                    {
                        itemIndex = ((DataGridViewComboBoxCell)config.dgvConfig.Rows[i].Cells["colFooter"]).Items.IndexOf(config.dgvConfig.Rows[i].Cells["colFooter"].Value);
                        // A summary item is created or changed only when the chosen type is not
                        // None or the column already has a summary. Choosing None for a column
                        // with no summary adds nothing.
                        if (itemIndex != -1 && (itemIndex != (int)SummaryItemType.None || column.SummaryItem != null))
                        {
                            if (column.SummaryItem != null)
                            {
                                column.SummaryItem.SummaryType = (SummaryItemType)itemIndex;
                                // Fixed summary types are reset to the plain {0} format. For
                                // Custom, this format is then replaced with the text the user
                                // typed.
                                column.SummaryItem.DisplayFormat = "{0}";
                            }
                            else
                            {
                                GridSummaryItem summaryItem = new GridSummaryItem();//固定类型显示（非自定义）
                                summaryItem.SummaryType = (SummaryItemType)itemIndex;
                                summaryItem.DisplayFormat = "{0}";
                                column.Summary.Add(summaryItem);
                            }
                            if (itemIndex == (int)SummaryItemType.Custom) //如果是自定义
                            {
                                column.SummaryItem.DisplayFormat = config.dgvConfig.Rows[i].Cells["colText"].Value.ToString();
                            }
                        }
                        // For DateTime and nullable DateTime columns that have a format, filtering
                        // switches to display text, so the filter popup lists formatted values.
                        if (column.ColumnType == typeof(DateTime) || (column.ColumnType.IsGenericType && column.ColumnType.GetGenericArguments()[0] == typeof(DateTime)))
                        {
                            if (!string.IsNullOrEmpty(column.DisplayFormat.FormatString))
                            {
                                column.FilterMode = ColumnFilterMode.DisplayText;
                            }
                        }
                    }
                }
                // The settings for the whole grid are applied only on OK and after the column
                // loop.
                this.ShowRowNum = config.ShowRowNum;
                this.CurrGridView.OptionsView.ShowFooter = config.ShowFooter;
                this.CurrGridView.OptionsView.ColumnAutoWidth = config.AutoColumnWidth;
                this.CurrGridView.IndicatorWidth = config.RowHeadWidth;
                this.CurrGridView.Appearance.HeaderPanel.Font = config.ColumnHeadFont;
                this.CurrGridView.RowHeight = config.GridRowHeight;
                this.CurrGridView.Appearance.Row.Font = config.GridFont;
                this.CurrGridView.Appearance.Row.BackColor = config.GridBgColor;
                this.CurrGridView.Appearance.Row.BackColor2 = config.EditColumnBgColor;
                this.CurrGridView.FooterPanelHeight = config.FooterHeight;
                this.CurrGridView.Appearance.FooterPanel.BackColor = config.FooterBgColor;
                this.CurrGridView.Appearance.FooterPanel.Font = config.FooterFont;
                this.OnEditColumnBgColorChange();
            }
            // The dialog is disposed whether it was confirmed or cancelled.
            config.Dispose();
        }
        /// <summary>保存表格属性</summary>
        public void SaveProperty()
        {
            // Leaves cell-copy mode first, so the temporary selection settings are not written
            // into the saved layout.
            if (isCanCopyCell)
            {
                this.CurrGridView.OptionsSelection.MultiSelect = oldMultiSelect;
                CurrGridView.OptionsSelection.MultiSelectMode = oldMultiSelectMode;
                this.CurrGridView.OptionsBehavior.CopyToClipboardWithColumnHeaders = oldCopyToClipboardWithColumnHeaders;
                this.isCanCopyCell = false;
            }
            int verNo = 0;
            if (Remote != null)
                verNo = Remote.GetVersionNo(this.GridId);
            // Each save creates the next version number: -1 from Remote becomes 1, and 3 becomes
            // 4. Without Remote the number starts at 0 and so becomes 1.
            if (verNo == -1)
                verNo = 1;
            else
                verNo++;
            // The path has the form BaseDirectory\UserCode\GridId_version.xml, for example
            // OrderForm_gridMain_4.xml. Files from older versions are left in place.
            string xmlFile = System.Threading.Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\" + GridId + "_" + verNo + ".xml";

            if (!Directory.Exists(System.Threading.Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\"))
            {
                Directory.CreateDirectory(System.Threading.Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\");
            }
            // The local file is written first, and the same full layout is then serialised to a
            // memory stream for Remote.
            this.CurrGridView.SaveLayoutToXml(xmlFile, OptionsLayoutBase.FullLayout);
            if (Remote != null)
            {
                var stream = new MemoryStream();
                this.CurrGridView.SaveLayoutToStream(stream, OptionsLayoutBase.FullLayout);
                Remote.SaveProperty(this.GridId, stream);
                if (stream != null && stream.CanRead)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                // The success message appears only when a remote store exists.
                MessageHelper.ShowHit("保存成功！");
            }
        }
        /// <summary>删除表格属性</summary>
        public void DelProperty()
        {
            if (MessageHelper.ShowQuestion("确定要删除表格配置吗？") == DialogResult.OK)
            {
                string path = System.Threading.Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\";
                if (Directory.Exists(path))
                {
                    // Removes every local version of this grid that matches GridId_*.xml, and then
                    // asks Remote to delete its copy.
                    string[] files = Directory.GetFiles(path, GridId + "_*.xml");
                    foreach (string filePath in files)
                    {
                        File.Delete(filePath);
                    }
                }

                if (Remote != null)
                {
                    Remote.DelProperty(GridId);
                }
            }
        }
        /// <summary>载入表格属性</summary>
        public void LoadProperty()
        {
            // Returns early in design mode. BeforeLoadProperty is raised before anything is read,
            // so subscribers run before the stored layout is applied.
            if (UIBase.DesignMode) return;
            if (BeforeLoadProperty != null)
            {
                BeforeLoadProperty(this, new EventArgs());
            }
            int verNo = 1;
            if (Remote != null)
                verNo = Remote.GetVersionNo(this.GridId);
            // -1 means that no layout is stored, so the grid keeps its designed layout. Without
            // Remote, only version 1 of the local file is tried.
            if (verNo != -1)
            {
                string layoutPath = System.Threading.Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\" + GridId + "_" + verNo + ".xml";
                // A local file for the current version is used directly. Otherwise, the layout is
                // fetched from Remote, applied and saved to that path, so the next load reads it
                // locally.
                if (File.Exists(layoutPath))
                {
                    this.CurrGridView.RestoreLayoutFromXml(layoutPath, OptionsLayoutBase.FullLayout);
                }
                else
                {
                    if (Remote != null)
                    {
                        var stream = Remote.GetProperty(GridId);
                        if (stream != null)
                        {
                            this.CurrGridView.RestoreLayoutFromStream(stream, OptionsLayoutBase.FullLayout);
                            if (stream != null && stream.CanRead)
                            {
                                stream.Close();
                                stream.Dispose();
                                stream = null;
                            }
                            if (!Directory.Exists(System.Threading.Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\"))
                            {
                                Directory.CreateDirectory(System.Threading.Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\");
                            }
                            this.CurrGridView.SaveLayoutToXml(layoutPath, OptionsLayoutBase.FullLayout);
                        }
                    }
                }
            }

            // After any restore, the footer is forced on and the first visible column is given a
            // Count summary. This replaces whatever summary that column had.
            if (this.ShowFooter && this.CurrGridView.Columns.Count > 0)
            {
                this.CurrGridView.OptionsView.ShowFooter = true;
                GridColumn firstColumn = GetFirstVisibleColumn(this.CurrGridView);
                if (firstColumn != null)
                {
                    if (firstColumn.SummaryItem != null)
                    {
                        firstColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                        firstColumn.SummaryItem.DisplayFormat = "{0}";
                    }
                    else
                    {
                        GridSummaryItem summaryItem = new GridSummaryItem();
                        summaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                        summaryItem.DisplayFormat = "{0}";
                        firstColumn.Summary.Add(summaryItem);
                    }
                }
            }
            // Hiding the detail buttons also turns off master-detail mode, so rows cannot be
            // expanded.
            if (!this.CurrGridView.OptionsView.ShowDetailButtons)
            {
                this.CurrGridView.OptionsDetail.EnableMasterViewMode = false;
            }

            // Applies the same rule as SetProperty: dated columns with a format filter by display
            // text.
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.CurrGridView.Columns)
            {
                if (column.ColumnType == typeof(DateTime) || (column.ColumnType.IsGenericType && column.ColumnType.GetGenericArguments()[0] == typeof(DateTime)))
                {
                    if (!string.IsNullOrEmpty(column.DisplayFormat.FormatString))
                    {
                        column.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the visible column with the lowest VisibleIndex, or null when none are visible.
        /// For example, visible indexes 2, 0 and 5 return the column at 0.
        /// </summary>
        private GridColumn GetFirstVisibleColumn(GridView gridView)
        {
         var query = from c in gridView.Columns.Cast<GridColumn>()
                        where c.Visible
                        select c;
            if (query.Count() == 0)
            {
                return null;    //no columns visible!
            }
            int firstVisibleIndex = query.Min(c => c.VisibleIndex);
            return query.FirstOrDefault(c => c.VisibleIndex == firstVisibleIndex);
        }
        #endregion
        #region 编辑状态的颜色
        private void MainView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {

                // The menu is built or refreshed on every right mouse press.
                this.LoadMenu();
            }
        }
        private void MainView_DataSourceChanged(object sender, EventArgs e)
        {
            this.OnEditColumnBgColorChange();
        }
        /// <summary>
        /// 单元格背景色改变
        /// </summary>
        public void OnEditColumnBgColorChange()
        {
        }
        #endregion

        public bool AllowGridViewEditableAndAddRow
        {
            get { return this._AllowGridViewEditableAndAddRow; }
            set
            {
                if (this.CurrGridView != null)
                {
                    // True adds a new-item row at the bottom and makes the view editable. False
                    // removes that row and makes the view read-only.
                    this.CurrGridView.OptionsView.NewItemRowPosition = (value == true ? NewItemRowPosition.Bottom : NewItemRowPosition.None);
                    this.CurrGridView.OptionsBehavior.Editable = value;
                    this.CurrGridView.OptionsBehavior.ReadOnly = !value;//为true就是允许修改
                }
                // The value is always stored, but it reaches the view only when a GridView exists
                // at the moment it is set.
                this._AllowGridViewEditableAndAddRow = value;
            }
        }
    }
}
