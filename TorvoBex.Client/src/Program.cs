/*
 * Entry point that stores the assembly version in AppContext and calls ServiceFactory.Init. It
 * then shows the login form modally and prints to the console whether the form closed with OK.
 */
namespace TorvoBex.Client
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using TorvoBex.Framework.Utility;
    using AppContext = TorvoBex.Framework.AppContext;

    internal static class Program
    {
        /// <summary>
        /// 程序入口: 显示登录窗体, 登录成功后结束(主窗体不在本程序中)
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppContext.ClientVersion = GetLocalVersionNo();
            ServiceFactory.Init();
            using (FrmLogin frm = new FrmLogin())
            {
                // Only DialogResult.OK counts as a login; closing the form any other way prints
                // the not-logged-in message.
                bool isLogin = frm.ShowDialog() == DialogResult.OK;
                Console.WriteLine(isLogin ? "登录成功: " + AppContext.UserName + " / " + AppContext.OrgName : "未登录");
            }
        }

        /// <summary>
        /// 本地客户端版本号
        /// </summary>
        public static string GetLocalVersionNo()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
