/*
 * Shows either the login control or a server-address panel inside one borderless form, switching
 * between them through ChangePage. The login control is handed ChangePage as its page-switch
 * callback, and the panel's back button calls it with 0. Saving writes the trimmed address into
 * the executable's config file, refreshes the appSettings section and calls ServiceFactory.Init
 * before returning to the login page.
 */
namespace TorvoBex.Client
{
    using System;
    using System.Configuration;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using TorvoBex.Framework.Utility;

    /// <summary>
    /// 登录窗体: 第0页为登录, 第1页为服务器设置
    /// </summary>
    public class FrmLogin : XtraForm
    {
        private readonly UCLogin ucLogin;
        private readonly Panel pnlConfig = new Panel();
        private readonly TextBox txtServerAddress = new TextBox();

        public FrmLogin()
        {
            this.Text = "TorvoBex 登录";
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(412, 510);
            // Both children fill the whole form, so ChangePage has to keep exactly one of them
            // visible for the form to show a single page.
            this.ucLogin = new UCLogin(this.ChangePage) { Dock = DockStyle.Fill };

            this.pnlConfig.Dock = DockStyle.Fill;
            this.pnlConfig.BackColor = Color.FromArgb(26, 39, 77);
            Label lblTitle = new Label { Text = "服务器地址", ForeColor = Color.White, Location = new Point(53, 140), AutoSize = true };
            this.txtServerAddress.Location = new Point(53, 165);
            this.txtServerAddress.Size = new Size(300, 24);
            Button btnSave = new Button { Name = "btnSave", Text = "保存", Location = new Point(53, 220), Size = new Size(140, 32), BackColor = Color.White };
            Button btnBack = new Button { Name = "btnBack", Text = "返回", Location = new Point(213, 220), Size = new Size(140, 32), BackColor = Color.White };
            btnSave.Click += this.btnSave_Click;
            btnBack.Click += (s, e) => this.ChangePage(0);
            this.pnlConfig.Controls.AddRange(new Control[] { lblTitle, this.txtServerAddress, btnSave, btnBack });

            this.Controls.Add(this.ucLogin);
            this.Controls.Add(this.pnlConfig);
            this.ChangePage(0);
        }

        /// <summary>
        /// Page 0 shows the login control and page 1 shows the settings panel; any other value
        /// hides both. Entering page 1 reloads the address from AppSettings, so edits that were not
        /// saved are discarded.
        /// </summary>
        private void ChangePage(int page)
        {
            if (page == 1)
            {
                this.txtServerAddress.Text = ConfigurationManager.AppSettings["ServerAddress"];
            }
            this.ucLogin.Visible = page == 0;
            this.pnlConfig.Visible = page == 1;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The ServerAddress key must already exist in the config file, because the settings
            // indexer returns null for a missing key.
            config.AppSettings.Settings["ServerAddress"].Value = this.txtServerAddress.Text.Trim();
            config.Save();
            // The refresh comes before ServiceFactory.Init so that later AppSettings reads return
            // the saved value instead of the cached one.
            ConfigurationManager.RefreshSection("appSettings");
            ServiceFactory.Init();
            this.ChangePage(0);
        }
    }
}
