/*
 * Drives the PrintManage template form end to end against the in-process server. Each test opens
 * the form on the UI thread with a PrintEventArgs and picks a template row in the grid. It then
 * clicks menu items or buttons while the Dialogs timer answers the modal dialogs those clicks
 * open. Results are checked in three places: the form's private fields read through Ui.Get, the
 * local .frx files under the form's reportPath, and direct calls to the template and print-log
 * services. Tests delete the files and server templates they create, because every class in the
 * "server" collection shares one server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using TorvoBex.Framework;
using TorvoBex.Framework.Utility;
using TorvoBex.Model;
using TorvoBex.Model.Sys;
using TorvoBex.Service.Sys;
using Xunit;

namespace TorvoBex.Tests
{
    [Collection("server")]
    public class PrintManageTests
    {
        /// <summary>
        /// The print class every test opens the form with; it keys both the server's template list
        /// and the local file names built by LocalFile.
        /// </summary>
        private const string ClassCode = "CRM_IntentCustomer";
        // Only a near-empty template keeps its save request within 256 bytes once zipped (see SavingABigTemplate_...).
        private const string TinyReport = "<Report><ReferencedAssemblies /></Report>";

        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts logged in as the default
        /// demo account; a test that needs another account logs in again itself.
        /// </summary>
        public PrintManageTests()
        {
            Server.LoginAs();
        }

        [Fact]
        public void Preview_ShowsCallerDataAndPublicParams_PrintingWritesTheLogShownInPrintLog()
        {
            // A fresh log key for each run, "KH" plus eight hex digits, so the print log read back
            // later holds only this run's entry.
            string key = "KH" + Guid.NewGuid().ToString("N").Substring(0, 8), preview = null, logUser = null;
            bool finished = false, previewHasSave = true;
            int logRows = -1;
            // IsCanSave false is expected to disable btnDel and drop the preview's save button
            // while mnuNew stays enabled; PrintFinish sets the flag that is checked after the run.
            var args = new PrintEventArgs { PrintClassCode = ClassCode, IsCanSave = false, IsCreatePrintLog = true, LogKey = key, PrintFinish = () => finished = true };
            // One source is registered as a list and the other as a single object; the preview
            // later reports the single object as a data source of one row.
            args.AddPrintData("客户", new List<VIntentCustomer> { new VIntentCustomer { CustomerNo = "KH2024001", CustomerName = "王建国" } });
            args.AddPrintData("经理", new VIntentCustomer { CustomerName = "李经理" });
            args.AddPrintParam("合同金额", 1234.56m);
            Ui.Run(() =>
            {
                var form = Open(args);
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "btnDel").Enabled);
                Assert.True(Ui.Get<ToolStripMenuItem>(form, "mnuNew").Enabled);
                // The local file is deleted before previewing, so finding the template text in it
                // afterwards proves the form fetched it from the server again.
                var file = LocalFile(form, Select(form, "意向客户信息单"));
                File.Delete(file);
                // The handler captures the preview text and whether a save button exists, then
                // clicks print inside the dialog; that print click writes the log entry checked
                // later.
                using (Dialogs(("PreviewForm", f =>
                {
                    preview = Find(f, "txtPreview").Text;
                    previewHasSave = f.Controls.Find("btnSave", true).Any();
                    Click(f, "btnPrint");
                    f.Close();
                })))
                {
                    // btnSelect shows the preview modally, so this call returns only after the
                    // handler has closed the preview.
                    Click(form, "btnSelect");
                }
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The local file keeps the user placeholder unresolved, while the preview text
                // checked below shows it filled in with the logged-in user's name.
                Assert.Contains("打印人：[用户名称]", File.ReadAllText(file));
                var report = Ui.Get<FastReport.Report>(form, "report");
                // The server-time parameter must fall within the last minute, which shows it was
                // set when this report was prepared.
                Assert.InRange((DateTime)report.GetParameterValue("服务器时间"), DateTime.Now.AddMinutes(-1), DateTime.Now);
                Assert.Contains("TorvoBex.Framework.dll", report.ReferencedAssemblies);
                Assert.StartsWith("using TorvoBex.Model.DTO;\r\nusing TorvoBex.Model;\r\n", report.ScriptText);
                // The grid is read inside the handler while the dialog is still open; if the
                // dialog never appears, logRows stays -1 and the count check fails.
                using (Dialogs(("PrintLog", f =>
                {
                    var grid = (DataGridView)Find(f, "gridPrintLog");
                    logRows = grid.Rows.Count;
                    logUser = grid.Rows.Count > 0 ? Convert.ToString(grid.Rows[0].Cells["colUserName"].Value) : null;
                    f.Close();
                })))
                {
                    Click(form, "查看打印日志");
                }
                form.Close();
                File.Delete(file);
            });
            // These assertions run on the test thread after Ui.Run returns, using values captured
            // inside the dialog handlers.
            Assert.Contains("打印人：演示用户", preview);
            Assert.Contains("机构名称 = 托沃装饰总公司", preview);
            Assert.Contains("合同金额 = 1234.56", preview);
            Assert.Contains("CustomerNo=KH2024001, CustomerName=王建国", preview);
            Assert.Contains("数据源 经理（1 行）", preview);
            Assert.False(previewHasSave);
            Assert.True(finished);
            Assert.Equal(1, logRows);
            Assert.Equal("演示用户", logUser);
            // The amount-to-words method must be present in FastReport's registered function table
            // with the value "Custom".
            Assert.Equal("Custom", FastReport.Utils.RegisteredObjects.Functions[typeof(PrintUtility).GetMethod("CmycurD")]);
        }

        [Fact]
        public void DirectPrint_WithoutLogKey_TellsTheUserAndWritesNoLog()
        {
            bool finished = false;
            Ui.Run(() =>
            {
                // IsPrintView false makes btnSelect print without a preview; the empty LogKey
                // makes the form show a message instead of writing a log, yet PrintFinish still
                // runs.
                var form = Open(new PrintEventArgs { PrintClassCode = ClassCode, IsPrintView = false, IsCreatePrintLog = true, LogKey = "", PrintFinish = () => finished = true });
                var template = Select(form, "意向客户信息单");
                Click(form, "btnSelect");
                Assert.Equal(new[] { "日志Key为空，打印日志未记录！" }, Ui.Messages);
                File.Delete(LocalFile(form, template));
                form.Close();
            });
            Assert.True(finished);
            // Reading the log for this class with an empty key returns nothing, which confirms
            // that no row was written.
            Assert.Empty(ServiceFactory.Invoke<IReportPrintLogService, List<ReportPrintLog>>(f => f.GetPrintLogList(ClassCode, "")));
        }

        [Fact]
        public void NewTemplate_NamedThenDesigned_IsSavedOnTheServerAndListed()
        {
            const string name = "新模板";
            Ui.Run(() =>
            {
                // mnuNew opens the name dialog and then the designer; the designer text is
                // replaced with TinyReport before saving, so the save request stays small enough
                // to pass unsealed.
                var form = Open(new PrintEventArgs { PrintClassCode = ClassCode });
                using (Dialogs(("FrmPrintTemplateEdit", f => { Find(f, "txtName").Text = name; Find(f, "txtRemark").Text = "备注"; Click(f, "btnOK"); }),
                    ("DesignForm", f => { Find(f, "txtText").Text = TinyReport; Click(f, "btnSave"); })))
                {
                    Ui.Get<ToolStripMenuItem>(form, "mnuNew").PerformClick();
                }
                var template = Select(form, name);
                Assert.Equal("备注", template.Remark);
                // The report now loaded in the form must match, character for character, the
                // content the server stores for the new template.
                Assert.Equal(Ui.Get<FastReport.Report>(form, "report").ReportResourceString, ServiceFactory.Invoke<IReportTemplateService, string>(f => f.GetTemplateContentById(template.TemplateId)));
                // The new template's local file has no version suffix, unlike the name LocalFile
                // builds.
                File.Delete(Ui.Get<string>(form, "reportPath") + ClassCode + "-" + name + ".frx");
                ServiceFactory.Invoke<IReportTemplateService>(f => f.Delete(template.TemplateId));
                form.Close();
            });
        }

        // A new template keeps the designer's default script and assemblies: its save request zips to about 450 bytes,
        // is sealed under the maker's key and refused by the stand-in. Copying or designing 意向客户信息单 (about 350) is stopped the same way.
        [Fact]
        public void SavingABigTemplate_IsSealed_AndTheUserGetsTheServersMessage()
        {
            Ui.Run(() =>
            {
                var form = Open(new PrintEventArgs { PrintClassCode = ClassCode });
                // The row count before the attempt; it is compared with the server's list
                // afterwards to show that nothing was added.
                int rows = Ui.Get<GridView>(form, "gvReportTemplate").RowCount;
                Exception error;
                using (Dialogs(("FrmPrintTemplateEdit", f => { Find(f, "txtName").Text = "大模板"; Click(f, "btnOK"); }), ("DesignForm", f => Click(f, "btnSave"))))
                {
                    // The save error escapes PerformClick, so Record.Exception captures it rather
                    // than letting it fail the run.
                    error = Record.Exception(() => Ui.Get<ToolStripMenuItem>(form, "mnuNew").PerformClick());
                }
                // error?.Message turns a missing exception into a failed assertion instead of a
                // NullReferenceException.
                Assert.StartsWith("请求内容已加密(Content-Crypt)", error?.Message);
                Assert.Equal(rows, ServiceFactory.Invoke<IReportTemplateService, List<ReportTemplate>>(f => f.GetReportTemplateList(ClassCode)).Count);
                // The designer's file is written locally even though the server refused the save,
                // so it is removed here.
                File.Delete(Ui.Get<string>(form, "reportPath") + ClassCode + "-大模板.frx");
                form.Close();
            });
        }

        [Fact]
        public void Copy_RefusesAnEmptyName_CopiesUnderANewName_ThenDeleteRemovesIt()
        {
            // This test runs as the admin account rather than the demo account set by the
            // constructor.
            Server.LoginAs("admin", "admin123");
            // A tiny template is saved directly through the service, so that copying it produces a
            // request small enough to pass.
            var small = new ReportTemplate { ClassCode = ClassCode, TemplateName = "简版", IsActive = true, TemplateContent = TinyReport };
            ServiceFactory.Invoke<IReportTemplateService>(f => f.Save(small));
            // Each call reads the server's list again, so counts taken before and after reflect
            // the server's state.
            Func<List<ReportTemplate>> list = () => ServiceFactory.Invoke<IReportTemplateService, List<ReportTemplate>>(f => f.GetReportTemplateList(ClassCode));
            int rows = list().Count;
            Ui.Run(() =>
            {
                var form = Open(new PrintEventArgs { PrintClassCode = ClassCode });
                Select(form, "简版");
                // A name made only of spaces is refused: the form shows one message and the server
                // list keeps its size.
                using (Dialogs(("FrmPrintTemplateEdit", f => { Find(f, "txtName").Text = "  "; Click(f, "btnOK"); })))
                {
                    Ui.Get<ToolStripMenuItem>(form, "mnuCopy").PerformClick();
                }
                Assert.Equal(new[] { "模板名称不能为空！" }, Ui.Messages);
                Assert.Equal(rows, list().Count);
                Select(form, "简版");
                using (Dialogs(("FrmPrintTemplateEdit", f => { Find(f, "txtName").Text = "简版副本"; Click(f, "btnOK"); })))
                {
                    Ui.Get<ToolStripMenuItem>(form, "mnuCopy").PerformClick();
                }
                var copy = Select(form, "简版副本");
                // Messages is cleared so the next check sees only the delete confirmation.
                Ui.Messages.Clear();
                Assert.Equal(TinyReport, ServiceFactory.Invoke<IReportTemplateService, string>(f => f.GetTemplateContentById(copy.TemplateId)));
                // Ui.Answer is OK, so the confirmation is accepted and the delete goes ahead.
                Ui.Get<ToolStripMenuItem>(form, "btnDel").PerformClick();
                Assert.Equal(new[] { "确认要删除此模板吗？" }, Ui.Messages);
                var view = Ui.Get<GridView>(form, "gvReportTemplate");
                Assert.DoesNotContain("简版副本", Enumerable.Range(0, view.RowCount).Select(i => ((ReportTemplate)view.GetRow(i)).TemplateName));
                form.Close();
            });
            Assert.DoesNotContain(list(), t => t.TemplateName == "简版副本");
            // Removes the template seeded at the start, so later runs begin with the same list.
            ServiceFactory.Invoke<IReportTemplateService>(f => f.Delete(list().Single(t => t.TemplateName == "简版").TemplateId));
        }

        [Fact]
        public void GetServer_ReplacesTheLocalFileWithTheServersTemplate()
        {
            Ui.Run(() =>
            {
                var form = Open(new PrintEventArgs { PrintClassCode = ClassCode });
                var file = LocalFile(form, Select(form, "意向客户信息单"));
                // The local file is overwritten with an unrelated report, so only a real fetch can
                // bring back the template's text.
                File.WriteAllText(file, "<Report Name=\"旧格式\" />");
                Ui.Get<ToolStripMenuItem>(form, "mnuGetServer").PerformClick();
                // The confirmation comes first and is answered OK by Ui; the success notice
                // follows.
                Assert.Equal(new[] { "确认要使用服务模板替换本地模板格式文件吗?", "获取成功!" }, Ui.Messages);
                Assert.Contains("打印人：[用户名称]", File.ReadAllText(file));
                File.Delete(file);
                form.Close();
            });
        }

        /// <summary>
        /// Shows the form without blocking, so the test keeps control on the UI thread and can
        /// drive it directly.
        /// </summary>
        private static PrintManage Open(PrintEventArgs args)
        {
            var form = new PrintManage(args);
            form.Show();
            return form;
        }

        /// <summary>
        /// Focuses the one grid row with this name and returns its template; Single throws, failing
        /// the test, if the name is missing or appears twice.
        /// </summary>
        private static ReportTemplate Select(PrintManage form, string templateName)
        {
            var view = Ui.Get<GridView>(form, "gvReportTemplate");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => ((ReportTemplate)view.GetRow(i)).TemplateName == templateName);
            return (ReportTemplate)view.GetFocusedRow();
        }

        /// <summary>
        /// The path is reportPath + class code + "-" + name + "-" + version as four lowercase hex
        /// digits + ".frx"; for example, version 26 gives "-001a.frx".
        /// </summary>
        private static string LocalFile(PrintManage form, ReportTemplate template)
        {
            return Ui.Get<string>(form, "reportPath") + ClassCode + "-" + template.TemplateName + "-" + template.VersionNo.ToString("x4") + ".frx";
        }

        /// <summary>
        /// Looks first for a control with this name anywhere below owner. Otherwise it walks the
        /// children depth-first and returns the first one whose Text contains the string, which
        /// lets Click target a button by its caption. Returns null when nothing matches.
        /// </summary>
        private static Control Find(Control owner, string nameOrText)
        {
            return owner.Controls.Find(nameOrText, true).FirstOrDefault() ?? owner.Controls.Cast<Control>().Select(c => c.Text.Contains(nameOrText) ? c : Find(c, nameOrText)).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// The match must be a Button; a null result or any other control type throws.
        /// </summary>
        private static void Click(Control owner, string nameOrText)
        {
            ((Button)Find(owner, nameOrText)).PerformClick();
        }

        /// <summary>
        /// Handles, in order, the modal dialogs the next call opens (each step gets the dialog of that type once shown);
        /// any other modal dialog is closed so that the run never hangs.
        /// </summary>
        private static Timer Dialogs(params (string type, Action<Form> handle)[] steps)
        {
            // Index of the step still waiting; it moves forward only after a dialog of that step's
            // type has been handled.
            int next = 0;
            // Polls every 50 ms on the UI thread; ticks still arrive while a modal dialog runs its
            // own message loop, which is how the handlers reach dialogs opened by a blocking call.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList();
                // Only the current step's dialog is looked for, so a dialog meant for a later step
                // waits until the earlier steps are done.
                var form = next < steps.Length ? forms.FirstOrDefault(f => f.GetType().Name == steps[next].type) : null;
                // While steps remain, any other dialog is left open; once all steps are handled,
                // every visible modal form is closed on each tick.
                if (form != null)
                    steps[next++].handle(form);
                else if (next == steps.Length)
                    forms.ForEach(f => f.Close());
            };
            timer.Start();
            // Callers wrap the returned timer in using, so its lifetime ends when the triggering
            // call returns.
            return timer;
        }
    }
}
