/*
 * Base user control for module screens, with static helpers for the shared wait form: one reads
 * the active form, and one runs an action while the form shows.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 模块界面基类
    /// </summary>
    public class UIBase : XtraUserControl
    {
        /// <summary>
        /// 是否处于设计模式(设计器中不访问服务器)
        /// </summary>
        public static new bool DesignMode { get; set; }

        /// <summary>
        /// 当前显示的等待窗体
        /// </summary>
        public static WaitForm ActiveWaitFormProgress
        {
            // Yields null when there is no splash manager or when the active splash form is not
            // this WaitForm type.
            get { return SplashScreenManager.Default == null ? null : SplashScreenManager.Default.ActiveSplashForm as WaitForm; }
        }

        /// <summary>
        /// 显示等待窗体并执行方法
        /// </summary>
        /// <param name="action">要执行的方法</param>
        /// <param name="isShowProgress">是否显示进度(标题可由ActiveWaitFormProgress设置)</param>
        public static void LoadingMethod(Action action, bool isShowProgress = false)
        {
            // Only the call that finds no manager opens the form, and only that call closes it. A
            // call made while one is already up just runs its action inside it.
            bool isOwner = SplashScreenManager.Default == null;
            if (isOwner)
            {
                SplashScreenManager.ShowForm(typeof(WaitForm));
            }
            try
            {
                action();
            }
            finally
            {
                if (isOwner)
                {
                    // Sits in finally, so the form closes even when the action throws.
                    SplashScreenManager.CloseForm();
                }
            }
        }
    }
}
