/*
 * A command-line demo that logs in to the server, fills AppContext, then runs one command that
 * builds a framework control or dialog filled with server data. Main parses positional arguments
 * with defaults and handles the two console-only commands, columns and paging, before any login.
 * It looks up every other command in a dictionary of actions. Later commands read values Login
 * stores in AppContext, such as OrgCode. Exit codes are 0 for success, 1 for bad usage, 2 for a
 * version mismatch and 3 for any exception.
 */
namespace TorvoBex.Example
{
    using DevExpress.Data.PivotGrid;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraPivotGrid;
    using TorvoBex.CF;
    using TorvoBex.DTO;
    using TorvoBex.DTO.CF;
    using TorvoBex.Framework;
    using TorvoBex.Framework.Controls;
    using TorvoBex.Framework.Utility;
    using TorvoBex.Model;
    using TorvoBex.Model.DTO;
    using TorvoBex.Model.Sys;
    using TorvoBex.Selector;
    using TorvoBex.Service.Crm;
    using TorvoBex.Service.Sys;
    using TorvoBex.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using AppContext = TorvoBex.Framework.AppContext;

    /// <summary>
    /// 框架库与模型库的示例: 登录服务端后按命令创建控件或对话框并显示服务端的数据
    /// 用法: TorvoBex.Example.exe 命令 [用户] [密码] [机构] [附加参数]
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Printed for an unknown command or a non-numeric page number; the values in brackets are
        /// the defaults Main applies.
        /// </summary>
        private const string Usage = "用法: TorvoBex.Example.exe <grid|tree|pivot|input|image|print|files|editor|validate|columns|paging> [用户 demo] [密码 123456] [机构 001] [附加参数]";

        /// <summary>
        /// WinForms and DevExpress dialogs need the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // Arguments are positional, and each missing one takes its demo default. To pass the
            // extra argument, all four before it must be given.
            string command = args.Length > 0 ? args[0] : "";
            string userCode = args.Length > 1 ? args[1] : "demo";
            string pwd = args.Length > 2 ? args[2] : "123456";
            string orgCode = args.Length > 3 ? args[3] : "001";
            string extra = args.Length > 4 ? args[4] : null;
            // columns and paging only print to the console, so they return before login and before
            // any UI setup.
            if (command == "columns")
            {
                PrintColumns();
                return 0;
            }
            if (command == "paging")
            {
                int pageIndex = 1;
                // Without an extra argument the page is 1. Non-integer text is a usage error with
                // exit code 1, while numbers such as 0 or 99 pass through to PageResult as given.
                if (extra != null && !int.TryParse(extra, out pageIndex))
                {
                    Console.WriteLine(Usage);
                    return 1;
                }
                PrintPaging(pageIndex);
                return 0;
            }
            // The lambdas capture extra, so image and files receive the fifth argument. files
            // falls back to a sample referrer id when it is absent.
            var commands = new Dictionary<string, Action>
            {
                { "grid", ShowGrid },
                { "tree", ShowTree },
                { "pivot", ShowPivot },
                { "input", ShowInputs },
                { "image", () => ShowImage(extra) },
                { "print", ShowPrint },
                { "files", () => ShowFiles(extra ?? "DEMO-REF-001") },
                { "editor", ShowEditor },
                { "validate", ShowValidate }
            };
            // An empty or unknown command ends here with code 1, before any login.
            if (!commands.ContainsKey(command))
            {
                Console.WriteLine(Usage);
                return 1;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Exceptions raised on the UI thread while a form runs are shown in a message box
            // instead of ending the process. Exceptions outside the message loop reach the catch
            // below.
            Application.ThreadException += (s, e) => MessageHelper.ShowError(e.Exception.Message);
            try
            {
                // Login returns false only on a version mismatch. Exceptions from the service
                // calls inside it end in the catch with code 3.
                if (!Login(userCode, pwd, orgCode))
                {
                    return 2;
                }
                commands[command]();
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("错误: " + ex.Message);
                return 3;
            }
        }

