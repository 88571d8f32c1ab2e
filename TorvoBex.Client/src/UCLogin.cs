/*
 * Login panel that picks an organization, may read a hardware lock key, authenticates through
 * IAuthenticationService and copies the session into AppContext. UCLogin_Load fills the
 * organization list and restores saved credentials, and the login handler then runs in a fixed
 * order: lock key, login call, version check, session fields, current user, remembered password,
 * logo refresh. Setting the parent form's DialogResult to OK is how a successful login reports
 * back to its host. IsCompulsory is shared between attempts, so a forced retry re-enters the same
 * handler with it set.
 */
namespace TorvoBex.Client
{
    using DevExpress.XtraEditors;
    using TorvoBex.Client.Properties;
    using TorvoBex.DTO;
    using TorvoBex.Framework;
    using TorvoBex.Framework.Utility;
    using TorvoBex.Model;
    using TorvoBex.Model.Sys;
    using TorvoBex.Service.Sys;
    using TorvoBex.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;
    using AppContext = TorvoBex.Framework.AppContext;

    public class UCLogin : XtraUserControl
    {
        /// <summary>
        /// Host callback for switching pages; the settings link calls it with 1.
        /// </summary>
        private Action<int> changePageAction;
        private IContainer components;
        private TextEdit txtUserCode;
        private Label lblOK;
        private LabelControl lblMsg;
        private TextEdit txtPwd;
        private HyperLinkEdit btnConfig;
        private ComboBoxEdit cbxOrg;
        private Label lblSavePwd;
        private Label lblMin;
        private Label lblClose;
        /// <summary>
        /// Sent with every login; set to true only after the user agrees to take over a session
        /// open on another terminal, and never reset afterwards.
        /// </summary>
        private bool IsCompulsory;
        

        /// <summary>
        /// The Load handler is attached after InitializeComponent, so the organization list and
        /// saved credentials are loaded once the controls exist.
        /// </summary>
        public UCLogin(Action<int> changePageAction)
        {
            this.InitializeComponent();
            this.changePageAction = changePageAction;
            base.Load += new EventHandler(this.UCLogin_Load);
        }

        private void btnConfig_OpenLink(object sender, OpenLinkEventArgs e)
        {
            this.changePageAction(1);
        }

