/*
 * Asks for one value of a type chosen by InputType, building a matching input control at
 * construction and reading it back through typed properties. Dates and times use a DateTimePicker
 * with a custom display format, numbers a SpinEdit, and any other type a TextEdit. Each typed
 * property checks the stored type and throws ApplicationException on a mismatch, while StringValue
 * reads or writes Text on whatever control was made. The select button only sets DialogResult.OK,
 * and the caller reads the value once the dialog has closed. The ControlAdded handler gives
 * DevExpress editors a highlight color while they have focus.
 */
using System;
using DevExpress.XtraEditors;
using TorvoBex.Framework;
using TorvoBex.Framework.Controls;
using System.Windows.Forms;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 专门用于输入字符串的对话框
    /// </summary>
    public partial class InputDialog : PopFormBase
    {
        /// <summary>
        /// Fixed at construction; it decides which typed properties are allowed and what kind of
        /// control inputControl holds.
        /// </summary>
        InputType inputType;
        Control inputControl;

        public InputDialog(InputType inputType, string caption, string hint)
        {
            InitializeComponent();            
            this.inputType = inputType;
            // Replaces the designer caption; the hint label sits above the editor.
            this.Text = caption;
            lblHint.Text = hint;
            if (inputType == InputType.Date)
            {
                System.Windows.Forms.DateTimePicker edit = new DateTimePicker();
                edit.Format = DateTimePickerFormat.Custom;
                edit.CustomFormat = "yyyy年MM月dd日";
                inputControl = edit;
            }
            else if (inputType == InputType.Time)
            {
                System.Windows.Forms.DateTimePicker edit = new DateTimePicker();
                edit.Format = DateTimePickerFormat.Custom;
                edit.CustomFormat = "HH:mm:ss";
                inputControl = edit;
            }
            else if (inputType == InputType.DateTime)
            {
                System.Windows.Forms.DateTimePicker edit = new DateTimePicker();
                edit.Format = DateTimePickerFormat.Custom;
                edit.CustomFormat = "yyyy年MM月dd日 HH时mm分ss秒";
                inputControl = edit;
            }
            else if (inputType == InputType.Numeric)
            {
                SpinEdit edit = new SpinEdit();
                edit.Properties.IsFloatValue = true;
                inputControl = edit;
            }
            else if (inputType == InputType.IntNumeric)
            {
                SpinEdit edit = new SpinEdit();
                edit.Properties.IsFloatValue = false;
                inputControl = edit;
            }
            else // 默认string
            {
                inputControl = new TextEdit();
            }
            // Setting Parent adds the control to the form, which raises ControlAdded, so a
            // SpinEdit or TextEdit gets the focus coloring; a DateTimePicker is not a BaseEdit and
            // gets none.
            inputControl.Parent = this;
            inputControl.Width = 200;
            inputControl.Top = 88;
            inputControl.Left = 57;
        }       

        public DateTime DateTimeValue
        {
            get
            {
                // The picker always holds a full DateTime. For Time the date part comes along, and
                // for Date the time of day, whatever the format shows.
                if (inputType == InputType.Date || inputType == InputType.Time || inputType == InputType.DateTime)
                    return (inputControl as DateTimePicker).Value;
                throw new ApplicationException("返回类型错误！");
            }
            set
            {
                if (inputType == InputType.Date || inputType == InputType.Time || inputType == InputType.DateTime)
                    (inputControl as DateTimePicker).Value = value;
                else
                    throw new ApplicationException("类型错误！");
            }
        }

        public string StringValue
        {
            get
            {
                return inputControl.Text;
            }
            set
            {
                inputControl.Text = value;
            }
        }

        public int IntValue
        {
            get
            {
                // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to
                // the even one, so 2.5 reads as 2.
                if (inputType == InputType.IntNumeric)
                    return Convert.ToInt32((inputControl as SpinEdit).Value);
                throw new ApplicationException("返回类型错误！");
            }
            set
            {
                if (inputType == InputType.IntNumeric)
                    (inputControl as SpinEdit).Value = value;
                else
                    throw new ApplicationException("类型错误！");
            }
        }

        public decimal NumericValue
        {
            get
            {
                // Serves both numeric types, so an IntNumeric value can also be read as a decimal.
                if (inputType == InputType.IntNumeric || inputType == InputType.Numeric)
                    return (inputControl as SpinEdit).Value;
                throw new ApplicationException("返回类型错误！");
            }
            set
            {
                if (inputType == InputType.IntNumeric || inputType == InputType.Numeric)
                    (inputControl as SpinEdit).Value = value;
                else
                    throw new ApplicationException("类型错误！");
            }
        }       

        private void InputDialog_SelectButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void InputDialog_ControlAdded(object sender, ControlEventArgs e)
        {
            // Containers are walked recursively. Their own ControlAdded is hooked for later
            // children, and existing children are passed back through this handler, so editors at
            // any depth are covered.
            if (e.Control is DevExpress.XtraLayout.LayoutControl
                || e.Control is DevExpress.Utils.Controls.PanelBase
                || e.Control is System.Windows.Forms.Panel)
            {
                e.Control.ControlAdded += new ControlEventHandler(InputDialog_ControlAdded);
                foreach (System.Windows.Forms.Control child in e.Control.Controls)
                {
                    InputDialog_ControlAdded(e.Control, new ControlEventArgs(child));
                }
            }
            else if (e.Control is BaseEdit)
            {
                BaseEdit edit = e.Control as BaseEdit;
                edit.Enter += (_s, _e) =>
                {
                    // Editable editors take the shared active color on entry. Read-only ones keep
                    // BackColor2 for both their normal and focused looks, and Leave always goes
                    // back to BackColor2.
                    if (!edit.Properties.ReadOnly)
                        edit.Properties.Appearance.BackColor = GridControlExtConfig.ACTIVE_BGCOLOR;
                    else
                    {
                        edit.Properties.AppearanceFocused.BackColor = edit.Properties.Appearance.BackColor2;
                        edit.Properties.Appearance.BackColor = edit.Properties.Appearance.BackColor2;
                    }
                };
                edit.Leave += (_s, _e) =>
                {
                    edit.Properties.Appearance.BackColor = edit.Properties.Appearance.BackColor2;
                };
            }
        }
    }
}