        /// <summary>
        /// 登录并填写AppContext(同UCLogin)
        /// </summary>
        private static bool Login(string userCode, string pwd, string orgCode)
        {
            // The client version is this assembly's version, sent with the login and later
            // compared with the server's.
            AppContext.ClientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Init is called before the first Invoke below.
            ServiceFactory.Init();
            // The client type, the MD5 machine key, isCompulsory false and the empty lock key are
            // fixed for this demo.
            var response = ServiceFactory.Invoke<IAuthenticationService, LoginResponse>(f => f.Login(userCode, pwd, orgCode, "Client", MachineHelper.GetMachineKey(), false, "", AppContext.ClientVersion));
            if (response.ServerVersion != AppContext.ClientVersion)
            {
                Console.WriteLine("客户端版本与服务端要求版本不一致！");
                return false;
            }
            // Stores the session values in AppContext, where the commands and framework controls
            // read them.
            AppContext.TokenId = response.TokenId;
            AppContext.UserId = response.UserId;
            AppContext.UserCode = response.UserCode;
            AppContext.UserName = response.UserName;
            AppContext.IsSysUser = response.IsSysUser;
            AppContext.OrgCode = response.OrgCode;
            AppContext.OrgName = response.OrgName;
            AppContext.IsGroup = response.IsGroup;
            AppContext.IsHasGroup = response.IsHasGroup;
            AppContext.GroupOrgCode = response.GroupOrgCode;
            AppContext.ServerVersion = response.ServerVersion;
            AppContext.AppCode = response.AppCode;
            AppContext.StoreOrgCode = response.StoreOrgCode;
            AppContext.IsHasStore = response.IsHasStore;
            AppContext.StoreOrgName = response.StoreOrgName;
            // A store login is recognized by a non-empty StoreOrgCode.
            AppContext.IsStore = !string.IsNullOrEmpty(response.StoreOrgCode);
            // Called after TokenId is set. The returned user fills the department and skin fields
            // the login response does not carry.
            var user = ServiceFactory.Invoke<IUserService, User>(f => f.GetCurrUser());
            AppContext.DeptCode = user.DeptCode;
            AppContext.DeptName = user.DeptName;
            AppContext.SkinBack = user.SkinBack;
            Console.WriteLine("已登录: " + AppContext.UserName + " / " + AppContext.OrgName);
            return true;
        }

        /// <summary>
        /// Hosts one control filling a 640×400 form and runs the message loop until the form
        /// closes. Disposing the form also disposes the control it contains.
        /// </summary>
        private static void Run(string title, Control content)
        {
            using (var form = new XtraForm { Text = title, Width = 640, Height = 400, StartPosition = FormStartPosition.CenterScreen })
            {
                content.Dock = DockStyle.Fill;
                form.Controls.Add(content);
                Application.Run(form);
            }
        }

