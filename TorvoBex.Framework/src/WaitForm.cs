/*
 * DevExpress wait form with a centred caption label, driven through ProcessCommand. One command
 * updates the caption, and the other records the web request in progress so that Cancel can abort
 * it. A format string lets progress text appear inside a fixed message.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 等待窗体命令
    /// </summary>
    public enum WaitFormCommand
    {
        SetCaption,
        RegisterActiveWebRequest
    }

    /// <summary>
    /// 登记当前线程正在执行的Web请求(用于取消)
    /// </summary>
    public class WaitFormRegisterArg
    {
        /// <summary>
        /// The form reads only Data, which must hold an HttpWebRequest for Cancel to act.
        /// </summary>
        public int ThreadId { get; set; }
        public object Data { get; set; }
    }

    /// <summary>
    /// 等待窗体
    /// </summary>
    public class WaitForm : DevExpress.XtraWaitForm.WaitForm
    {
        private readonly Label lblCaption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "正在加载,请稍候..." };
        /// <summary>
        /// The default "{0}" shows the caption unchanged until SetCaptionFormatString replaces it.
        /// </summary>
        private string captionFormat = "{0}";
        private HttpWebRequest activeRequest;

        public WaitForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(260, 60);
            this.Controls.Add(this.lblCaption);
        }

        public override void SetCaption(string caption)
        {
            this.lblCaption.Text = string.Format(this.captionFormat, caption);
            // Update repaints the label at once, so the new text appears even while the calling
            // thread stays busy.
            this.lblCaption.Update();
        }

        /// <summary>
        /// 设置标题格式, {0} 处显示进度
        /// </summary>
        public void SetCaptionFormatString(string format)
        {
            this.captionFormat = format;
            // Shows the format at once with 0 filled in, so for the format Loaded {0}% the label
            // reads Loaded 0%.
            this.SetCaption("0");
        }

        /// <summary>
        /// 取消当前的Web请求
        /// </summary>
        public void Cancel()
        {
            // Does nothing until a request has been registered.
            if (this.activeRequest != null)
            {
                this.activeRequest.Abort();
            }
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            if (WaitFormCommand.SetCaption.Equals(cmd))
            {
                this.SetCaption(arg as string);
            }
            else if (WaitFormCommand.RegisterActiveWebRequest.Equals(cmd))
            {
                // Replaces any earlier request. Data that is not an HttpWebRequest leaves the
                // field null.
                this.activeRequest = (arg as WaitFormRegisterArg).Data as HttpWebRequest;
            }
        }
    }
}
