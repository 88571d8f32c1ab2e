// Stand-in for DevExpress XtraSplashScreen and XtraWaitForm (not served by any registry): shows one wait form at a time
// on the calling thread and passes captions and commands to it, marshalled to the form's thread.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager
    {
        private readonly Form form;

        private SplashScreenManager(Form form)
        {
            this.form = form;
        }

        public Form ActiveSplashForm => form;

        // The manager of the wait form now shown, or null when none is shown.
        public static SplashScreenManager Default { get; private set; }

        // A second call while a wait form is shown keeps the one shown.
        public static void ShowForm(Type splashFormType)
        {
            if (Default != null)
            {
                return;
            }
            Form form = (Form)Activator.CreateInstance(splashFormType);
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            Default = new SplashScreenManager(form);
            form.Show();
            form.Refresh();
        }

        public static void CloseForm()
        {
            SplashScreenManager manager = Default;
            if (manager != null)
            {
                Default = null;
                manager.Run(f => f.Dispose());
            }
        }

        public void SendCommand(Enum cmd, object arg)
        {
            Run(f => (f as WaitForm)?.ProcessCommand(cmd, arg));
        }

        private void Run(Action<Form> action)
        {
            if (form.IsDisposed)
            {
                return;
            }
            if (form.InvokeRequired)
            {
                form.BeginInvoke(action, form);
            }
            else
            {
                action(form);
            }
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : XtraForm
    {
        public virtual void SetCaption(string caption)
        {
        }

        public virtual void ProcessCommand(Enum cmd, object arg)
        {
        }
    }
}