        /// <summary>
        /// Adds an auto-sized button to parent and returns it so the caller can position it. Inside
        /// a FlowLayoutPanel, the panel places it instead.
        /// </summary>
        private static SimpleButton AddButton(Control parent, string caption, EventHandler click)
        {
            var button = new SimpleButton { Text = caption, AutoSize = true };
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// 表格: 工作岗位, 右键菜单为导出、表格属性、保存和删除表格属性
        /// </summary>
        private static void ShowGrid()
        {
            // The grid sits inside a UIBase, and ShowMenu turns on the right-click grid menu.
            var ui = new UIBase { Name = "UIWorkflowPost" };
            var grid = new GridControlExt { Name = "gcWorkflowPost", Dock = DockStyle.Fill, ShowMenu = true };
            var view = new GridView { Name = "gvWorkflowPost" };
            // The view and columns are set between BeginInit and EndInit so the grid finishes
            // initializing with all of them in place.
            grid.BeginInit();
            grid.MainView = view;
            view.Columns.AddRange(new[]
            {
                new GridColumn { Name = "colPostCode", FieldName = "PostCode", Caption = "岗位编码", Visible = true, VisibleIndex = 0 },
                new GridColumn { Name = "colPostName", FieldName = "PostName", Caption = "岗位名称", Visible = true, VisibleIndex = 1 }
            });
            // The server's post list is bound directly. The column FieldNames PostCode and
            // PostName must match WorkflowPost properties for values to show.
            grid.DataSource = ServiceFactory.Invoke<IWorkflowPostService, List<WorkflowPost>>(f => f.Query(null));
            ui.Controls.Add(grid);
            grid.EndInit();
            // DataRowCount is the number of data rows the view holds after binding, printed before
            // the form opens.
            Console.WriteLine("表格 " + grid.GridId + ": " + view.DataRowCount + " 行 (右键显示表格菜单)");
            Run("工作岗位", ui);
        }

        /// <summary>
        /// 树形表格: 机构 - 岗位 - 客户10001的派单人员
        /// </summary>
        private static void ShowTree()
        {
            // The root node is the current organization with a null ParentKey. TreeListExt builds
            // the hierarchy from the Key and ParentKey fields named below.
            var nodes = new List<TreeItem> { new TreeItem { Key = AppContext.OrgCode, ParentKey = null, Name = AppContext.OrgName } };
            var posts = ServiceFactory.Invoke<IWorkflowPostService, List<WorkflowPost>>(f => f.Query(null));
            // Each post becomes a child of the organization root.
            nodes.AddRange(posts.Select(p => new TreeItem { Key = p.PostCode, ParentKey = AppContext.OrgCode, Name = p.PostName }));
            var distributes = ServiceFactory.Invoke<IFormDistributeService, List<FormDistributeDTO>>(f => f.GetDistributeUsers(10001));
            // A person's key joins post code and user id with a dash, so post P01 and user 7 give
            // "P01-7". The same user under two posts still gets two distinct keys, and ParentKey
            // attaches each person to their post.
            nodes.AddRange(distributes.Select(d => new TreeItem { Key = d.PostCode + "-" + d.UserId, ParentKey = d.PostCode, Name = d.UserName }));
            var ui = new UIBase { Name = "UIOrgPost" };
            var tree = new TreeListExt { Name = "tlOrgPost", Dock = DockStyle.Fill, ShowMenu = true, KeyFieldName = "Key", ParentFieldName = "ParentKey" };
            tree.BeginInit();
            tree.DataSource = nodes;
            ui.Controls.Add(tree);
            tree.EndInit();
            // Runs after EndInit, once the nodes exist, so every level is open when the form
            // shows.
            foreach (var node in tree.GetAllNodes(true))
            {
                node.Expanded = true;
            }
            Console.WriteLine("树 " + tree.GridId + ": " + nodes.Count + " 个节点, 叶子 " + tree.GetAllNodes().Count + " 个 (右键显示表格菜单)");
            Run("机构岗位", ui);
        }

        /// <summary>
        /// 透视表: 派单人员 x 岗位的派单数, 布局按钮调用PivotGridControlExt
        /// </summary>
        private static void ShowPivot()
        {
            var data = new List<FormDistributeDTO>();
            // Merges the distribution users of two sample customers into one list. Each lambda
            // captures that iteration's id.
            foreach (long id in new long[] { 10001, 10002 })
            {
                data.AddRange(ServiceFactory.Invoke<IFormDistributeService, List<FormDistributeDTO>>(f => f.GetDistributeUsers(id)));
            }
            var ui = new UIBase { Name = "UIFormDistribute" };
            var pivot = new PivotGridControl { Name = "pgFormDistribute", Dock = DockStyle.Fill };
            pivot.BeginInit();
            // Users go on rows and posts on columns. The data cell counts records per user and
            // post through PostCode.
            pivot.Fields.AddRange(new[]
            {
                new PivotGridField { Name = "fieldUserName", FieldName = "UserName", Caption = "人员", Area = PivotArea.RowArea },
                new PivotGridField { Name = "fieldPostName", FieldName = "PostName", Caption = "岗位", Area = PivotArea.ColumnArea },
                new PivotGridField { Name = "fieldPostCode", FieldName = "PostCode", Caption = "派单数", Area = PivotArea.DataArea, SummaryType = PivotSummaryType.Count }
            });
            pivot.DataSource = data;
            pivot.EndInit();
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            AddButton(bar, "保存布局", (s, e) => { pivot.SaveProperty(); Console.WriteLine("已保存布局 " + pivot.GetGridId()); });
            AddButton(bar, "删除布局", (s, e) => { pivot.DelProperty(); Console.WriteLine("已删除布局 " + pivot.GetGridId()); });
            AddButton(bar, "行列互换", (s, e) =>
            {
                // Swaps the areas of the user and post fields, then refreshes so the pivot
                // recalculates with rows and columns exchanged.
                PivotGridField users = pivot.Fields["UserName"], posts = pivot.Fields["PostName"];
                PivotArea area = users.Area;
                users.Area = posts.Area;
                posts.Area = area;
                pivot.RefreshData();
            });
            ui.Controls.Add(pivot);
            // bar is added after pivot, so WinForms docks it first. It takes the top strip and the
            // pivot fills the rest.
            ui.Controls.Add(bar);
            // 没有GridControlExt时由宿主交给透视表布局的服务器调用
            GridControlExt.Remote = new GridControlExtRemotePropertyForWCF();
            // Runs after Remote is assigned, so the layout load has a server channel to use.
            pivot.LoadProperty();
            Console.WriteLine("透视表 " + pivot.GetGridId() + ": " + data.Count + " 条派单");
            Run("派单统计", ui);
        }

        /// <summary>
        /// 输入对话框: 每种输入类型一个
        /// </summary>
        private static void ShowInputs()
        {
            // Maps each input type to its label, which also builds the dialog title and prompt.
            var names = new Dictionary<InputType, string>
            {
                { InputType.String, "文本" }, { InputType.Numeric, "数值" }, { InputType.IntNumeric, "整数" },
                { InputType.Date, "日期" }, { InputType.Time, "时间" }, { InputType.DateTime, "日期时间" }
            };
            foreach (var item in names)
            {
                using (var dialog = new InputDialog(item.Key, "输入" + item.Value, "请输入" + item.Value + ":"))
                {
                    // Any result other than OK, such as Cancel or closing the window, records
                    // nothing for that type.
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        Console.WriteLine(item.Value + ": 未输入");
                        continue;
                    }
                    object value;
                    // Each kind reads its own value property. Date, time and date-time share
                    // DateTimeValue and differ only in output format, with DateTime taking the
                    // default branch.
                    switch (item.Key)
                    {
                        case InputType.String: value = dialog.StringValue; break;
                        case InputType.Numeric: value = dialog.NumericValue; break;
                        case InputType.IntNumeric: value = dialog.IntValue; break;
                        case InputType.Date: value = dialog.DateTimeValue.ToString("yyyy-MM-dd"); break;
                        case InputType.Time: value = dialog.DateTimeValue.ToString("HH:mm:ss"); break;
                        default: value = dialog.DateTimeValue.ToString("yyyy-MM-dd HH:mm:ss"); break;
                    }
                    Console.WriteLine(item.Value + ": " + value);
                }
            }
        }

