/*
 * A pop-up form lists the report templates stored on the server for one class code, lets the user
 * create, design, copy, refresh from server or delete them, and prints or previews with the chosen
 * one. The constructor copies the data sources, parameters and flags out of the PrintEventArgs.
 * The new, design and print paths all fill the shared report field the same way: load a template,
 * register every data entry, set the public parameters, then set the custom parameters. A local
 * .frx file is used before the server copy. One process-wide FastReport ReportPrinted hook calls
 * back into the newest instance to run the finish callback and write the print log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorvoBex.Model;
using TorvoBex.Model.DTO;
using TorvoBex.Service.Sys;
using TorvoBex.Utility;
using DevExpress.XtraEditors;
using TorvoBex.Framework.Utility;
using System.Linq;

namespace TorvoBex.Framework
{
    /// <summary>
    /// A modal picker whose DialogResult becomes OK once a print or preview has been started from
    /// the focused template.
    /// </summary>
    public class PrintManage : PopFormBase
    {
        /// <summary>
        /// 归类
        /// </summary>
        string classCode = "";
        /// <summary>
        /// 打印预览
        /// </summary>
        private bool isPrintView = true;
        /// <summary>
        /// 是否可以保存
        /// </summary>
        private bool isCanSave = true;

        /// <summary>
        /// Shared by design, print and server refresh, which each load into it. mnuNew_Click
        /// replaces it with a fresh instance, so later loads use that one.
        /// </summary>
        private FastReport.Report report = new FastReport.Report();
        /// <summary>
        /// Cache folder for template files, ending in a backslash so file names can be appended
        /// directly.
        /// </summary>
        string reportPath = Application.StartupPath + "\\ReportTempates\\";

        /// <summary>
        /// Data sources keyed by the name the report sees them under. Every load path runs foreach
        /// over it, so a null dictionary throws there.
        /// </summary>
        Dictionary<string, object> data;
        /// <summary>
        /// Extra parameters applied after the public ones, so an entry with the same name overrides
        /// a public value.
        /// </summary>
        Dictionary<string, object> customParams;
        /// <summary>
        /// Kept for report_FinishReport, which runs later from FastReport's global event and needs
        /// the finish callback and log settings.
        /// </summary>
        private PrintEventArgs args;

        /// <summary>
        /// Static because FastReport's function registry is global: the Custom category and its
        /// functions are added once per process, not once per form.
        /// </summary>
        private static bool isRegistedCustomFunction = false;

        public PrintManage(PrintEventArgs args)
        {
            //自定义方法注册
            if (!isRegistedCustomFunction)
            {
                // Runs before the first form is built so the designer and scripts of every later
                // instance can see the custom functions.
                RegisterCustomFunction();
                isRegistedCustomFunction = true;
            }

            // The locale file is looked up in the current working directory, which is not
            // necessarily the startup path used for reportPath.
            FastReport.Utils.Res.LoadLocale(Environment.CurrentDirectory + "\\Chinese (Simplified).frl");

            // Creates the cache folder up front so the later report.Save calls into it have a
            // folder to write to.
            if (!System.IO.Directory.Exists(reportPath))
                System.IO.Directory.CreateDirectory(reportPath);

            this.classCode = args.PrintClassCode;
            this.data = args.GetPrintDataList();
            this.customParams = args.GetPrintParamList();
            this.isPrintView = args.IsPrintView;
            this.isCanSave = args.IsCanSave;
            this.args = args;

            // Building the controls and the first server call run inside one loading wrapper, and
            // the menu items are enabled only after InitializeComponent has created them.
            UIBase.LoadingMethod(() =>
                {
                    InitializeComponent();

                    // Loads the grid with the templates for this class code only. The grid columns
                    // bind to TemplateName and Remark.
                    gcReportTemplate.DataSource = ServiceFactory.Invoke<IReportTemplateService, List<TorvoBex.Model.Sys.ReportTemplate>>(f => f.GetReportTemplateList(classCode));
                    // Each menu item is enabled only if the user holds the matching code from
                    // DefinePermissionCodes.
                    this.mnuNew.Enabled = PermissionValidate("Template_ReportTemplate_Add");
                    this.mnuDesign.Enabled = PermissionValidate("Template_ReportTemplate_Design");
                    this.mnuCopy.Enabled = PermissionValidate("Template_ReportTemplate_Copy");
                    this.mnuGetServer.Enabled = PermissionValidate("Template_ReportTemplate_GetServer");
                    this.btnDel.Enabled = PermissionValidate("Template_ReportTemplate_Del");
                });

            // ReportSettings is global, so handlers added by earlier PrintManage forms would still
            // fire. Clearing the event by reflection first leaves this form's handler as the only
            // one.
            ClearAllEvents(FastReport.Utils.Config.ReportSettings, "ReportPrinted");
            FastReport.Utils.Config.ReportSettings.ReportPrinted += new EventHandler(report_FinishReport);

            // The log viewer entry is added only when logging is on, and it filters by this class
            // code and the caller's log key.
            if(args.IsCreatePrintLog)
                this.AddOtherItem("\uF0CE 查看打印日志", (s, e) =>
                    {
                        using (PrintLog frm = new PrintLog(this.classCode, args.LogKey))
                        {
                            frm.ShowDialog();
                        }
                    });
        }

        /// <summary>
        /// These codes must match the strings passed to PermissionValidate in the constructor, or
        /// the menu items stay disabled.
        /// </summary>
        public override string[] DefinePermissionCodes()
        {
            return new string[] { 
                "Template_ReportTemplate_Add",
                "Template_ReportTemplate_Design",
                "Template_ReportTemplate_Copy",
                "Template_ReportTemplate_GetServer",
                "Template_ReportTemplate_Del"
            };
        }

        /// <summary>
        /// A double-click takes the same path as the select button, but only when a real data row
        /// has focus (handle 0 or more).
        /// </summary>
        private void gvReportTemplate_DoubleClick(object sender, EventArgs e)
        {
            if (this.gvReportTemplate.FocusedRowHandle >= 0)
            {
                PrintManage_SelectButtonClick(null, null);
            }
        }

        /// <summary>
        /// Cancelling the name dialog or entering an empty name ends here before any report is
        /// built.
        /// </summary>
        private void mnuNew_Click(object sender, EventArgs e)
        {
            string pname = "";
            string remark = "";
            using (FrmPrintTemplateEdit frm = new FrmPrintTemplateEdit("", ""))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    pname = frm.printTemplateName;
                    remark = frm.remark;
                    if (pname == "")
                    {
                        MessageHelper.ShowError("模板名称不能为空！");
                        return;
                    }
                }
                else
                    return;
            }

            // A brand-new report is created, named classCode-pname, with its file name pointing
            // into the cache folder, e.g. class "A1" and name "Bill" give A1-Bill.frx.
            report = new FastReport.Report();
            report.SetName(this.classCode + "-" + pname);
            report.FileName = reportPath + report.Name + ".frx";
            report.ScriptLanguage = FastReport.Language.CSharp;
            // The type checks run in order: anything enumerable is registered as it is, a
            // DataTable as a table, and any other single object is wrapped in a one-item list so
            // it still appears as a one-row data source.
            foreach (var item in this.data)
            {
                if (item.Value is System.Collections.IEnumerable)
                    report.RegisterData(item.Value as System.Collections.IEnumerable, item.Key);
                else if (item.Value is System.Data.DataTable)
                    report.RegisterData(item.Value as System.Data.DataTable, item.Key);
                else
                    report.RegisterData(new List<object>() { item.Value }, item.Key);
            }
            // Public parameters go in first so the custom loop below can overwrite any that share
            // a name.
            this.RegisterPublicParam(report);
            foreach (var item in this.customParams)
            {
                report.SetParameterValue(item.Key, item.Value);
            }
            // Design(true) is modal. The template is saved to the server only when it returns
            // true.
            if (report.Design(true))
            {
                var template = new TorvoBex.Model.Sys.ReportTemplate();
                template.ClassCode = this.classCode;
                template.IsActive = true;
                template.Remark = "";
                template.TemplateName = pname;
                template.Remark = remark;
                // The server stores the report's resource string, which the other paths later feed
                // back through LoadFromString.
                template.TemplateContent = report.ReportResourceString;
                ServiceFactory.Invoke<IReportTemplateService>(f => f.Save(template));
                // Reloads the grid so the new template appears.
                gcReportTemplate.DataSource = ServiceFactory.Invoke<IReportTemplateService, List<TorvoBex.Model.Sys.ReportTemplate>>(f => f.GetReportTemplateList(classCode));
            }
        }

        /// <summary>
        /// 设计模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuDesign_Click(object sender, EventArgs e)
        {
            // Design works on the focused template and reuses the shared report instance.
            if (this.gvReportTemplate.FocusedRowHandle >= 0)
            {
                var template = this.gvReportTemplate.GetFocusedRow() as TorvoBex.Model.Sys.ReportTemplate;
                // The cache name ends with VersionNo as four lowercase hex digits, e.g. class A1,
                // template Bill, version 26 give A1-Bill-001a. A new version number gives a new
                // file name, so the older local file is no longer picked up.
                var fileName = classCode + "-" + template.TemplateName + "-" + template.VersionNo.ToString("x4");
                var filePath = reportPath + fileName + ".frx";
                if (System.IO.File.Exists(filePath))
                {
                    report.Load(filePath);
                }
                else
                {
                    // With no cached file, the content is fetched from the server by id and
                    // written to the cache, so the next open reads it locally.
                    report.LoadFromString(ServiceFactory.Invoke<IReportTemplateService, string>(f => f.GetTemplateContentById(template.TemplateId)));
                    report.Save(filePath);
                }
                foreach (var item in data)
                {
                    if (item.Value is System.Collections.IEnumerable)
                        report.RegisterData(item.Value as System.Collections.IEnumerable, item.Key);
                    else if (item.Value is System.Data.DataTable)
                        report.RegisterData(item.Value as System.Data.DataTable, item.Key);
                    else
                        report.RegisterData(new List<object>() { item.Value }, item.Key);
                }
                this.RegisterPublicParam(report);
                foreach (var item in this.customParams)
                {
                    report.SetParameterValue(item.Key, item.Value);
                }
                // The user's edits reach the server only if the designer returns true and the user
                // then confirms the upload.
                if (report.Design(true) && MessageHelper.ShowQuestion("是否将模板保存到服务器上？") == System.Windows.Forms.DialogResult.OK)
                {
                    template.TemplateContent = report.ReportResourceString;
                    ServiceFactory.Invoke<IReportTemplateService>(f => f.Save(template));
                }
            }
        }

        /// <summary>
        /// 确定打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintManage_SelectButtonClick(object sender, EventArgs e)
        {
            if (this.gvReportTemplate.FocusedRowHandle >= 0)
            {
                // Returns early while the shared report is still running, so a second click cannot
                // reload it mid-run.
                if (report.IsRunning)
                    return;
                var template = this.gvReportTemplate.GetFocusedRow() as TorvoBex.Model.Sys.ReportTemplate;

                var fileName = classCode + "-" + template.TemplateName + "-" + template.VersionNo.ToString("x4");
                var filePath = reportPath + fileName + ".frx";
                if (System.IO.File.Exists(filePath))
                {
                    report.Load(filePath);
                }
                else
                {
                    report.LoadFromString(ServiceFactory.Invoke<IReportTemplateService, string>(f => f.GetTemplateContentById(template.TemplateId)));
                    report.Save(filePath);
                }
                foreach (var item in data)
                {
                    if (item.Value is System.Collections.IEnumerable)
                        report.RegisterData(item.Value as System.Collections.IEnumerable, item.Key);
                    else if (item.Value is System.Data.DataTable)
                        report.RegisterData(item.Value as System.Data.DataTable, item.Key);
                    else
                        report.RegisterData(new List<object>() { item.Value }, item.Key);
                }
                this.RegisterPublicParam(report);
                foreach (var item in this.customParams)
                {
                    report.SetParameterValue(item.Key, item.Value);
                }

                // PreviewSettings is global FastReport configuration, so these flags also apply to
                // any later preview. Each bit is flipped with ^= only after checking it is set, so
                // the XOR always clears it and never turns it back on. The else branch restores
                // Save and Email with |=.
                if (!isCanSave)
                {
                    if ((FastReport.Utils.Config.PreviewSettings.Buttons & FastReport.PreviewButtons.Save) != 0)
                    {
                        FastReport.Utils.Config.PreviewSettings.Buttons ^= FastReport.PreviewButtons.Save;
                    }
                    if ((FastReport.Utils.Config.PreviewSettings.Buttons & FastReport.PreviewButtons.Email) != 0)
                    {
                        FastReport.Utils.Config.PreviewSettings.Buttons ^= FastReport.PreviewButtons.Email;
                    }
                }
                else
                {
                    if ((FastReport.Utils.Config.PreviewSettings.Buttons & FastReport.PreviewButtons.Save) == 0)
                    {
                        FastReport.Utils.Config.PreviewSettings.Buttons |= FastReport.PreviewButtons.Save;
                    }
                    if ((FastReport.Utils.Config.PreviewSettings.Buttons & FastReport.PreviewButtons.Email) == 0)
                    {
                        FastReport.Utils.Config.PreviewSettings.Buttons |= FastReport.PreviewButtons.Email;
                    }
                }

                // Edit is removed from the preview every time, whatever isCanSave is.
                if ((FastReport.Utils.Config.PreviewSettings.Buttons & FastReport.PreviewButtons.Edit) != 0)
                {
                    FastReport.Utils.Config.PreviewSettings.Buttons ^= FastReport.PreviewButtons.Edit;
                }

                // The caller's IsPrintView chooses between the preview window and printing
                // straight away.
                if (this.isPrintView)
                    report.Show();
                else
                    report.Print();

                // Closes this modal form with OK once the report has been handed to preview or
                // print.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 清除所有事件
        /// </summary>
        /// <param name="objectHasEvents"></param>
        /// <param name="eventName"></param>
        private void ClearAllEvents(object objectHasEvents, string eventName)
        {
            // Finds the named event on the object's type, then reads the field of the same name on
            // the declaring type and sets it to null, dropping every subscriber. If no such field
            // exists, nothing changes. Any reflection error is swallowed, so old handlers may then
            // stay attached.
            if (objectHasEvents == null) return;
            try
            {
                var events = objectHasEvents.GetType().GetEvents(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (events == null || events.Length < 1) return;
                for (int i = 0; i < events.Length; i++)
                {
                    System.Reflection.EventInfo thisEvent = events[i];
                    if (thisEvent.Name == eventName)
                    {
                        System.Reflection.FieldInfo thisFieldInfo = thisEvent.DeclaringType.GetField(eventName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                        if (thisFieldInfo == null) break;
                        thisFieldInfo.SetValue(objectHasEvents, null);//把事件清空
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Hooked to ReportPrinted. It runs the caller's finish callback first, then writes a log
        /// entry.
        /// </summary>
        private void report_FinishReport(object sender, EventArgs e)
        {
            try
            {
                if (args.PrintFinish != null)
                    args.PrintFinish();

                // With logging on, an empty LogKey shows an error instead of writing a log. With
                // logging off, nothing is recorded.
                if (this.args.IsCreatePrintLog && string.IsNullOrEmpty(args.LogKey))
                {
                    MessageHelper.ShowError("日志Key为空，打印日志未记录！");
                }
                else if (this.args.IsCreatePrintLog && !string.IsNullOrEmpty(args.LogKey))
                {
                    ServiceFactory.Invoke<IReportPrintLogService>(f => f.CreateLog(classCode, args.LogKey));
                }
            }
            catch
            {
                MessageHelper.ShowError("记录打印日志出错！");
            }
        }

        /// <summary>
        /// Copies the focused template under a new name and remark. As in mnuNew, an empty name or
        /// a cancelled dialog stops it.
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            if (this.gvReportTemplate.FocusedRowHandle >= 0)
            {
                var template = this.gvReportTemplate.GetFocusedRow() as TorvoBex.Model.Sys.ReportTemplate;
                string pname = "";
                string remark = "";
                using (FrmPrintTemplateEdit frm = new FrmPrintTemplateEdit("", ""))
                {
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        pname = frm.printTemplateName;
                        remark = frm.remark;
                        if (pname == "")
                        {
                            MessageHelper.ShowError("模板名称不能为空！");
                            return;
                        }
                        var newTemplate = new TorvoBex.Model.Sys.ReportTemplate();
                        // The grid row may not carry the content, so the content is fetched by id
                        // first and the copy gets the full template.
                        template.TemplateContent = ServiceFactory.Invoke<IReportTemplateService, string>(f => f.GetTemplateContentById(template.TemplateId));
                        ConvertHelper.EntityConvert(template, newTemplate);
                        // TemplateId is set to 0 so the copy does not keep the source template's
                        // id.
                        newTemplate.TemplateId = 0L;
                        newTemplate.TemplateName = pname;
                        newTemplate.Remark = remark;
                        ServiceFactory.Invoke<IReportTemplateService>(f => f.Save(newTemplate));
                        gcReportTemplate.DataSource = ServiceFactory.Invoke<IReportTemplateService, List<TorvoBex.Model.Sys.ReportTemplate>>(f => f.GetReportTemplateList(classCode));
                    }
                    else
                        return;
                }
            }
        }

        /// <summary>
        /// 注册公共参数
        /// </summary>
        /// <param name="report"></param>
        void RegisterPublicParam(FastReport.Report report)
        {
            // Values from the current session, set under fixed parameter names that templates can
            // use.
            report.SetParameterValue("机构编码", AppContext.OrgCode);
            report.SetParameterValue("机构名称", AppContext.OrgName);
            report.SetParameterValue("用户编号", AppContext.UserCode);
            report.SetParameterValue("用户名称", AppContext.UserName);
            report.SetParameterValue("服务器时间", AppContext.ServerTime);

            // Adds the framework and model assemblies to the report's script references. The
            // framework one is accepted with or without the .dll suffix, and each is added only if
            // missing, so repeated calls do not duplicate them.
            var list = new List<string>(report.ReferencedAssemblies);
            ///引用标准包以使用扩展方法
            if (!list.Contains("TorvoBex.Framework.dll") && !list.Contains("TorvoBex.Framework"))
                list.Add("TorvoBex.Framework.dll");
            if (!list.Contains("TorvoBex.Model.dll"))
                list.Add("TorvoBex.Model.dll");
            report.ReferencedAssemblies = list.ToArray();

            ///引用标准包以使用扩展方法
            if (!report.ScriptText.Contains("using TorvoBex.Model;\r\n"))
                report.ScriptText = report.ScriptText.Insert(0, "using TorvoBex.Model;\r\n");
            if (!report.ScriptText.Contains("using TorvoBex.Model.DTO;\r\n"))
                report.ScriptText = report.ScriptText.Insert(0, "using TorvoBex.Model.DTO;\r\n");
        }

        /// <summary>
        /// 注册自定义函数
        /// </summary>
        void RegisterCustomFunction()
        {
            // Adds a Custom category and registers the public static methods returned for
            // PrintUtility into it, making them callable from report expressions.
            FastReport.Utils.RegisteredObjects.AddFunctionCategory("Custom", "自定义");
            var items = typeof(TorvoBex.Framework.Utility.PrintUtility).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            foreach (var item in items)
            {
                FastReport.Utils.RegisteredObjects.AddFunction(item, "Custom");
            }
        }

        /// <summary>
        /// Overwrites the local cache file for the focused template with the current server content
        /// after the user confirms, so later design and print use that copy.
        /// </summary>
        private void mnuGetServer_Click(object sender, EventArgs e)
        {
            if (this.gvReportTemplate.FocusedRowHandle >= 0)
            {
                if (MessageHelper.ShowQuestion("确认要使用服务模板替换本地模板格式文件吗?") == DialogResult.OK)
                {
                    var template = this.gvReportTemplate.GetFocusedRow() as TorvoBex.Model.Sys.ReportTemplate;
                    var fileName = classCode + "-" + template.TemplateName + "-" + template.VersionNo.ToString("x4");
                    var filePath = reportPath + fileName + ".frx";
                    if (System.IO.File.Exists(filePath))
                        System.IO.File.Delete(filePath);
                    // Loading into the shared report and saving it rewrites the cache file under
                    // the same classCode-name-version name the other paths look for.
                    report.LoadFromString(ServiceFactory.Invoke<IReportTemplateService, string>(f => f.GetTemplateContentById(template.TemplateId)));
                    report.Save(filePath);
                    MessageHelper.ShowHit("获取成功!");
                }
            }
        }

        /// <summary>
        /// Deletes the focused template on the server after confirmation, then reloads the grid
        /// list from the server.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.gvReportTemplate.FocusedRowHandle >= 0)
            {
                if (MessageHelper.ShowQuestion("确认要删除此模板吗？") == DialogResult.OK)
                {
                    var template = this.gvReportTemplate.GetFocusedRow() as TorvoBex.Model.Sys.ReportTemplate;
                    ServiceFactory.Invoke<IReportTemplateService>(f =>
                        {
                            f.Delete(template.TemplateId);
                        });
                    gcReportTemplate.DataSource = ServiceFactory.Invoke<IReportTemplateService, List<TorvoBex.Model.Sys.ReportTemplate>>(f => f.GetReportTemplateList(classCode));
                }
            }
        }

        #region Component Code
        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, its context menu and the two bound columns, and wires the menu items,
        /// double-click and select button to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gcReportTemplate = new TorvoBex.Framework.Controls.GridControlExt();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGetServer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.gvReportTemplate = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTemplateName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gcReportTemplate)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvReportTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // gcReportTemplate
            // 
            this.gcReportTemplate.AllowGridViewEditableAndAddRow = false;
            this.gcReportTemplate.ContextMenuStrip = this.contextMenuStrip1;
            this.gcReportTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcReportTemplate.ElementName = "D52fc073a-511b-4bab-934e-dce3da5b4c7a";
            this.gcReportTemplate.Location = new System.Drawing.Point(0, 32);
            this.gcReportTemplate.MainView = this.gvReportTemplate;
            this.gcReportTemplate.Name = "gcReportTemplate";
            this.gcReportTemplate.ShowMenu = false;
            this.gcReportTemplate.ShowRowNum = false;
            this.gcReportTemplate.Size = new System.Drawing.Size(568, 351);
            this.gcReportTemplate.TabIndex = 4;
            this.gcReportTemplate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReportTemplate});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuDesign,
            this.toolStripMenuItem1,
            this.mnuCopy,
            this.mnuGetServer,
            this.toolStripMenuItem2,
            this.btnDel,
            this.toolStripMenuItem3});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 154);
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Size = new System.Drawing.Size(160, 22);
            this.mnuNew.Text = "新建";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuDesign
            // 
            this.mnuDesign.Name = "mnuDesign";
            this.mnuDesign.Size = new System.Drawing.Size(160, 22);
            this.mnuDesign.Text = "设计";
            this.mnuDesign.Click += new System.EventHandler(this.mnuDesign_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Size = new System.Drawing.Size(160, 22);
            this.mnuCopy.Text = "复制";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuGetServer
            // 
            this.mnuGetServer.Name = "mnuGetServer";
            this.mnuGetServer.Size = new System.Drawing.Size(160, 22);
            this.mnuGetServer.Text = "获取服务器模板";
            this.mnuGetServer.Click += new System.EventHandler(this.mnuGetServer_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 6);
            // 
            // btnDel
            // 
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(160, 22);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(157, 6);
            // 
            // gvReportTemplate
            // 
            this.gvReportTemplate.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTemplateName,
            this.colRemark});
            this.gvReportTemplate.GridControl = this.gcReportTemplate;
            this.gvReportTemplate.Name = "gvReportTemplate";
            this.gvReportTemplate.OptionsBehavior.Editable = false;
            this.gvReportTemplate.OptionsCustomization.AllowFilter = false;
            this.gvReportTemplate.OptionsCustomization.AllowGroup = false;
            this.gvReportTemplate.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvReportTemplate.OptionsCustomization.AllowSort = false;
            this.gvReportTemplate.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gvReportTemplate.OptionsFilter.AllowFilterEditor = false;
            this.gvReportTemplate.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gvReportTemplate.OptionsFilter.AllowMRUFilterList = false;
            this.gvReportTemplate.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gvReportTemplate.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.gvReportTemplate.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
            this.gvReportTemplate.OptionsMenu.EnableColumnMenu = false;
            this.gvReportTemplate.OptionsMenu.EnableFooterMenu = false;
            this.gvReportTemplate.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvReportTemplate.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gvReportTemplate.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvReportTemplate.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvReportTemplate.OptionsMenu.ShowSplitItem = false;
            this.gvReportTemplate.OptionsView.ShowGroupPanel = false;
            this.gvReportTemplate.DoubleClick += new System.EventHandler(this.gvReportTemplate_DoubleClick);
            // 
            // colTemplateName
            // 
            this.colTemplateName.Caption = "模板名称";
            this.colTemplateName.FieldName = "TemplateName";
            this.colTemplateName.Name = "colTemplateName";
            this.colTemplateName.Visible = true;
            this.colTemplateName.VisibleIndex = 0;
            this.colTemplateName.Width = 200;
            // 
            // colRemark
            // 
            this.colRemark.Caption = "备注";
            this.colRemark.FieldName = "Remark";
            this.colRemark.Name = "colRemark";
            this.colRemark.Visible = true;
            this.colRemark.VisibleIndex = 1;
            this.colRemark.Width = 350;
            // 
            // PrintManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 383);
            this.Controls.Add(this.gcReportTemplate);
            this.IsShowQueryButton = false;
            this.IsShowSaveButton = false;
            this.Name = "PrintManage";
            this.Text = "报表模板选择";
            this.SelectButtonClick += new System.EventHandler(this.PrintManage_SelectButtonClick);
            this.Controls.SetChildIndex(this.gcReportTemplate, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gcReportTemplate)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvReportTemplate)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Holds the components created in InitializeComponent so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Framework.Controls.GridControlExt gcReportTemplate;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReportTemplate;
        private DevExpress.XtraGrid.Columns.GridColumn colTemplateName;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuDesign;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuGetServer;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem btnDel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    }
}