        /// <summary>
        /// Entry point for the login area, the Enter key in the organization box, and its own
        /// forced retry. It never returns a value; success closes the parent form through
        /// DialogResult, and every failure shows a message and leaves the form open.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (this.cbxOrg.SelectedItem == null)
            {
                MessageHelper.ShowError("未选择机构!");
            }
            else
            {
                string lockKey = "";
                string strL = this.txtUserCode.Text.ToLower();
                // Because && binds tighter than ||, a lock key is read when the name is root or
                // contains admin or system and the password is empty, or whenever the server
                // reports that a lock key is needed.
                if (((strL == "root") || strL.Contains("admin") || strL.Contains("system")) && (this.txtPwd.Text == "") || ServiceFactory.Invoke<IAuthenticationService, bool>(f => f.IsNeedLockKey()))
                {
                    try
                    {
                        bool isNet = false;
                        string netIP = "";
                        // A local lock is tried first; a null uid means none was found, and the
                        // network lock address from configuration is used instead.
                        string uid = SmartLockHelper.GetSingleSmartUid();
                        if (uid == null)
                        {
                            netIP = ConfigurationManager.AppSettings["NetLockAddress"];
                            if (string.IsNullOrEmpty(netIP) || !SmartLockHelper.ExistNetSmart(netIP))
                            {
                                // The dialog is shown only when no address is configured or no
                                // lock answers there; on OK the address is read again from
                                // AppSettings and the uid comes from the network lock.
                                FrmNetLockIPConfig ipconfig = new FrmNetLockIPConfig();
                                try
                                {
                                    if (ipconfig.ShowDialog() == DialogResult.OK)
                                    {
                                        netIP = ConfigurationManager.AppSettings["NetLockAddress"];
                                        uid = SmartLockHelper.GetNetSmartUid(netIP);
                                        isNet = true;
                                    }
                                }
                                finally
                                {
                                    if (ipconfig != null)
                                    {
                                        ipconfig.Dispose();
                                    }
                                }
                            }
                            else
                            {
                                uid = SmartLockHelper.GetNetSmartUid(netIP);
                                isNet = true;
                            }
                        }
                        string rkey = "";
                        if (!isNet)
                        {
                            rkey = SmartLockHelper.GetSingleSmartRead();
                        }
                        else
                        {
                            rkey = SmartLockHelper.GetNetSmartRead(netIP);
                        }
                        // The key is the uid and the read value joined by a bar, e.g. uid U1 and
                        // read value R9 give U1|R9; it stays empty when no lock was needed.
                        lockKey = uid + "|" + rkey;
                    }
                    catch (ApplicationException ex)
                    {
                        MessageHelper.ShowError(ex.Message);
                        return;
                    }
                    catch (Exception lockEx)
                    {
                        MessageHelper.ShowError("读取加密锁失败!" + lockEx.Message);
                        return;
                    }
                }

                User user = null;
                try
                {
                    // Update forces the waiting message and cursor to repaint before the blocking
                    // service call.
                    this.lblMsg.Visible = true;
                    this.lblMsg.Update();
                    base.Cursor = Cursors.WaitCursor;
                    base.Update();
                    var clientVersionNo = Program.GetLocalVersionNo();
                    var response = ServiceFactory.Invoke<IAuthenticationService, LoginResponse>(f => f.Login(this.txtUserCode.Text, this.txtPwd.Text, (this.cbxOrg.SelectedItem as ComboxItem).Value.ToString(), "Client", MachineHelper.GetMachineKey(), this.IsCompulsory, lockKey, clientVersionNo));
                    // The session is accepted only when the server version equals
                    // AppContext.ClientVersion; on a mismatch no AppContext field is written and
                    // the form stays open.
                    if (response.ServerVersion != AppContext.ClientVersion)
                    {
                        this.lblMsg.Visible = false;
                        base.Cursor = Cursors.Default;
                        MessageHelper.ShowError("客户端版本与服务端要求版本不一致！");
                    }
                    else
                    {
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
                        // A login counts as store-bound whenever the response carries a non-empty
                        // StoreOrgCode.
                        AppContext.IsStore = !string.IsNullOrEmpty(response.StoreOrgCode);
                        // The current user is fetched only after the session fields are stored,
                        // and provides the skin and the department fields.
                        user = ServiceFactory.Invoke<IUserService, User>(f => f.GetCurrUser());
                        if (!string.IsNullOrEmpty(user.Skin))
                        {
                            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(user.Skin);
                        }
                        AppContext.DeptCode = user.DeptCode;
                        AppContext.DeptName = user.DeptName;
                        AppContext.SkinBack = user.SkinBack;
                        base.Cursor = Cursors.Default;
                        // The form closes only after this handler returns, so the credential and
                        // logo steps below still run.
                        base.ParentForm.DialogResult = DialogResult.OK;
                        try
                        {
                            // A non-null checkbox image means remember the password. UserCode and
                            // Pwd are added or replaced as a pair; any failure here is swallowed
                            // so it cannot undo a successful login.
                            if (this.lblSavePwd.Image != null)
                            {
                                DESEncrypt des = new DESEncrypt();
                                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                                if (!config.AppSettings.Settings.AllKeys.Contains("UserCode"))
                                {
                                    config.AppSettings.Settings.Add("UserCode", this.txtUserCode.Text);
                                    config.AppSettings.Settings.Add("Pwd", des.Encrypt(this.txtPwd.Text));
                                }
                                else
                                {
                                    config.AppSettings.Settings["UserCode"].Value = this.txtUserCode.Text;
                                    config.AppSettings.Settings["Pwd"].Value = des.Encrypt(this.txtPwd.Text);
                                }
                                config.Save();
                            }
                            else
                            {
                                // When unchecked, both keys are removed and the whole
                                // configuration is written back.
                                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                                config.AppSettings.Settings.Remove("UserCode");
                                config.AppSettings.Settings.Remove("Pwd");
                                config.Save(ConfigurationSaveMode.Full);
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            var serverAddress = ConfigurationManager.AppSettings["ServerAddress"];

                            var localLogoPath = System.Windows.Forms.Application.StartupPath + "\\LoginLogo.png";
                            // The organization-specific logo is tried first, e.g. OrgCode A01
                            // gives A01_LoginLogo.png; if the server has no hash for it, the
                            // shared LoginLogo.png is used.
                            string loginLogoWebPath = string.Format("{0}_{1}", AppContext.OrgCode, "LoginLogo.png");

                            // client caching strategy, check specified uri

                            var serverHash = ServiceFactory.Invoke<IAuthenticationService, string>(f => f.GetImageHash(loginLogoWebPath));

                            // if no hash for specified uri, check global uri
                            if (!serverHash.HasValue())
                            {
                                loginLogoWebPath = "LoginLogo.png";
                                serverHash = ServiceFactory.Invoke<IAuthenticationService, string>(f => f.GetImageHash(loginLogoWebPath));
                            }

                            // check if local hash has changed otherwise download file
                            var localHash = Security.GetFileMD5(localLogoPath);

                            using (var wc = new WebClient())
                            {
                                // The file is downloaded only when the server hash differs from
                                // the MD5 of the local copy. The URL is plain concatenation, so
                                // ServerAddress must end with a separator.
                                if (serverHash != localHash)
                                {
                                    wc.DownloadFile(serverAddress + loginLogoWebPath, System.Windows.Forms.Application.StartupPath + "\\LoginLogo.png");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // hash check is not crucial - log it and keep going
                            LogHelper.LogWarn(string.Format(
                                 "保存图片时异常:{0}", ex.Message));
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.lblMsg.Visible = false;
                    base.Cursor = Cursors.Default;
                    // The already-logged-in-elsewhere case is recognized by text in the exception
                    // message. On Yes the whole handler runs again with IsCompulsory set,
                    // including a new lock-key read.
                    if (ex.Message.Contains("此用户已在其它终端上登录"))
                    {
                        if (MessageHelper.ShowQuestionYesNo("此用户已在其它终端上登录，继续登录将使已登录用户丢失登录状态，是否继续？") == DialogResult.Yes)
                        {
                            this.IsCompulsory = true;
                            this.btnLogin_Click(sender, e);
                        }
                    }
                    else
                    {
                        MessageHelper.ShowError(ex.Message);
                        this.txtUserCode.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Enter in the organization box starts a login; null sender and args are accepted because
        /// btnLogin_Click uses them only to pass on to its own retry.
        /// </summary>
        private void cbxOrg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                this.btnLogin_Click(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls; lblOK is the clickable login area wired to
        /// btnLogin_Click, and lblSavePwd, lblMin and lblClose are image labels acting as checkbox,
        /// minimize and close.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLogin));
            this.txtUserCode = new DevExpress.XtraEditors.TextEdit();
            this.lblOK = new System.Windows.Forms.Label();
            this.lblMsg = new DevExpress.XtraEditors.LabelControl();
            this.txtPwd = new DevExpress.XtraEditors.TextEdit();
            this.btnConfig = new DevExpress.XtraEditors.HyperLinkEdit();
            this.cbxOrg = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSavePwd = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxOrg.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtUserCode
            // 
            this.txtUserCode.EditValue = "";
            this.txtUserCode.Location = new System.Drawing.Point(53, 165);
            this.txtUserCode.Name = "txtUserCode";
            this.txtUserCode.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(39)))), ((int)(((byte)(77)))));
            this.txtUserCode.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUserCode.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.txtUserCode.Properties.Appearance.Options.UseBackColor = true;
            this.txtUserCode.Properties.Appearance.Options.UseFont = true;
            this.txtUserCode.Properties.Appearance.Options.UseForeColor = true;
            this.txtUserCode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtUserCode.Size = new System.Drawing.Size(244, 24);
            this.txtUserCode.TabIndex = 19;
            // 
            // lblOK
            // 
            this.lblOK.BackColor = System.Drawing.Color.Transparent;
            this.lblOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOK.Location = new System.Drawing.Point(8, 379);
            this.lblOK.Name = "lblOK";
            this.lblOK.Size = new System.Drawing.Size(306, 46);
            this.lblOK.TabIndex = 18;
            this.lblOK.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblMsg.Location = new System.Drawing.Point(44, 435);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(96, 17);
            this.lblMsg.TabIndex = 22;
            this.lblMsg.Text = "正在登录,请稍候...";
            this.lblMsg.Visible = false;
            // 
            // txtPwd
            // 
            this.txtPwd.EditValue = "";
            this.txtPwd.Location = new System.Drawing.Point(53, 225);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(39)))), ((int)(((byte)(77)))));
            this.txtPwd.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.txtPwd.Properties.Appearance.Options.UseBackColor = true;
            this.txtPwd.Properties.Appearance.Options.UseFont = true;
            this.txtPwd.Properties.Appearance.Options.UseForeColor = true;
            this.txtPwd.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtPwd.Properties.PasswordChar = '●';
            this.txtPwd.Size = new System.Drawing.Size(244, 24);
            this.txtPwd.TabIndex = 20;
            // 
            // btnConfig
            // 
            this.btnConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfig.EditValue = "";
            this.btnConfig.Location = new System.Drawing.Point(210, 333);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnConfig.Properties.Appearance.Options.UseBackColor = true;
            this.btnConfig.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnConfig.Properties.ImageAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.btnConfig.Size = new System.Drawing.Size(93, 18);
            this.btnConfig.TabIndex = 23;
            this.btnConfig.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.btnConfig_OpenLink);
            // 
            // cbxOrg
            // 
            this.cbxOrg.EditValue = "";
            this.cbxOrg.Location = new System.Drawing.Point(53, 285);
            this.cbxOrg.Name = "cbxOrg";
            this.cbxOrg.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(39)))), ((int)(((byte)(77)))));
            this.cbxOrg.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxOrg.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.cbxOrg.Properties.Appearance.Options.UseBackColor = true;
            this.cbxOrg.Properties.Appearance.Options.UseFont = true;
            this.cbxOrg.Properties.Appearance.Options.UseForeColor = true;
            this.cbxOrg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cbxOrg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxOrg.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxOrg.Size = new System.Drawing.Size(246, 24);
            this.cbxOrg.TabIndex = 21;
            this.cbxOrg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxOrg_KeyDown);
            // 
            // lblSavePwd
            // 
            this.lblSavePwd.BackColor = System.Drawing.Color.Transparent;
            this.lblSavePwd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSavePwd.Location = new System.Drawing.Point(21, 332);
            this.lblSavePwd.Name = "lblSavePwd";
            this.lblSavePwd.Size = new System.Drawing.Size(18, 18);
            this.lblSavePwd.TabIndex = 24;
            this.lblSavePwd.Click += new System.EventHandler(this.lblSavePwd_Click);
            // 
            // lblMin
            // 
            this.lblMin.BackColor = System.Drawing.Color.Transparent;
            this.lblMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMin.Location = new System.Drawing.Point(327, 19);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(45, 23);
            this.lblMin.TabIndex = 37;
            this.lblMin.Click += new System.EventHandler(this.lblMin_Click);
            // 
            // lblClose
            // 
            this.lblClose.BackColor = System.Drawing.Color.Transparent;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblClose.Location = new System.Drawing.Point(378, 20);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(47, 23);
            this.lblClose.TabIndex = 36;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // UCLogin
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.txtUserCode);
            this.Controls.Add(this.lblOK);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.cbxOrg);
            this.Controls.Add(this.lblSavePwd);
            this.DoubleBuffered = true;
            this.Name = "UCLogin";
            this.Size = new System.Drawing.Size(412, 510);
            ((System.ComponentModel.ISupportInitialize)(this.txtUserCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxOrg.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// When the service returns null, no items are added and nothing is selected, so a login
        /// attempt stops at the missing-organization check. Errors are shown and the box is left as
        /// is.
        /// </summary>
        private void InitOrgList()
        {
            try
            {
                var list = ServiceFactory.Invoke<IAuthenticationService, List<Organization>>(f => f.GetLoginOrganizationList());
                if (list == null)
                {
                    return;
                }
                this.cbxOrg.Hide();
                // A default entry with an empty code always comes first, so index 0 selects it and
                // its empty string is what the login call sends as the organization.
                this.cbxOrg.Properties.Items.Add(new ComboxItem("默认机构", ""));
                foreach (Organization p in list)
                {
                    this.cbxOrg.Properties.Items.Add(new ComboxItem(p.OrgName, p.OrgCode));
                }
                if (this.cbxOrg.Properties.Items.Count > 0)
                {
                    this.cbxOrg.SelectedIndex = 0;
                }
                this.cbxOrg.Show();
            }
            catch (Exception e)
            {
                MessageHelper.ShowError(e.Message);
            }
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            base.ParentForm.Close();
        }

        private void lblMin_Click(object sender, EventArgs e)
        {
            base.ParentForm.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The checkbox state lives only in the label's image: null means unchecked, and each click
        /// switches between the two.
        /// </summary>
        private void lblSavePwd_Click(object sender, EventArgs e)
        {
            if (this.lblSavePwd.Image == null)
            {
                this.lblSavePwd.Image = Resources.checkbox;
            }
            else
            {
                this.lblSavePwd.Image = null;
            }
        }

        /// <summary>
        /// InitOrgList runs through UIBase.LoadingMethod before the organization box is searched
        /// for the current OrgCode.
        /// </summary>
        private void UCLogin_Load(object sender, EventArgs e)
        {
            UIBase.LoadingMethod(delegate
            {
                this.InitOrgList();
            });
            // A non-empty OrgCode in AppContext means a session already exists; the user and
            // organization are fixed, and only the password must be entered again.
            if (!string.IsNullOrEmpty(AppContext.OrgCode))
            {
                this.txtUserCode.Text = AppContext.UserCode;
                this.txtPwd.Text = "";
                // The loop does not stop at a match, so if codes repeat the last matching item is
                // selected.
                foreach (object item in this.cbxOrg.Properties.Items)
                {
                    ComboxItem orgItem = (ComboxItem)item;
                    if (orgItem.Value.ToString() == AppContext.OrgCode)
                    {
                        this.cbxOrg.SelectedItem = item;
                    }
                }
                this.txtUserCode.Enabled = false;
                this.cbxOrg.Enabled = false;
            }
            try
            {
                // Saved credentials are applied after the session block and replace the user code
                // set there. The checkbox shows checked only when the saved user code is not
                // empty, and a decryption or configuration error leaves the fields as they were.
                if (ConfigurationManager.AppSettings.AllKeys.Contains("UserCode"))
                {
                    DESEncrypt des = new DESEncrypt();
                    this.txtUserCode.Text = ConfigurationManager.AppSettings["UserCode"];
                    this.txtPwd.Text = des.Decrypt(ConfigurationManager.AppSettings["Pwd"]);
                    if (this.txtUserCode.Text != "")
                    {
                        this.lblSavePwd.Image = Resources.checkbox;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