        /// <summary>
        /// 图片查看: 命令行给出的图片文件
        /// </summary>
        private static void ShowImage(string file)
        {
            // Without a file argument it only prints how to pass one. Main still returns 0,
            // because the login has already run.
            if (string.IsNullOrEmpty(file))
            {
                Console.WriteLine("image 命令需要图片文件: TorvoBex.Example.exe image demo 123456 001 图片文件");
                return;
            }
            // The nested usings dispose in reverse order: the view, then the copy, then the loaded
            // image, which releases the file.
            using (var loaded = Image.FromFile(file))
            using (var image = new Bitmap(loaded)) // 32位副本: 可旋转(Mono的libgdiplus旋转已显示的24位图会崩溃)
            using (var view = new ImageView(image))
            {
                Console.WriteLine("图片 " + file + ": " + image.Width + "x" + image.Height);
                view.ShowDialog();
            }
        }

        /// <summary>
        /// 打印: 意向客户列表与参数, 报表归类CRM_IntentCustomer
        /// </summary>
        private static void ShowPrint()
        {
            // Fetches two sample customers by id in that order. The first one's customer number
            // becomes the log key.
            var customers = new long[] { 10001, 10002 }.Select(id => ServiceFactory.Invoke<IIntentCustomerService, VIntentCustomer>(f => f.GetByIntentCustomerId(id))).ToList();
            // The class code and log key form the same pair IReportPrintLogService.CreateLog
            // takes. IsCreatePrintLog turns on logging for this print.
            var args = new PrintEventArgs
            {
                PrintClassCode = "CRM_IntentCustomer",
                IsCreatePrintLog = true,
                LogKey = customers[0].CustomerNo,
                PrintFinish = () => Console.WriteLine("打印完成")
            };
            // Registers the customer list under the name IntentCustomer, plus two named parameters
            // for the print form.
            args.AddPrintData("IntentCustomer", customers);
            args.AddPrintParam("客户数", customers.Count);
            args.AddPrintParam("打印说明", "意向客户示例");
            using (var frm = new PrintManage(args))
            {
                Console.WriteLine("打印 " + args.PrintClassCode + ": " + customers.Count + " 位客户, 日志关键字 " + args.LogKey);
                // Prints the DialogResult once the print manager closes.
                Console.WriteLine("结果: " + frm.ShowDialog());
            }
        }

