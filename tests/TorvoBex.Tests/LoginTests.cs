/*
 * Tests drive the login screen end to end against a test server that the constructor starts before
 * each test. Most tests go through Login, which opens FrmLogin, fills the UCLogin fields and calls
 * its login handler, then reads the form's DialogResult. The test then checks the static
 * AppContext, the messages collected in Ui.Messages and the exe config file. AppContext is shared
 * static state, so the constructor resets OrgCode, TokenId and ClientVersion before every test.
 * Tests that change the config file undo those changes before they finish, so later tests still
 * reach the server.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TorvoBex.Client;
using TorvoBex.Framework.Utility;
using TorvoBex.Model;
using TorvoBex.Service.Sys;
using TorvoBex.Utility;
using Xunit;
using AppContext = TorvoBex.Framework.AppContext;

namespace TorvoBex.Tests
{
    /// <summary>
    /// xUnit does not run tests in the same collection in parallel, which matters because every
    /// test here shares AppContext, the config file and one server.
    /// </summary>
    [Collection("server")]
    public class LoginTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this resets the shared state before every
        /// test.
        /// </summary>
        public LoginTests()
        {
            Server.Start();
            // A non-null OrgCode makes the form open in the re-login state (see ReLogin_...), so
            // it is cleared to get the first-login screen.
            AppContext.OrgCode = null;
            AppContext.TokenId = null;
            // The version test overwrites ClientVersion, so the real one is restored here by
            // calling the client's static, parameterless GetLocalVersionNo through reflection.
            AppContext.ClientVersion = (string)typeof(FrmLogin).Assembly.GetType("TorvoBex.Client.Program").GetMethod("GetLocalVersionNo").Invoke(null, null);
        }

        /// <summary>
        /// Opens the login form as the program does, fills in the login screen and presses the login button.
        /// </summary>
        private static DialogResult Login(string userCode, string pwd, int orgIndex = 0, bool savePwd = false)
        {
            var result = DialogResult.None;
            using (var form = new FrmLogin())
            {
                form.Show();
                var login = form.Controls.OfType<UCLogin>().Single();
                Ui.Get<TextEdit>(login, "txtUserCode").Text = userCode;
                Ui.Get<TextEdit>(login, "txtPwd").Text = pwd;
                Ui.Get<ComboBoxEdit>(login, "cbxOrg").SelectedIndex = orgIndex;
                var lblSavePwd = Ui.Get<Label>(login, "lblSavePwd");
                // The label's Image being non-null is read as "remember password is on", so the
                // label is clicked only when that state differs from savePwd.
                if ((lblSavePwd.Image != null) != savePwd)
                {
                    Ui.Call(login, "lblSavePwd_Click", lblSavePwd, EventArgs.Empty);
                }
                // Messages from opening the form are dropped, so callers' Single() checks see only
                // what the login click produced.
                Ui.Messages.Clear();
                Ui.Call(login, "btnLogin_Click", null, EventArgs.Empty);
                // The result is read before Close.
                result = form.DialogResult;
                form.Close();
            }
            return result;
        }

        [Fact]
        public void GoodLogin_FillsAppContextAndCurrentUser()
        {
            Ui.Run(() =>
            {
                // Org index 2 is expected to select the organisation whose code is "002".
                Assert.Equal(DialogResult.OK, Login("admin", "admin123", 2));
                Assert.Empty(Ui.Messages);
                Assert.Equal("admin", AppContext.UserCode);
                Assert.Equal("002", AppContext.OrgCode);
                Assert.Equal("1.0.0.0", AppContext.ServerVersion);
                Assert.False(string.IsNullOrEmpty(AppContext.TokenId));
                Assert.False(string.IsNullOrEmpty(AppContext.DeptName));
                Assert.Equal("Office 2013", DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
                Assert.True(AppContext.IsStore);
            });
        }

        [Fact]
        public void RememberPassword_SavesEncryptedThenPrefillsThenRemoves()
        {
            Ui.Run(() =>
            {
                // Remembering the password writes UserCode and Pwd to the exe's config file. Pwd
                // must differ from the plain text but decrypt back to it with DESEncrypt.
                Assert.Equal(DialogResult.OK, Login("demo", "123456", savePwd: true));
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                Assert.Equal("demo", config.AppSettings.Settings["UserCode"].Value);
                var pwd = config.AppSettings.Settings["Pwd"].Value;
                Assert.NotEqual("123456", pwd);
                Assert.Equal("123456", new DESEncrypt().Decrypt(pwd));

                Ui.ReloadConfig();
                // OrgCode is cleared so the new form opens in the first-login state and shows the
                // saved values, not the session's.
                AppContext.OrgCode = null;
                using (var form = new FrmLogin())
                {
                    form.Show();
                    var login = form.Controls.OfType<UCLogin>().Single();
                    Assert.Equal("demo", Ui.Get<TextEdit>(login, "txtUserCode").Text);
                    Assert.Equal("123456", Ui.Get<TextEdit>(login, "txtPwd").Text);
                    Assert.NotNull(Ui.Get<Label>(login, "lblSavePwd").Image);
                }

                // Logging in again with the option off must remove both saved keys but keep
                // ServerAddress.
                Assert.Equal(DialogResult.OK, Login("demo", "123456", savePwd: false));
                config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                Assert.Null(config.AppSettings.Settings["UserCode"]);
                Assert.Null(config.AppSettings.Settings["Pwd"]);
                Assert.NotNull(config.AppSettings.Settings["ServerAddress"]);
                // The settings are reloaded again so later tests see the file without the removed
                // keys.
                Ui.ReloadConfig();
            });
        }

        [Fact]
        public void ReLogin_KeepsTheUserCodeAndOrganisationOfTheSession()
        {
            Ui.Run(() =>
            {
                // With a session already present, the form shows its user code read-only and
                // preselects its organisation, so only the password is typed.
                AppContext.OrgCode = "002";
                AppContext.UserCode = "admin";
                using (var form = new FrmLogin())
                {
                    form.Show();
                    var login = form.Controls.OfType<UCLogin>().Single();
                    Assert.Equal("admin", Ui.Get<TextEdit>(login, "txtUserCode").Text);
                    Assert.False(Ui.Get<TextEdit>(login, "txtUserCode").Enabled);
                    Assert.Equal("002", ((TorvoBex.DTO.ComboxItem)Ui.Get<ComboBoxEdit>(login, "cbxOrg").SelectedItem).Value);
                    Ui.Get<TextEdit>(login, "txtPwd").Text = "admin123";
                    Ui.Call(login, "btnLogin_Click", null, EventArgs.Empty);
                    Assert.Empty(Ui.Messages);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
            });
        }

        [Fact]
        public void UserLoggedInElsewhere_IsAskedAndForcedIn()
        {
            // Before the UI starts, the same user is logged in through the service from another
            // machine name, so the client login hits the "already logged in elsewhere" case.
            ServiceFactory.Invoke<IAuthenticationService, object>(f => f.Login("zhangsan", "888888", "002", "Client", "another-machine", false, "", "1.0.0.0"));
            Ui.Run(() =>
            {
                // Ui.Answer is the reply to the question shown. With No the login stops short of
                // OK after one message, and with Yes the same login succeeds.
                Ui.Answer = DialogResult.No;
                Assert.NotEqual(DialogResult.OK, Login("zhangsan", "888888"));
                Assert.Contains("此用户已在其它终端上登录", Ui.Messages.Single());

                Ui.Answer = DialogResult.Yes;
                Assert.Equal(DialogResult.OK, Login("zhangsan", "888888"));
                Assert.Equal("zhangsan", AppContext.UserCode);
            });
        }

        [Fact]
        public void SystemUserWithoutPassword_NeedsTheDongleAndIsRefused()
        {
            Ui.Run(() =>
            {
                // An empty password for admin is refused with a message about the dongle. TokenId,
                // which the constructor set to null, must still be null, so no session was opened.
                Assert.NotEqual(DialogResult.OK, Login("admin", ""));
                Assert.StartsWith("读取加密锁失败!", Ui.Messages.Single());
                Assert.Null(AppContext.TokenId);
            });
        }

        [Fact]
        public void LoginErrors_NoOrganisationWrongPasswordVersionMismatch()
        {
            Ui.Run(() =>
            {
                // Index -1 leaves the organisation combo with no selection.
                Assert.NotEqual(DialogResult.OK, Login("demo", "123456", -1));
                Assert.Equal("未选择机构!", Ui.Messages.Single());

                Assert.NotEqual(DialogResult.OK, Login("demo", "wrong"));
                Assert.Equal("用户名或密码错误！", Ui.Messages.Single());

                // A client version the server does not accept must be refused. The constructor
                // restores the real version for the next test.
                AppContext.ClientVersion = "0.9.0.0";
                Assert.NotEqual(DialogResult.OK, Login("demo", "123456"));
                Assert.Equal("客户端版本与服务端要求版本不一致！", Ui.Messages.Single());
            });
        }

        [Fact]
        public void LoginLogo_DownloadedWhenTheServersHashDiffers()
        {
            var logo = Application.StartupPath + "\\LoginLogo.png";
            // The local logo is given content that surely differs from the server's, so the login
            // has to download it. Afterwards the file's MD5 must equal the server's hash, which
            // must not be empty or the check would prove nothing.
            File.WriteAllText(logo, "old");
            Ui.Run(() => Assert.Equal(DialogResult.OK, Login("demo", "123456")));
            var serverHash = ServiceFactory.Invoke<IAuthenticationService, string>(f => f.GetImageHash("LoginLogo.png"));
            Assert.NotEqual("", serverHash);
            Assert.Equal(serverHash, Security.GetFileMD5(logo));
        }

        [Fact]
        public void ServerSettingsPage_SavesTheAddressAndGoesBack()
        {
            Ui.Run(() =>
            {
                using (var form = new FrmLogin())
                {
                    form.Show();
                    var login = form.Controls.OfType<UCLogin>().Single();
                    // Opening the settings page hides the login control and shows a panel holding
                    // a single TextBox for the server address.
                    Ui.Call(login, "btnConfig_OpenLink", null, null);
                    Assert.False(login.Visible);
                    var address = form.Controls.OfType<Panel>().Single().Controls.OfType<TextBox>().Single();
                    Assert.Equal("http://127.0.0.1:18731/", address.Text);
                    // Port 1 on the local host is used as an address with nothing listening, so a
                    // new form reports "Connection refused" and loads no organisations.
                    address.Text = "http://127.0.0.1:1/";
                    ((Button)form.Controls.Find("btnSave", true).Single()).PerformClick();
                    Assert.True(login.Visible);
                    Ui.ReloadConfig();
                    Assert.Equal("http://127.0.0.1:1/", ConfigurationManager.AppSettings["ServerAddress"]);
                    using (var next = new FrmLogin())
                    {
                        next.Show();
                        Assert.Contains("Connection refused", Ui.Messages.Single());
                        Assert.Equal(0, Ui.Get<ComboBoxEdit>(next.Controls.OfType<UCLogin>().Single(), "cbxOrg").Properties.Items.Count);
                    }

                    // The working address is saved back so later tests can still reach the server.
                    Ui.Call(login, "btnConfig_OpenLink", null, null);
                    address.Text = "http://127.0.0.1:18731/";
                    ((Button)form.Controls.Find("btnSave", true).Single()).PerformClick();
                    Ui.ReloadConfig();
                    // Minimising and then closing through the control's labels must leave the form
                    // hidden.
                    Ui.Call(login, "lblMin_Click", null, EventArgs.Empty);
                    Ui.Call(login, "lblClose_Click", null, EventArgs.Empty);
                    Assert.False(form.Visible);
                }
            });
        }
    }
}
