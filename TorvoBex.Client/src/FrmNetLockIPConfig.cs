/*
 * Modal dialog that edits the NetLockAddress application setting. The text box is filled from
 * AppSettings when the form is built. OK writes the trimmed text into the executable's config
 * file, refreshes the cached section and closes with DialogResult.OK.
 */
namespace TorvoBex.Client
{
    using System;
    using System.Configuration;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// 网络加密锁地址设置
    /// </summary>
    public class FrmNetLockIPConfig : XtraForm
    {
        private readonly TextBox txtNetLockAddress = new TextBox();

        public FrmNetLockIPConfig()
        {
            this.Text = "网络加密锁地址";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 100);
            this.txtNetLockAddress.Location = new Point(12, 15);
            this.txtNetLockAddress.Size = new Size(296, 24);
            this.txtNetLockAddress.Text = ConfigurationManager.AppSettings["NetLockAddress"];
            Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(152, 55), Size = new Size(75, 28) };
            // Cancel closes through its DialogResult without touching the config file, and Esc
            // does the same through CancelButton.
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(233, 55), Size = new Size(75, 28), DialogResult = DialogResult.Cancel };
            btnOK.Click += this.btnOK_Click;
            this.Controls.AddRange(new Control[] { this.txtNetLockAddress, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // As with ServerAddress in the login form, the NetLockAddress key must already exist,
            // because the settings indexer returns null for a missing key.
            config.AppSettings.Settings["NetLockAddress"].Value = this.txtNetLockAddress.Text.Trim();
            config.Save();
            ConfigurationManager.RefreshSection("appSettings");
            this.DialogResult = DialogResult.OK;
        }
    }
}
