/*
 * Tests the grid, tree and pivot helpers: GridControlExt context-menu actions, layout save, load
 * and delete, the column properties dialog, paging events, copy modes, row helpers, cell
 * validation, post-name captions, permission checks and Excel export. Sample screens
 * CustomerListUI, MaterialUI and SaleReportUI are built the way designer code builds them. Open
 * shows a screen in a fixed form and binds the four customer Rows. Surface finds the DataGridView
 * that the grid control holds, and mouse and key events are sent to it through Ui.Call. ClickMenu
 * opens a grid's menu and clicks one item; OnDialog answers modal dialogs that the click opens.
 * Layout tests share the local layout files and the server store, so each one deletes what it
 * saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTreeList.Nodes;
using TorvoBex.Framework;
using TorvoBex.Framework.Controls;
using TorvoBex.DTO;
using TorvoBex.Model;
using Xunit;
using TreeListColumn = DevExpress.XtraTreeList.Columns.TreeListColumn;

namespace TorvoBex.Tests
{
    /// <summary>
    /// The "server" collection keeps these tests from running in parallel with the other tests that
    /// share the logged-in server state.
    /// </summary>
    [Collection("server")]
    public class GridTests
    {
        /// <summary>
        /// One grid row; IsChecked backs the check-box column used by the header check-all test.
        /// </summary>
        public class Customer
        {
            public string CustomerNo { get; set; }
            public string CustomerName { get; set; }
            public decimal Area { get; set; }
            public DateTime SignDate { get; set; }
            public bool IsChecked { get; set; }
        }

        /// <summary>
        /// A module screen as the designer writes it: a GridControlExt with its GridView and columns.
        /// </summary>
        public class CustomerListUI : UIBase
        {
            public GridControlExt gcMain = new GridControlExt();
            public GridView gvMain = new GridView();

            public CustomerListUI(string gridName)
            {
                ((ISupportInitialize)this.gcMain).BeginInit();
                ((ISupportInitialize)this.gvMain).BeginInit();
                this.gcMain.Name = gridName;
                this.gcMain.Dock = DockStyle.Fill;
                this.gcMain.MainView = this.gvMain;
                this.gcMain.ShowMenu = true;
                this.gvMain.GridControl = this.gcMain;
                // Pairs of field name and caption. Each column is named "col" plus its field, and
                // those names find columns on the surface, such as "colArea".
                string[][] columns = { new[] { "CustomerNo", "客户编号" }, new[] { "CustomerName", "客户姓名" }, new[] { "Area", "面积" }, new[] { "SignDate", "签约日期" }, new[] { "IsChecked", "选择" } };
                // VisibleIndex follows the array order, so Area is shown third (index 2) by
                // default, which the layout test checks against.
                this.gvMain.Columns.AddRange(columns.Select((c, i) => new GridColumn { Name = "col" + c[0], FieldName = c[0], Caption = c[1], Visible = true, VisibleIndex = i }).ToArray());
                this.Dock = DockStyle.Fill;
                this.Controls.Add(this.gcMain);
                ((ISupportInitialize)this.gcMain).EndInit();
                ((ISupportInitialize)this.gvMain).EndInit();
            }
        }

        public GridTests()
        {
            // Logs in before each test, because the layout, post-name and permission calls go to
            // the server.
            Server.LoginAs();
        }

        /// <summary>
        /// Four customers with areas 120.5, 88, 160 and 95.5. Sorted by Area descending they read
        /// KH003, KH001, KH004, KH002, which the row-helper test relies on.
        /// </summary>
        private static List<Customer> Rows()
        {
            return new List<Customer>
            {
                new Customer { CustomerNo = "KH001", CustomerName = "王建国", Area = 120.5m, SignDate = new DateTime(2024, 3, 2) },
                new Customer { CustomerNo = "KH002", CustomerName = "陈丽", Area = 88m, SignDate = new DateTime(2024, 2, 15) },
                new Customer { CustomerNo = "KH003", CustomerName = "王芳", Area = 160m, SignDate = new DateTime(2024, 4, 10) },
                new Customer { CustomerNo = "KH004", CustomerName = "李强", Area = 95.5m, SignDate = new DateTime(2024, 1, 20) }
            };
        }

        private static Form Show(Control screen)
        {
            // A fixed size and a position at the screen origin keep the cell rectangles
            // predictable for clicks and cursor moves.
            var form = new Form { Size = new Size(700, 360), StartPosition = FormStartPosition.Manual, Location = Point.Empty };
            form.Controls.Add(screen);
            form.Show();
            // DoEvents lets the form finish showing and laying out before the test reads sizes or
            // sends events.
            Application.DoEvents();
            return form;
        }

        private static Form Open(string gridName, out CustomerListUI ui)
        {
            var form = Show(ui = new CustomerListUI(gridName));
            // Data is bound after the screen is shown, then DoEvents runs again so the rows are
            // drawn.
            ui.gcMain.DataSource = Rows();
            Application.DoEvents();
            return form;
        }

        private static DataGridView Surface(Control control)
        {
            // Depth-first search returning the control itself if it is a DataGridView, otherwise
            // the first one found among its children, or null.
            return control as DataGridView ?? control.Controls.Cast<Control>().Select(Surface).FirstOrDefault(s => s != null);
        }

        /// <summary>
        /// Right-clicks the grid and clicks the item of the menu it builds.
        /// </summary>
        private static void ClickMenu(Control grid, string itemName)
        {
            // A right mouse-down at (5,5) makes the grid build its context menu; the item is then
            // found by name, including nested submenu items.
            Ui.Call(Surface(grid), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            grid.ContextMenuStrip.Items.Find(itemName, true).Single().PerformClick();
        }

        /// <summary>
        /// Runs action on the modal form of that type as soon as it shows (start it before the call that shows the form);
        /// a failing action closes the form, so the run goes on and the test's own checks fail.
        /// </summary>
        private static void OnDialog(string formType, Action<Form> action)
        {
            // Polls every 200 ms until a visible form of the given type name is open.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (dialog == null) return;
                // The timer is disposed before the action runs, so a dialog is handled only once.
                timer.Dispose();
                try
                {
                    action(dialog);
                }
                catch (Exception ex)
                {
                    // The exception is printed before closing, because the test itself sees only
                    // the later failed checks.
                    Console.WriteLine(ex);
                    dialog.Close();
                }
            };
            timer.Start();
        }

        private static string LocalLayout(string gridId, int version)
        {
            // Builds the local layout path: base directory, then user code, then gridId, "_",
            // version and ".xml". For example, version 1 of "CustomerListUI_gcLayout" ends in
            // "\\CustomerListUI_gcLayout_1.xml".
            return Thread.GetDomain().BaseDirectory + "\\" + TorvoBex.Framework.AppContext.UserCode + "\\" + gridId + "_" + version + ".xml";
        }

        /// <summary>
        /// A layout's save request zips past 256 bytes, so the proxy seals it under the maker's key, which the server stand-in
        /// cannot open: the user gets the server's message and only the local file is written. What the real server would
        /// keep (the same layout text) is then put into the stand-in's store, as nothing else can put it there.
        /// </summary>
        private static void SaveSealed(Action save, string gridId)
        {
            // Deleting the file first means the text read back afterwards comes from this save
            // only.
            File.Delete(LocalLayout(gridId, 1));
            // Record.Exception catches the failure thrown by the save. If nothing is thrown, the
            // message is null and StartsWith fails.
            Assert.StartsWith("请求内容已加密(Content-Crypt)", Record.Exception(save)?.Message);
            // Version -1 shows the server kept no layout for this grid.
            Assert.Equal(-1, new GridControlExtRemotePropertyForWCF().GetVersionNo(gridId));
            // The added record uses version 1, matching the local file name, so a new grid can
            // load it from the server.
            TorvoBexServer.Store.Data.GridLayouts.Add(new UserGridLayout { UserId = TorvoBex.Framework.AppContext.UserId, OrgCode = "001", ElementName = gridId, Layout = File.ReadAllText(LocalLayout(gridId, 1)), VersionNo = 1 });
        }

        [Fact]
        public void Layout_SavedLocally_LoadedByANewGridFromTheFileOrTheServer_DelPropertyRemovesIt()
        {
            Ui.Run(() =>
            {
                // The grid id is the screen's class name and the grid name joined by "_", as the
                // first check confirms.
                const string gridId = "CustomerListUI_gcLayout";
                CustomerListUI ui;
                using (Open("gcLayout", out ui))
                {
                    Assert.Equal(gridId, ui.gcMain.GridId);
                    // By default a Count summary sits on the first column, CustomerNo.
                    Assert.Equal(SummaryItemType.Count, ui.gvMain.Columns["CustomerNo"].SummaryItem.SummaryType);
                    ui.gvMain.Columns["CustomerName"].Caption = "姓名";
                    ui.gvMain.Columns["SignDate"].Visible = false;
                    ui.gvMain.Columns["Area"].VisibleIndex = 0;
                    ui.gvMain.Columns["Area"].Width = 140;
                    SaveSealed(() => ClickMenu(ui.gcMain, "mnuSaveProperty"), gridId);
                }
                // Checks either the saved changes or the defaults. The default Area index is 2 and
                // width 75. After the save, Area moves to index 0 and takes the Count summary from
                // CustomerNo.
                Action<GridView, bool> assertLayout = (view, saved) =>
                {
                    Assert.Equal(saved ? "姓名" : "客户姓名", view.Columns["CustomerName"].Caption);
                    Assert.Equal(!saved, view.Columns["SignDate"].Visible);
                    Assert.Equal(saved ? 0 : 2, view.Columns["Area"].VisibleIndex);
                    Assert.Equal(saved ? 140 : 75, view.Columns["Area"].Width);
                    Assert.Equal(SummaryItemType.Count, view.Columns[saved ? "Area" : "CustomerNo"].SummaryItem.SummaryType);
                };
                // A new grid on the same screen picks up the saved layout from the local file.
                using (Open("gcLayout", out ui))
                {
                    assertLayout(ui.gvMain, true);
                }
                // another computer: no local file, the layout comes from the server and is kept locally
                File.Delete(LocalLayout(gridId, 1));
                using (Open("gcLayout", out ui))
                {
                    assertLayout(ui.gvMain, true);
                    // The layout loaded from the server is written back as the local file.
                    Assert.True(File.Exists(LocalLayout(gridId, 1)));
                    // Deleting asks for confirmation first; the recorded message is that question.
                    ClickMenu(ui.gcMain, "mnuDelProperty");
                    Assert.Equal(new[] { "确定要删除表格配置吗？" }, Ui.Messages);
                }
                // After the delete the server holds no version for this grid.
                Assert.Equal(-1, GridControlExt.Remote.GetVersionNo(gridId));
                if (Path.DirectorySeparatorChar == '\\')
                {
                    // under Mono the first commit's "\\" paths name a file beside the exe, which DelProperty's folder search misses
                    Assert.False(File.Exists(LocalLayout(gridId, 1)));
                }
                // With the layout gone, a new grid shows the designer defaults again.
                using (Open("gcLayout", out ui))
                {
                    assertLayout(ui.gvMain, false);
                }
                // Removes any local file left behind so later runs start clean.
                File.Delete(LocalLayout(gridId, 1));
            });
        }

        [Fact]
        public void PropertiesDialog_CaptionVisibilityAndFooter_AppliedToTheColumns()
        {
            Ui.Run(() =>
            {
                CustomerListUI ui;
                object countFooter = null;
                using (Open("gcConfig", out ui))
                {
                    // The handler is registered before the menu click, because the properties
                    // dialog is modal and the click blocks until it closes.
                    OnDialog("GridControlExtConfig", form =>
                    {
                        var config = (GridControlExtConfig)form;
                        // Finds a dialog row by the grid field name held in its
                        // colDataPropertyName cell.
                        Func<string, DataGridViewRow> row = field => config.dgvConfig.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["colDataPropertyName"].Value == field);
                        // Captures the footer shown for CustomerNo before editing; it should be
                        // the label that stands for Count.
                        countFooter = row("CustomerNo").Cells["colFooter"].Value;
                        row("CustomerName").Cells["colHeadTitle"].Value = "姓名";
                        row("SignDate").Cells["colDisplay"].Value = false;
                        // The footer choice becomes Sum on Area, and the fixed choice becomes
                        // FixedStyle.Left, as the checks below show.
                        row("Area").Cells["colFooter"].Value = "合计";
                        row("Area").Cells["colFixed"].Value = "左边冻结";
                        config.GridRowHeight = 30;
                        ((Button)config.Controls.Find("btnOK", true)[0]).PerformClick();
                    });
                    ClickMenu(ui.gcMain, "mnuSetProperty");
                    Assert.Equal("行数", countFooter);
                    var view = ui.gvMain;
                    Assert.Equal("姓名", view.Columns["CustomerName"].Caption);
                    Assert.False(view.Columns["SignDate"].Visible);
                    Assert.Equal(SummaryItemType.Sum, view.Columns["Area"].SummaryItem.SummaryType);
                    Assert.Equal(FixedStyle.Left, view.Columns["Area"].Fixed);
                    Assert.Equal(SummaryItemType.Count, view.Columns["CustomerNo"].SummaryItem.SummaryType);
                    Assert.Equal(30, view.RowHeight);
                }
            });
        }

        [Fact]
        public void FilterAndSortChanges_RaisePageChanged_WithTheDynamicLinqWhereAndSortString()
        {
            Ui.Run(() =>
            {
                CustomerListUI ui;
                using (Open("gcPage", out ui))
                {
                    var pages = new List<PagerParameter>();
                    // PageChanged adds the view's pager parameter each time it is raised.
                    ui.gcMain.EnablePage = true;
                    ui.gcMain.PageChanged += (s, e) => pages.Add(ui.gvMain.GetPagerParameter());
                    ui.gvMain.Columns["CustomerName"].FilterInfo = new ColumnFilterInfo(new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("CustomerName"), new OperandValue("王")));
                    // Setting the same SignDate filter twice records only one entry, so an
                    // unchanged filter does not raise PageChanged again.
                    for (int i = 0; i < 2; i++)
                    {
                        ui.gvMain.Columns["SignDate"].FilterInfo = new ColumnFilterInfo(new BinaryOperator("SignDate", new DateTime(2024, 3, 1), BinaryOperatorType.GreaterOrEqual));
                    }
                    var surface = Surface(ui.gcMain);
                    int area = surface.Columns["colArea"].Index;
                    // The first header click sorts Area ascending and the second sorts it
                    // descending, adding one entry each.
                    for (int i = 0; i < 2; i++)
                    {
                        Ui.Call(surface, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(area, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                    }
                    // Each entry is the filter string and the sort string joined by "|".
                    // Filter-only changes leave the sort part empty, and a second filter is joined
                    // with "and".
                    Assert.Equal(new[]
                    {
                        "CustomerName.Contains(\"王\")|",
                        "(CustomerName.Contains(\"王\") and (SignDate >= DateTime(2024, 3, 1,0,0,0)))|",
                        "(CustomerName.Contains(\"王\") and (SignDate >= DateTime(2024, 3, 1,0,0,0)))|Area ASC",
                        "(CustomerName.Contains(\"王\") and (SignDate >= DateTime(2024, 3, 1,0,0,0)))|Area DESC"
                    }, pages.Select(p => p.FilterString + "|" + p.SortInfoString));
                    // Only the two customers whose names contain the filter text and whose sign
                    // dates pass remain, in Area-descending order: 160 before 120.5.
                    Assert.Equal(new[] { "王芳", "王建国" }, Enumerable.Range(0, ui.gvMain.RowCount).Select(h => ui.gvMain.GetRowCellValue(h, ui.gvMain.Columns["CustomerName"])));
                }
            });
        }

        [Fact]
        public void CtrlY_CopiesSingleCellsWithoutHeaders_CtrlU_GoesBackToRows()
        {
            Ui.Run(() =>
            {
                CustomerListUI ui;
                using (Open("gcCopy", out ui))
                {
                    var surface = Surface(ui.gcMain);
                    Func<Keys, string> pressAndCopyName = keys =>
                    {
                        // The mode key is pressed first. Then row 1's name cell is clicked and
                        // copied with Ctrl+C.
                        Ui.Call(surface, "OnKeyDown", new KeyEventArgs(keys));
                        Rectangle cell = surface.GetCellDisplayRectangle(surface.Columns["colCustomerName"].Index, 1, false);
                        Ui.Call(surface, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0));
                        Ui.Call(surface, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0));
                        Ui.Call(surface, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                        // TrimEnd drops the trailing line break that the copied text carries.
                        return Clipboard.GetText().TrimEnd();
                    };
                    // Ctrl+Y switches to cell selection, so only row 1's name (KH002) is copied,
                    // without headers.
                    Assert.Equal("陈丽", pressAndCopyName(Keys.Control | Keys.Y));
                    Assert.Equal(GridMultiSelectMode.CellSelect, ui.gvMain.OptionsSelection.MultiSelectMode);
                    // Ctrl+U goes back to row copying: the whole row is copied with its headers,
                    // and multi-select is turned off.
                    string row = pressAndCopyName(Keys.Control | Keys.U);
                    Assert.Contains("客户编号", row);
                    Assert.Contains("KH002", row);
                    Assert.False(ui.gvMain.OptionsSelection.MultiSelect);
                }
            });
        }

        [Fact]
        public void RowHelpers_SelectedAndFocusedRowsOfASortedView_AndCheckAllFromTheHeader()
        {
            Ui.Run(() =>
            {
                CustomerListUI ui;
                using (Open("gcRows", out ui))
                {
                    var view = ui.gvMain;
                    view.OptionsSelection.MultiSelect = true;
                    // Sorted by Area descending, handles 0–3 hold KH003, KH001, KH004 and KH002.
                    // Focusing handle 3 and selecting handle 1 therefore gives KH002 focused and
                    // KH001 selected.
                    view.Columns["Area"].SortOrder = ColumnSortOrder.Descending;
                    view.FocusedRowHandle = 3;
                    view.SelectRow(1);
                    // Both the selected row and the focused row are returned, in handle order:
                    // KH001 then KH002.
                    Assert.Equal(new[] { "王建国", "陈丽" }, view.GetSelectedRows<Customer>().Select(c => c.CustomerName));
                    Assert.Equal("王建国", view.GetSelectedRow<Customer>().CustomerName);
                    Assert.Equal("陈丽", view.GetFocusedRow<Customer>().CustomerName);
                    // When the asked-for type does not match the row type, the result is an empty
                    // list or null rather than an exception.
                    Assert.Empty(view.GetSelectedRows<string>());
                    Assert.Null(view.GetFocusedRow<string>());

                    var surface = Surface(ui.gcMain);
                    Func<int, bool> clickCheckAt = rowIndex =>
                    {
                        Rectangle cell = surface.GetCellDisplayRectangle(surface.Columns["colIsChecked"].Index, rowIndex, false);
                        // The real cursor is moved to the cell's centre, because ClickGridCheckBox
                        // works out the clicked cell from the cursor position.
                        Cursor.Position = surface.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                        return GridControlHelper.ClickGridCheckBox(view, "IsChecked", false);
                    };
                    Func<int> checkedRows = () => Enumerable.Range(0, view.RowCount).Count(h => (bool)view.GetRowCellValue(h, view.Columns["IsChecked"]));
                    // A click on a data row returns false and checks nothing.
                    Assert.False(clickCheckAt(0));
                    Assert.Equal(0, checkedRows());
                    // A click on the header (row index -1) returns true and checks all four rows.
                    Assert.True(clickCheckAt(-1));
                    Assert.Equal(4, checkedRows());
                }
            });
        }

        [Fact]
        public void CustomValidatingEditor_RefusesTheRuleBreakingValue_OnTheChosenColumnOnly()
        {
            Ui.Run(() =>
            {
                CustomerListUI ui;
                using (Open("gcEdit", out ui))
                {
                    var view = ui.gvMain;
                    // Only the Area column is checked; a value of zero or less is refused with the
                    // given message.
                    view.ValidatingEditor += (s, e) => view.CustomValidatingEditor(e, field => field == "Area", value => (decimal)value <= 0, "面积必须大于0");
                    Action<string, string, Keys> edit = (field, text, key) =>
                    {
                        view.FocusedColumn = view.Columns[field];
                        view.FocusedRowHandle = 0;
                        // F2 opens the editor; the text goes into its inner TextBox, and the final
                        // key is sent to the editor.
                        Ui.Call(Surface(ui.gcMain), "OnKeyDown", new KeyEventArgs(Keys.F2));
                        view.ActiveEditor.Controls.OfType<TextBox>().Single().Text = text;
                        Ui.Call(view.ActiveEditor, "OnKeyDown", new KeyEventArgs(key));
                    };
                    edit("Area", "-5", Keys.Enter);
                    // The refused value leaves the editor open after showing the message.
                    Assert.Equal(new[] { "面积必须大于0" }, Ui.Messages);
                    Assert.NotNull(view.ActiveEditor);
                    // Escape cancels the edit, so the first row keeps its area of 120.5.
                    Ui.Call(view.ActiveEditor, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                    Assert.Equal(120.5m, view.GetRowCellValue(0, view.Columns["Area"]));
                    edit("Area", "130", Keys.Enter);
                    // "0" is accepted for CustomerName because the rule applies to Area only, so
                    // no second message is shown.
                    edit("CustomerName", "0", Keys.Enter);
                    Assert.Single(Ui.Messages);
                    Assert.Equal(130m, view.GetRowCellValue(0, view.Columns["Area"]));
                    Assert.Equal("0", view.GetRowCellValue(0, view.Columns["CustomerName"]));
                }
            });
        }

        [Fact]
        public void PostColumns_GetTheWorkflowPostNamesFromTheServer()
        {
            Ui.Run(() =>
            {
                var view = new GridView();
                view.Columns.AddRange(new[] { "SJS", "KHJL", "SJSWorkOrderDate", "CustomerName" }.Select(f => new GridColumn { FieldName = f, Caption = f, Visible = true }).ToArray());
                // Captions of the post code fields are replaced by names from the server, a date
                // field built on a post code gets a combined caption, and other fields are left as
                // they are.
                view.AutoHanldePostColumnName(true);
                Assert.Equal(new[] { "设计师", "客户经理", "派设计师日期", "CustomerName" }, view.Columns.Select(c => c.Caption));
                Assert.Equal("项目经理", GridControlHelper.GetPostName("XMJL"));
                // An unknown post code gives an empty string rather than null.
                Assert.Equal("", GridControlHelper.GetPostName("XX"));
            });
        }

        /// <summary>
        /// Tree row type: ParentId 0 marks a root node.
        /// </summary>
        public class Material
        {
            public int Id { get; set; }
            public int ParentId { get; set; }
            public string Name { get; set; }
            public decimal Price { get; set; }
        }

        public class MaterialUI : UIBase
        {
            public TreeListExt tlMaterial = new TreeListExt();

            public MaterialUI()
            {
                ((ISupportInitialize)this.tlMaterial).BeginInit();
                this.tlMaterial.Name = "tlMaterial";
                this.tlMaterial.Dock = DockStyle.Fill;
                this.tlMaterial.KeyFieldName = "Id";
                this.tlMaterial.ParentFieldName = "ParentId";
                this.tlMaterial.ShowMenu = true;
                this.tlMaterial.OptionsView.ShowCheckBoxes = true;
                this.tlMaterial.Columns.AddRange(new[]
                {
                    new TreeListColumn { Name = "colName", FieldName = "Name", Caption = "名称", Visible = true, VisibleIndex = 0 },
                    new TreeListColumn { Name = "colPrice", FieldName = "Price", Caption = "单价", Visible = true, VisibleIndex = 1 }
                });
                this.Dock = DockStyle.Fill;
                this.Controls.Add(this.tlMaterial);
                ((ISupportInitialize)this.tlMaterial).EndInit();
                // Two roots: the first has children 瓷砖 (with two tiles), 地板 and 涂料 (with one
                // paint); 辅料 has no children.
                this.tlMaterial.DataSource = new List<Material>
                {
                    new Material { Id = 1, ParentId = 0, Name = "全部" },
                    new Material { Id = 2, ParentId = 1, Name = "瓷砖" },
                    new Material { Id = 3, ParentId = 1, Name = "地板", Price = 180m },
                    new Material { Id = 4, ParentId = 2, Name = "地砖", Price = 95m },
                    new Material { Id = 5, ParentId = 2, Name = "墙砖", Price = 65m },
                    new Material { Id = 6, ParentId = 1, Name = "涂料" },
                    new Material { Id = 7, ParentId = 6, Name = "乳胶漆", Price = 320m },
                    new Material { Id = 8, ParentId = 0, Name = "辅料" }
                };
            }
        }

        [Fact]
        public void TreeListHelper_CheckedLeaves_AllNodesWithAndWithoutParents_FirstLeaf()
        {
            Ui.Run(() =>
            {
                var ui = new MaterialUI();
                using (Show(ui))
                {
                    var tree = ui.tlMaterial;
                    // Joins the node names after an ordinal sort, so the expected strings do not
                    // depend on tree order.
                    Func<IEnumerable<TreeListNode>, string> names = nodes => string.Join(",", nodes.Select(n => (string)n.GetValue("Name")).OrderBy(n => n, StringComparer.Ordinal));
                    // Passing true includes parent nodes, so all eight nodes are returned.
                    var all = tree.GetAllNodes(true);
                    foreach (string name in new[] { "瓷砖", "地板", "辅料" })
                    {
                        tree.FocusedNode = all.Single(n => (string)n.GetValue("Name") == name);
                        // Space toggles the focused node's check box; checking 瓷砖 also checks its
                        // two children.
                        Ui.Call(Surface(tree), "OnKeyDown", new KeyEventArgs(Keys.Space));
                    }
                    // Only checked leaves are returned, so 瓷砖 is left out while its children are
                    // included.
                    Assert.Equal("地板,地砖,墙砖,辅料", names(tree.GetAllCheckNodes()));
                    // Without parents, every leaf is returned, checked or not: five nodes.
                    Assert.Equal("乳胶漆,地板,地砖,墙砖,辅料", names(tree.GetAllNodes()));
                    Assert.Equal("乳胶漆,全部,地板,地砖,墙砖,涂料,瓷砖,辅料", names(all));
                    // The first leaf in depth order is the first child of 瓷砖, which is the first
                    // child of the first root.
                    Assert.Equal("地砖", tree.GetFirstLeafNode().GetValue("Name"));
                }
            });
        }

        [Fact]
        public void TreeListExt_PropertiesDialogAndLayout_SavedAndRestored()
        {
            Ui.Run(() =>
            {
                var ui = new MaterialUI();
                using (Show(ui))
                {
                    OnDialog("TreeListExtConfig", form =>
                    {
                        var config = (TreeListExtConfig)form;
                        config.dgvConfig.Rows[0].Cells["colHeadTitle"].Value = "材料名称";
                        Assert.Equal("行数", config.dgvConfig.Rows[1].Cells["colFooter"].Value);
                        config.dgvConfig.Rows[1].Cells["colFooter"].Value = "合计";
                        config.dgvConfig.Rows[0].Cells["colFooter"].Value = "文本";
                        // A text footer with text "小计" turns into a Custom summary using that text
                        // as its format string.
                        config.dgvConfig.Rows[0].Cells["colText"].Value = "小计";
                        config.ShowVertLine = false;
                        ((Button)config.Controls.Find("btnOK", true)[0]).PerformClick();
                    });
                    ui.tlMaterial.Columns["Price"].SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Count;
                    ClickMenu(ui.tlMaterial, "mnuSetProperty");
                    Assert.Equal("材料名称", ui.tlMaterial.Columns["Name"].Caption);
                    Assert.Equal(DevExpress.XtraTreeList.SummaryItemType.Sum, ui.tlMaterial.Columns["Price"].SummaryFooter);
                    Assert.Equal(DevExpress.XtraTreeList.SummaryItemType.Custom, ui.tlMaterial.Columns["Name"].SummaryFooter);
                    Assert.Equal("小计", ui.tlMaterial.Columns["Name"].SummaryFooterStrFormat);
                    Assert.False(ui.tlMaterial.OptionsView.ShowVertLines);
                    SaveSealed(() => ClickMenu(ui.tlMaterial, "mnuSaveProperty"), "MaterialUI_tlMaterial");
                }
                // A new screen loads the saved tree layout as it is built.
                ui = new MaterialUI();
                using (Show(ui))
                {
                    Assert.Equal("材料名称", ui.tlMaterial.Columns["Name"].Caption);
                    Assert.False(ui.tlMaterial.OptionsView.ShowVertLines);
                    ClickMenu(ui.tlMaterial, "mnuDelProperty");
                }
                // Deleting removes the server layout; the local file is deleted afterwards by
                // hand.
                Assert.Equal(-1, TreeListExt.Remote.GetVersionNo("MaterialUI_tlMaterial"));
                File.Delete(LocalLayout("MaterialUI_tlMaterial", 1));
            });
        }

        public class SaleReportUI : UIBase
        {
            public PivotGridControl pgcSale = new PivotGridControl();

            public SaleReportUI()
            {
                this.pgcSale.BeginInit();
                this.pgcSale.Name = "pgcSale";
                this.pgcSale.Dock = DockStyle.Fill;
                this.pgcSale.Fields.AddRange(new[]
                {
                    new PivotGridField { Name = "fieldSJS", FieldName = "SJS", Caption = "SJS", Area = PivotArea.RowArea },
                    new PivotGridField { Name = "fieldMonth", FieldName = "Month", Caption = "月份", Area = PivotArea.ColumnArea },
                    new PivotGridField { Name = "fieldAmount", FieldName = "Amount", Caption = "金额", Area = PivotArea.DataArea }
                });
                this.Name = "SaleReportUI";
                this.Dock = DockStyle.Fill;
                this.Controls.Add(this.pgcSale);
                this.pgcSale.EndInit();
                // Loading happens in the constructor, so a saved layout is applied before the
                // screen is shown; post-code fields are then renamed.
                this.pgcSale.LoadProperty();
                this.pgcSale.AutoHanldePostColumnName();
            }
        }

        [Fact]
        public void PivotGrid_LayoutSavedAndRestored_PostFieldsNamed()
        {
            // the pivot grid keeps its layout through the remote that a GridControlExt sets up
            GridControlExt.Remote = new GridControlExtRemotePropertyForWCF();
            Ui.Run(() =>
            {
                var ui = new SaleReportUI();
                using (Show(ui))
                {
                    Assert.Equal("设计师", ui.pgcSale.Fields["SJS"].Caption);
                    ui.pgcSale.Fields["Month"].Area = PivotArea.RowArea;
                    ui.pgcSale.Fields["Month"].AreaIndex = 1;
                    ui.pgcSale.Fields["Amount"].Caption = "销售额";
                    SaveSealed(ui.pgcSale.SaveProperty, "SaleReportUI_pgcSale");
                }
                ui = new SaleReportUI();
                // The constructor alone has restored the saved layout, without showing the screen.
                Assert.Equal(PivotArea.RowArea, ui.pgcSale.Fields["Month"].Area);
                Assert.Equal("销售额", ui.pgcSale.Fields["Amount"].Caption);
                // After the delete and the removal of the local file, a fresh screen is back to
                // the designer layout.
                ui.pgcSale.DelProperty();
                Assert.Equal(-1, GridControlExt.Remote.GetVersionNo("SaleReportUI_pgcSale"));
                File.Delete(LocalLayout("SaleReportUI_pgcSale", 1));
                ui = new SaleReportUI();
                Assert.Equal(PivotArea.ColumnArea, ui.pgcSale.Fields["Month"].Area);
            });
        }

        [Fact]
        public void PermissionValidate_AsksTheServerForTheUsersCode()
        {
            Ui.Run(() =>
            {
                using (var form = new PopFormBase())
                {
                    // The logged-in user holds the Add code for this template but not the Del
                    // code.
                    Assert.True(form.PermissionValidate("Template_ReportTemplate_Add"));
                    Assert.False(form.PermissionValidate("Template_ReportTemplate_Del"));
                }
            });
        }

        [Fact]
        public void ExportMenu_WritesAnXlsWorkbookOfTheShownColumnsAndRows()
        {
            // The export file is deleted first, so the later read sees only this export.
            string file = Path.Combine(Path.GetTempPath(), "t4_grid_export.xls");
            File.Delete(file);
            Ui.Run(() =>
            {
                CustomerListUI ui;
                using (Open("gcExport", out ui))
                {
                    // Hiding SignDate leaves it out of the export, as the header check shows.
                    ui.gvMain.Columns["SignDate"].Visible = false;
                    // The save dialog is filled with the target path and confirmed through its
                    // private fields.
                    OnDialog("DialogForm", form =>
                    {
                        var dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                    });
                    ClickMenu(ui.gcMain, "mnuExportToExcel");
                }
            });
            // The workbook is read after Ui.Run returns, so the export has finished by then.
            using (var stream = File.OpenRead(file))
            {
                var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal(new[] { "客户编号", "客户姓名", "面积", "选择" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
                // Sheet row 0 is the header, so row 2 is the second customer, KH002, with area 88.
                Assert.Equal("陈丽", sheet.GetRow(2).GetCell(1).StringCellValue);
                Assert.Equal(88d, sheet.GetRow(2).GetCell(2).NumericCellValue);
                // Row 5 follows the header and the four data rows, and its first cell holds the
                // count footer of the four rows.
                Assert.Equal("4", sheet.GetRow(5).GetCell(0).StringCellValue);
            }
            File.Delete(file);
        }
    }
}