        /// <summary>
        /// 附件管理: 关联编号的附件
        /// </summary>
        private static void ShowFiles(string fileRefererId)
        {
            // Opens the referrer's attachments in Modify mode. The count is printed before and
            // after so changes made in the dialog show up.
            using (var frm = new FrmUploadFileManage(fileRefererId, "意向客户", HandleMode.Modify))
            {
                Console.WriteLine("附件 " + fileRefererId + ": " + frm.FileCount + " 个");
                frm.ShowDialog();
                Console.WriteLine("关闭时附件 " + frm.FileCount + " 个");
            }
        }

        /// <summary>
        /// SQL语法高亮编辑器
        /// </summary>
        private static void ShowEditor()
        {
            var editor = new SyntaxTextEditor();
            // The sample query embeds the organization code Login stored. The text is only
            // displayed here, not executed.
            editor.Text = "select CustomerNo, CustomerName, Phone\r\nfrom IntentCustomer\r\nwhere OrgCode = '" + AppContext.OrgCode + "' and CustomerNo like 'KH%'\r\norder by CustomerNo";
            editor.Highlighting = "SQL";
            Run("SQL编辑器 (" + editor.Highlighting + ")", editor);
        }

        /// <summary>
        /// 必填校验: 服务端为分类IntentCustomerEdit定义的规则
        /// </summary>
        private static void ShowValidate()
        {
            // Loads customer 10001 and copies three fields into an editable entity. Area and
            // Source start out null.
            var customer = ServiceFactory.Invoke<IIntentCustomerService, VIntentCustomer>(f => f.GetByIntentCustomerId(10001));
            var entity = new IntentCustomerEdit { CustomerName = customer.CustomerName, CustomerNo = customer.CustomerNo, Phone = customer.Phone };
            using (var form = new IntentCustomerForm(entity))
            {
                // Runs the form as the main window until it is closed.
                Application.Run(form);
            }
        }

