/*
 * Extends the DevExpress TreeList with folder and file node icons, a right-click menu for editing,
 * saving and deleting the grid layout, and per-user layout storage. After designer initialization,
 * EndInit restores a stored layout and attaches the icon and mouse handlers. A right click builds
 * the menu, and its items route through MenuStripItemClick to SetProperty, SaveProperty or
 * DelProperty. Layouts are keyed by GridId and kept in two places: as XML files named
 * GridId_version.xml in a per-AppContext.UserCode folder under the application base directory, and
 * through the static Remote service, which also supplies the version number. Loading prefers the
 * local file, falls back to the remote copy, and caches that copy locally.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.IO;
using System.Data;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraTreeList.Columns;
using TorvoBex.Framework.Utility;

namespace TorvoBex.Framework.Controls

{
    public class TreeListExt : DevExpress.XtraTreeList.TreeList
    {
        /// <summary>
        /// Shared by every instance. The first constructor call fills it with a
        /// GridControlExtRemotePropertyForWCF when it is still null, so assigning another
        /// implementation beforehand replaces it for all trees. When it is null, saving and loading
        /// use only local files.
        /// </summary>
        public static IGridControlExtRemoteProperty Remote;

        [System.ComponentModel.Category("扩展")]
        [System.ComponentModel.Description("载入表格属性前事件")]
        public event EventHandler BeforeLoadProperty;


        public string ElementName
        {
            // The first read while empty creates an identifier of "D" followed by a new GUID, and
            // later reads return that same value. Assigning an empty string makes the next read
            // generate a fresh one.
            get
            {
                if (elementName == "")
                {
                    elementName = "D" + Guid.NewGuid().ToString();
                }
                return elementName;
            }
            set { elementName = value; }
        }
        string elementName = "";

        public string GridId
        {
            // Builds the key for layout file names and remote calls by walking up the parent chain
            // and prefixing the type name of each UIBase or PopFormBase ancestor. Because each
            // ancestor is prepended, the outermost comes first: tree tvDept inside PopX inside
            // FrmDept gives FrmDept_PopX_tvDept. Renaming the control or moving it to another
            // container changes the key, so earlier saved layouts are no longer found.
            get
            {
                string name = this.Name ?? "";
                Control ctrl = this.Parent;
                while (ctrl != null)
                {
                    if (ctrl is UIBase || ctrl is PopFormBase)
                    {
                        name = ctrl.GetType().Name + "_" + name;
                    }
                    ctrl = ctrl.Parent;
                }


                return name;
            }
        }

        /// <summary>
        /// 是否显示右键菜单
        /// </summary>
        public bool ShowMenu { get; set; }

        /// <summary>
        /// Holds the three node icons in a fixed order: 0 open folder, 1 closed folder, 2 file.
        /// TreeListExt_CustomDrawNodeImages indexes into this list, so the Add order below must
        /// match.
        /// </summary>
        ImageList imageList1;
        public TreeListExt()
            : base()
        {
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.Images.Add(
                new FontAwesome.Properties(FontAwesome.Type.FolderOpenO) { ForeColor = System.Drawing.Color.FromArgb(102, 102, 102) }.AsImage());
            this.imageList1.Images.Add(
                new FontAwesome.Properties(FontAwesome.Type.FolderO) { ForeColor = System.Drawing.Color.FromArgb(102, 102, 102) }.AsImage());
            this.imageList1.Images.Add(
                new FontAwesome.Properties(FontAwesome.Type.FileO) { ForeColor = System.Drawing.Color.FromArgb(102, 102, 102) }.AsImage());
            this.SelectImageList = this.imageList1;

            if (Remote == null)
            {
                Remote = new GridControlExtRemotePropertyForWCF();
            }
        }

        public override void EndInit()
        {
            // The saved layout is restored only after base initialization, so the designer-defined
            // columns exist when it is applied. The icon and mouse handlers are attached after
            // that.
            base.EndInit();
            LoadProperty();
            this.CustomDrawNodeImages += new CustomDrawNodeImagesEventHandler(TreeListExt_CustomDrawNodeImages);
            this.MouseDown += new MouseEventHandler(Treelist_MouseDown);
        }

        void Treelist_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right press prepares the context menu, so it is in place before the control
            // displays it.
            if (e.Button == MouseButtons.Right)
            {
                LoadMenu();
            }
        }

        /// <summary>
        /// 加载菜单
        /// </summary>
        private void LoadMenu()
        {
            // Nothing is added unless ShowMenu is true and a data source is bound.
            if (!this.ShowMenu || this.DataSource == null) return;
            // With no menu of its own, the tree gets a new one holding the separator and the three
            // layout commands at top level.
            if (this.ContextMenuStrip == null)
            {
                ContextMenuStrip context = new ContextMenuStrip();
                ToolStripItem tsmiSet = new ToolStripMenuItem("表格属性");
                ToolStripItem tsmiSave = new ToolStripMenuItem("保存表格属性");
                ToolStripItem tsmiDel = new ToolStripMenuItem("删除表格属性");
                ToolStripItem tsmiSplit = new ToolStripSeparator();
                tsmiSet.Name = "mnuSetProperty";
                tsmiSave.Name = "mnuSaveProperty";
                tsmiDel.Name = "mnuDelProperty";
                tsmiSplit.Name = "mnuSplit";
                context.Items.Add(tsmiSplit);
                context.Items.Add(tsmiSet);
                context.Items.Add(tsmiSave);
                context.Items.Add(tsmiDel);
                //加载菜单事件
                tsmiSet.Click += new EventHandler(MenuStripItemClick);
                tsmiSave.Click += new EventHandler(MenuStripItemClick);
                tsmiDel.Click += new EventHandler(MenuStripItemClick);
                this.ContextMenuStrip = context;
            }
            else
            {
                // A menu that already exists may come from the host or from an earlier call here.
                // Finding mnuExtend or mnuSetProperty stops the commands from being appended again
                // on later right clicks.
                if (this.ContextMenuStrip.Items.ContainsKey("mnuExtend") || this.ContextMenuStrip.Items.ContainsKey("mnuSetProperty"))
                {
                    return;
                }
                // In a host-supplied menu, the commands go under one submenu item, so the host's
                // own items keep the top level.
                ToolStripMenuItem tsmi = new ToolStripMenuItem("网格扩展功能");
                ToolStripItem tsmiSet = new ToolStripMenuItem("表格属性");
                ToolStripItem tsmiSave = new ToolStripMenuItem("保存表格属性");
                ToolStripItem tsmiDel = new ToolStripMenuItem("删除表格属性");
                ToolStripItem tsmiSplit = new ToolStripSeparator();
                tsmi.Name = "mnuExtend";
                tsmiSet.Name = "mnuSetProperty";
                tsmiSave.Name = "mnuSaveProperty";
                tsmiDel.Name = "mnuDelProperty";
                tsmiSplit.Name = "mnuSplit";
                tsmi.DropDownItems.AddRange(new ToolStripItem[] { tsmiSplit, tsmiSet, tsmiSave, tsmiDel });
                //加载菜单事件
                tsmiSet.Click += new EventHandler(MenuStripItemClick);
                tsmiSave.Click += new EventHandler(MenuStripItemClick);
                tsmiDel.Click += new EventHandler(MenuStripItemClick);
                this.ContextMenuStrip.Items.Add(tsmi);
            }
            // Visibility is toggled either on the whole submenu or on the individual top-level
            // items, depending on which layout was built above.
            if (this.ContextMenuStrip.Items.ContainsKey("mnuExtend"))
            {
                ToolStripMenuItem itm = (ToolStripMenuItem)this.ContextMenuStrip.Items["mnuExtend"];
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
                    this.ContextMenuStrip.Items["mnuSetProperty"].Visible = false;
                }
                else
                {
                    this.ContextMenuStrip.Items["mnuSplit"].Visible = true;
                    this.ContextMenuStrip.Items["mnuSetProperty"].Visible = true;
                }
            }
        }

        /// <summary>
        /// 菜单点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void MenuStripItemClick(object sender, EventArgs args)
        {
            if (this.DataSource == null) return;
            // Every command item shares this handler. The item's Name, assigned in LoadMenu,
            // selects the action, so those names must stay in step.
            ToolStripItem menu = (ToolStripItem)sender;
            if (menu.Name == "mnuSetProperty")
            {
                this.SetProperty();
            }
            else if (menu.Name == "mnuSaveProperty")
            {
                this.SaveProperty();
            }
            else if (menu.Name == "mnuDelProperty")
            {
                this.DelProperty();
            }
        }

        void TreeListExt_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            // Nodes with children show the open or closed folder depending on expansion, and
            // leaves show the file icon. The same index is used for both the state and select
            // images.
            if (e.Node.HasChildren)
            {
                if (e.Node.Expanded)
                {
                    e.StateImageIndex = 0;
                    e.SelectImageIndex = 0;
                }
                else
                {
                    e.StateImageIndex = 1;
                    e.SelectImageIndex = 1;
                }
            }
            else
            {
                e.StateImageIndex = 2;
                e.SelectImageIndex = 2;
            }
        }

        /// <summary>
        /// 表格配置
        /// </summary>
        public void SetProperty()
        {
            if (this == null) return;
            // Each caption's position equals the enum value it stands for. Column values become
            // text by indexing with the enum cast to int, and text becomes values again through
            // Array.IndexOf, so reordering or inserting entries shifts the mapping. For example,
            // enum value 1 shows as the second caption, and choosing that caption sets 1 again.
            string[] arrFix = new String[3] { "无", "左边冻结", "右边冻结" };
            string[] arrFoot = new String[7] { "合计", "最小值", "最大值", "行数", "平均值", "文本", "无" };
            string[] arrPop = new string[6] { "默认", "列表", "多选列表", "日期", "日期(带快捷选项)", "日期(带多选项)" };

            // Dialog fields are seeded from the tree's current view and appearance settings and
            // copied back only on OK. A cancelled dialog leaves the tree unchanged.
            TreeListExtConfig dlg = new TreeListExtConfig(this);
            //设置表格值
            dlg.ShowFooter = this.OptionsView.ShowSummaryFooter;
            dlg.AutoColumnWidth = this.OptionsView.AutoWidth;
            dlg.RowHeadWidth = this.IndicatorWidth;
            dlg.ColumnHeadHeight = this.Appearance.HeaderPanel.FontHeight;
            dlg.ColumnHeadFont = this.Appearance.HeaderPanel.Font;
            dlg.GridRowHeight = this.RowHeight;
            dlg.GridFont = this.Appearance.Row.Font;
            dlg.GridBgColor = this.Appearance.Row.BackColor;
            dlg.EditColumnBgColor = this.Appearance.Row.BackColor2;
            dlg.FooterHeight = this.FooterPanelHeight;
            dlg.FooterBgColor = this.Appearance.FooterPanel.BackColor;
            dlg.FooterFont = this.Appearance.FooterPanel.Font;
            dlg.ShowFooter = this.OptionsView.ShowSummaryFooter;
            dlg.ShowHorzLine = this.OptionsView.ShowHorzLines;
            dlg.ShowVertLine = this.OptionsView.ShowVertLines;

            // 表格
            DataTable dt = new DataTable();
            // One row per tree column is built here and shown in the dialog's dgvConfig grid. On
            // OK, the values are read back from that grid's cells, not from this table.
            dt.Columns.Add("Display", typeof(System.Boolean));
            dt.Columns.Add("DataPropertyName", typeof(System.String));
            dt.Columns.Add("Name", typeof(System.String));
            dt.Columns.Add("HeadTitle", typeof(System.String));
            dt.Columns.Add("Footer", typeof(System.String));
            dt.Columns.Add("Text", typeof(System.String));
            dt.Columns.Add("Fixed", typeof(System.String));
            dt.Columns.Add("FilterPopupMode", typeof(System.String));
            DataRow nrow;
            foreach (TreeListColumn col in this.Columns)
            {
                //以下为datagridview添加信息
                nrow = dt.NewRow();
                nrow.BeginEdit();
                nrow["Display"] = col.Visible;
                nrow["DataPropertyName"] = col.FieldName;
                nrow["Name"] = col.Name;
                nrow["HeadTitle"] = col.Caption;
                nrow["Footer"] = arrFoot[(int)col.SummaryFooter];
                // Text is filled only for a Custom summary, where SummaryFooterStrFormat holds the
                // footer text.
                if (col.SummaryFooter == SummaryItemType.Custom)
                {
                    nrow["Text"] = col.SummaryFooterStrFormat;
                }
                nrow["Fixed"] = arrFix[(int)col.Fixed];
                nrow["FilterPopupMode"] = arrPop[(int)col.OptionsFilter.FilterPopupMode];
                nrow.EndEdit();
                dt.Rows.Add(nrow);
            }
            dlg.dgvConfig.DataSource = dt;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                //设置列的属性
                TreeListColumn col = null;
                for (int i = 0; i < dlg.dgvConfig.RowCount; i++)
                {
                    // Each dialog row is matched back to a tree column by field name through the
                    // Columns indexer. Rows with no matching column are skipped.
                    col = this.Columns[dlg.dgvConfig.Rows[i].Cells["colDataPropertyName"].Value.ToString()];
                    if (col == null)
                    {
                        continue;
                    }
                    //应用修改
                    col.Caption = dlg.dgvConfig.Rows[i].Cells["colHeadTitle"].Value.ToString();
                    col.Visible = (bool)dlg.dgvConfig.Rows[i].Cells["colDisplay"].Value;
                    col.Fixed = (FixedStyle)Array.IndexOf(arrFix, dlg.dgvConfig.Rows[i].Cells["colFixed"].Value.ToString());
                    col.OptionsFilter.FilterPopupMode = (FilterPopupMode)Array.IndexOf(arrPop, dlg.dgvConfig.Rows[i].Cells["colFilterPopupMode"].Value.ToString());

                    int idx = -1;
                    //设置合计信息
                    if (dlg.dgvConfig.Rows[i].Cells["colFooter"].Value != null)
                    {
                        // The chosen footer value's position in the combo cell's item list is cast
                        // directly to SummaryItemType, so that list's order decides the summary
                        // type. The format is reset to {0} for every type except Custom, which
                        // takes its text from the Text cell.
                        idx = ((DataGridViewComboBoxCell)dlg.dgvConfig.Rows[i].Cells["colFooter"]).Items.IndexOf(dlg.dgvConfig.Rows[i].Cells["colFooter"].Value);
                        if (idx != -1)
                        {
                            col.SummaryFooter = (SummaryItemType)idx;
                            col.SummaryFooterStrFormat = "{0}";
                            if (idx == (int)SummaryItemType.Custom)
                            {
                                col.SummaryFooterStrFormat = dlg.dgvConfig.Rows[i].Cells["colText"].Value.ToString();
                            }
                        }
                        // Checking the first generic argument catches both DateTime and generic
                        // wrappers such as Nullable<DateTime>, and such columns filter by display
                        // text. This runs only when the footer cell holds a value.
                        if (col.ColumnType == typeof(System.DateTime) || (col.ColumnType.IsGenericType && col.ColumnType.GetGenericArguments()[0] == typeof(System.DateTime)))
                        {//如果时间，增加自动过滤
                            col.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
                        }
                    }
                }
                //表格属性
                this.OptionsView.AutoWidth = dlg.AutoColumnWidth;
                this.IndicatorWidth = dlg.RowHeadWidth;
                this.Appearance.HeaderPanel.Font = dlg.ColumnHeadFont;
                this.RowHeight = dlg.GridRowHeight;
                this.Appearance.Row.Font = dlg.GridFont;
                this.Appearance.Row.BackColor = dlg.GridBgColor;
                this.Appearance.Row.BackColor2 = dlg.EditColumnBgColor;
                this.FooterPanelHeight = dlg.FooterHeight;
                this.Appearance.FooterPanel.BackColor = dlg.FooterBgColor;
                this.Appearance.FooterPanel.Font = dlg.FooterFont;
                this.OptionsView.ShowHorzLines = dlg.ShowHorzLine;
                this.OptionsView.ShowVertLines = dlg.ShowVertLine;
                this.OptionsView.ShowSummaryFooter = dlg.ShowFooter;
            }
            // The dialog is disposed whether or not it was confirmed.
            dlg.Dispose();
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public void SaveProperty()
        {
            // The new version is one above what Remote reports, or 1 when it reports -1. With no
            // Remote, verNo stays 0 and becomes 1. For example, a reported version 3 writes
            // GridId_4.xml.
            int verNo = 0;
            if (Remote != null)
                verNo = Remote.GetVersionNo(GridId);
            if (verNo == -1)
            {
                verNo = 1;
            }
            else
            {
                verNo++;
            }

            // The local copy goes in a per-user-code folder under the base directory, named
            // GridId_version.xml. The folder is created if it is absent.
            string path = Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\" + GridId + "_" + verNo + ".xml";
            if (!Directory.Exists(Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\"))
            {
                Directory.CreateDirectory(Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\");
            }
            // The full layout is written to the local file and, separately, serialized into a
            // memory stream for upload to Remote.
            this.SaveLayoutToXml(path, OptionsLayoutBase.FullLayout);
            if (Remote != null)
            {
                MemoryStream ms = new MemoryStream();
                this.SaveLayoutToStream(ms, OptionsLayoutBase.FullLayout);
                Remote.SaveProperty(GridId, ms);
                if (ms != null && ms.CanRead)
                {
                    ms.Close();
                    ms.Dispose();
                    ms = null;
                }
                // The success message appears only when a remote save was made.
                MessageHelper.ShowHit("保存成功！");
            }
        }

        /// <summary>
        /// 删除配置
        /// </summary>
        public void DelProperty()
        {
            // Asks for confirmation, then deletes every local version file for this GridId and
            // asks Remote to remove the stored copy.
            if (MessageHelper.ShowQuestion("确定要删除表格配置吗？") != DialogResult.OK) return;
            string path = Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\";
            if (Directory.Exists(path))
            {
                // The GridId_*.xml pattern removes all saved versions, not only the latest.
                string[] paths = Directory.GetFiles(path, GridId + "_" + "*.xml");
                foreach (string filePath in paths)
                {
                    File.Delete(filePath);
                }
            }
            if (Remote != null)
                Remote.DelProperty(GridId);
        }

        /// <summary>
        /// 执行前查找配置并加载
        /// </summary>
        public void LoadProperty()
        {
            // Skipped in design mode. BeforeLoadProperty fires before GridId is read, so its
            // handlers run ahead of the lookup.
            if (UIBase.DesignMode) return;
            if (BeforeLoadProperty != null)
            {
                BeforeLoadProperty(this, new EventArgs());
            }
            // Without Remote, version 1 is assumed. A reported -1 means there is nothing to load,
            // and the current layout stays.
            int verNo = 1;//默认读取第一版本，现在为1
            if (Remote != null)
                verNo = Remote.GetVersionNo(GridId);
            if (verNo != -1)
            {
                //先从文件中去找配置
                string path = Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\" + GridId + "_" + verNo + ".xml";
                // A local file for this version wins, and the method returns without fetching the
                // layout from Remote.
                if (File.Exists(path))
                {
                    this.RestoreLayoutFromXml(path);
                    return;
                }
                //文件中找不到就去服务器上找
                if (Remote != null)
                {
                    // Otherwise the server copy is applied and its stream closed. The applied
                    // layout is then written to the same local path, so the next load of this
                    // version is read from disk.
                    System.IO.Stream stream = Remote.GetProperty(GridId);
                    if (stream != null)
                    {
                        this.RestoreLayoutFromStream(stream, OptionsLayoutBase.FullLayout);
                        //保存到本地
                        if (stream != null && stream.CanRead)
                        {
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                        if (!Directory.Exists(Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\"))
                        {
                            Directory.CreateDirectory(Thread.GetDomain().BaseDirectory + "\\" + AppContext.UserCode + "\\");
                        }
                        this.SaveLayoutToXml(path, OptionsLayoutBase.FullLayout);
                    }
                }
            }
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
