// Stand-in for FastReport's designer and preview windows: the designer edits the report's text
// form, the preview shows its plain rendering.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using FastReport.Utils;

namespace FastReport
{
    /// <summary>
    /// The designer is only a text box over report.ToXml(), and Save feeds the text back through
    /// ReadXml. The real FastReport designer is a visual page editor.
    /// </summary>
    internal class DesignForm : Form
    {
        private readonly Report report;
        private readonly TextBox txtText;

        public DesignForm(Report report)
        {
            this.report = report;
            Text = "报表设计 - " + report.Name;
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            txtText = new TextBox { Name = "txtText", Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsReturn = true, AcceptsTab = true, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f), Text = report.ToXml() };
            var btnSave = new Button { Name = "btnSave", Text = "保存", Dock = DockStyle.Right };
            var btnCancel = new Button { Name = "btnCancel", Text = "取消", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            btnSave.Click += BtnSave_Click;
            var bar = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            bar.Controls.Add(btnSave);
            bar.Controls.Add(btnCancel);
            Controls.Add(txtText);
            Controls.Add(bar);
            CancelButton = btnCancel;
            Shown += (s, e) => txtText.Select(0, 0);
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                report.ReadXml(txtText.Text);
            }
            catch (XmlException ex)
            {
                MessageBox.Show("报表格式有误：" + ex.Message, "报表设计", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!string.IsNullOrEmpty(report.FileName))
                report.Save(report.FileName);
            DialogResult = DialogResult.OK;
        }
    }

    internal class PreviewForm : Form
    {
        private readonly Report report;
        private readonly TextBox txtPreview;

        public PreviewForm(Report report)
        {
            this.report = report;
            Text = "预览 - " + report.Name;
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            txtPreview = new TextBox { Name = "txtPreview", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f), Text = report.Render() };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            // Print is added whatever Config.PreviewSettings.Buttons holds, whereas FastReport
            // shows it only when the Print flag is set. The preview shows plain text from
            // Render(), not rendered pages.
            AddButton(bar, "btnPrint", "打印", (s, e) => report.Print());
            // Email stays a flag only: there is no mail client here.
            if ((Config.PreviewSettings.Buttons & PreviewButtons.Save) != 0)
                AddButton(bar, "btnSave", "保存", (s, e) => SaveRendering());
            if ((Config.PreviewSettings.Buttons & PreviewButtons.Edit) != 0)
                AddButton(bar, "btnEdit", "编辑", (s, e) =>
                {
                    report.Design(true);
                    txtPreview.Text = report.Render();
                });
            Controls.Add(txtPreview);
            Controls.Add(bar);
            Shown += (s, e) => txtPreview.Select(0, 0);
        }

        private static void AddButton(Control bar, string name, string text, EventHandler click)
        {
            var button = new Button { Name = name, Text = text };
            button.Click += click;
            bar.Controls.Add(button);
        }

        private void SaveRendering()
        {
            using (var dialog = new SaveFileDialog { Filter = "文本文件|*.txt", FileName = report.Name + ".txt" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllText(dialog.FileName, txtPreview.Text, Encoding.UTF8);
            }
        }
    }
}
