// Stand-in for DevExpress XtraEditors forms, panels, labels, buttons and message box (not served by any registry):
// thin subclasses of the WinForms controls, with DevExpress's Appearance where TorvoBex sets it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A plain Form, with none of the skins or LookAndFeel that DevExpress's XtraForm paints with.
    /// </summary>
    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class PanelControl : PanelBase, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            BackColor = Color.Transparent;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>
    /// A plain WinForms button, with none of the Appearance or skin painting of DevExpress's
    /// SimpleButton.
    /// </summary>
    public class SimpleButton : Button
    {
    }

    public static class XtraMessageBox
    {
        // When set (e.g. by tests), answers instead of the modal message box.
        public static Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> ShowHandler;

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowHandler != null ? ShowHandler(text, caption, buttons, icon) : MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