        private static void PrintColumns()
        {
            // Every public const field of FormDefineColumnType is treated as a column type code,
            // and the cast requires each to be a string.
            foreach (var field in typeof(FormDefineColumnType).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral))
            {
                var data = CustomColumnDataFactory.CreateCustomColumnData((string)field.GetValue(null));
                // Lists the display names of option columns not flagged as hidden, comma-joined. A
                // type without option columns prints an empty field.
                string options = data.OptionColumns == null ? "" : string.Join(",", data.OptionColumns.Where(c => !c.IsNotShow()).Select(c => c.DisplayName));
                // Tab-separated output: value type, data column type, default length,
                // custom-selector flag, then options.
                Console.WriteLine("{0}\t{1}\t长度={2}\t选择器={3}\t{4}", data.ValueType, data.GetDataColumnType(), data.GetDefaultLength(), data.IsCustom ? "是" : "否", options);
            }
            Console.WriteLine("无长度类型: " + string.Join(",", FormDefineColumnType.GetNoLengthTypes()));
        }

        private static void PrintPaging(int pageIndex)
        {
            // Builds 23 codes whose last three digits run from 001 to 023, zero-padded by the
            // "000" format.
            var list = Enumerable.Range(1, 23).Select(i => "KH2024" + i.ToString("000")).ToList();
            // Pages the 23 codes ten per page at the requested index. The line below prints what
            // PageResult reports for that page.
            var page = new PageResult<string>(list, pageIndex, 10);
            Console.WriteLine("第{0}页/共{1}页, 每页{2}条, 共{3}条: {4}", page.Pager.CurrenetPageIndex, page.Pager.TotalPages, page.Pager.PageSize, page.Pager.RecordCount, string.Join(",", page.Rows));
        }

        /// <summary>
        /// Flat row for the tree. Key identifies a node, ParentKey holds its parent's Key or null
        /// for the root, and Name carries the column caption from DisplayName.
        /// </summary>
        public class TreeItem
        {
            public string Key { get; set; }

            public string ParentKey { get; set; }

            [System.ComponentModel.DisplayName("名称")]
            public string Name { get; set; }
        }

        /// <summary>
        /// Editable copy of customer fields. Each Display name becomes the label text for that
        /// property in IntentCustomerForm.
        /// </summary>
        public class IntentCustomerEdit : EntityBase
        {
            [Display(Name = "客户姓名")]
            public string CustomerName { get; set; }

            [Display(Name = "客户编号")]
            public string CustomerNo { get; set; }

            [Display(Name = "联系电话")]
            public string Phone { get; set; }

            [Display(Name = "面积")]
            public string Area { get; set; }

            [Display(Name = "来源")]
            public string Source { get; set; }
        }

        /// <summary>
        /// 模块窗体: 编辑框绑定实体, requiredFieldComponent1按服务端规则校验
        /// </summary>
        [RequiredCategory("IntentCustomerEdit", "意向客户登记")]
        public class IntentCustomerForm : XtraForm
        {
            /// <summary>
            /// Its container is set to this form in the constructor, after the editors are added
            /// and before any click can call Validate.
            /// </summary>
            private RequiredFieldComponent requiredFieldComponent1 = new RequiredFieldComponent();

            public IntentCustomerForm(IntentCustomerEdit customer)
            {
                this.Text = "意向客户登记";
                this.ClientSize = new Size(360, 250);
                this.StartPosition = FormStartPosition.CenterScreen;
                // The BindingSource over the entity lets each text box write straight back to its
                // property.
                var source = new BindingSource { DataSource = customer };
                int top = 12;
                // Only properties declared on IntentCustomerEdit get an editor; members inherited
                // from EntityBase are skipped.
                foreach (var property in typeof(IntentCustomerEdit).GetProperties().Where(p => p.DeclaringType == typeof(IntentCustomerEdit)))
                {
                    // GetCustomAttribute returns null when a property has no Display attribute,
                    // and reading Name would then throw. Every declared property therefore needs
                    // one.
                    var label = new LabelControl { Text = property.GetCustomAttribute<DisplayAttribute>().Name, Location = new Point(20, top + 3), AutoSize = true };
                    // Each editor is named txt plus the property name, for example txtPhone.
                    var edit = new TextEdit { Name = "txt" + property.Name, Location = new Point(100, top), Width = 200 };
                    // OnPropertyChanged pushes each edit to the entity immediately, so the values
                    // printed on validation are current even while a box still has focus.
                    edit.DataBindings.Add("EditValue", source, property.Name, true, DataSourceUpdateMode.OnPropertyChanged);
                    this.Controls.Add(label);
                    this.Controls.Add(edit);
                    // Rows are 34 pixels apart starting at y=12. After five fields top is 182, so
                    // the button lands at 186, inside the 250-pixel client height.
                    top += 34;
                }
                this.requiredFieldComponent1.ContainerControl = this;
                var button = AddButton(this, "校验", (s, e) =>
                {
                    // The result is only printed, and the form stays open whether validation
                    // passes or fails.
                    bool valid = this.requiredFieldComponent1.Validate();
                    Console.WriteLine("校验" + (valid ? "通过" : "未通过") + ": " + customer.CustomerName + ", " + customer.CustomerNo + ", " + customer.Phone + ", " + customer.Area + ", " + customer.Source);
                });
                button.Location = new Point(100, top + 4);
            }
        }
    }
}
