// Stand-in for DevExpress XtraEditors editors (not served by any registry): each editor hosts a plain WinForms control
// (TextBox, ComboBox, NumericUpDown, ...) and keeps DevExpress's EditValue / Properties model on top of it.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public abstract class BaseEdit : Control
    {
        private RepositoryItem properties;
        private object editValue;
        private bool pushing;
        private bool entered;
        private ToolTip toolTip;
        private string toolTipText;

        protected BaseEdit()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UseProperties(CreateProperties());
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public RepositoryItem Properties => properties;

        public bool IsModified { get; set; }

        // Changing the value raises EditValueChanging (which may cancel it), then EditValueChanged.
        public object EditValue
        {
            get { return editValue; }
            set
            {
                object newValue = ConvertValue(value);
                if (Equals(editValue, newValue))
                {
                    return;
                }
                ChangingEventArgs args = new ChangingEventArgs(editValue, newValue);
                EditValueChanging?.Invoke(this, args);
                if (!args.Cancel)
                {
                    editValue = args.NewValue;
                }
                PushValue();
                if (!args.Cancel)
                {
                    OnEditValueChanged();
                }
            }
        }

        public override string Text
        {
            get { return properties?.GetDisplayText(editValue) ?? ""; }
            set { EditValue = value; }
        }

        public string ToolTip
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                toolTip = toolTip ?? new ToolTip();
                toolTip.SetToolTip(this, value);
                if (Inner != null)
                {
                    toolTip.SetToolTip(Inner, value);
                }
            }
        }

        protected Control Inner { get; private set; }

        protected override Size DefaultSize => new Size(100, 20);

        public new bool Focus()
        {
            return Inner != null ? Inner.Focus() : base.Focus();
        }

        /// <summary>
        /// Does nothing when the hosted control is not a text box, so a ComboBoxEdit ignores it,
        /// whereas DevExpress's ComboBoxEdit selects the text in its edit box.
        /// </summary>
        public void SelectAll()
        {
            (Inner as TextBoxBase)?.SelectAll();
        }

        internal void UseProperties(RepositoryItem item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= Properties_PropertiesChanged;
            }
            properties = item;
            properties.PropertiesChanged += Properties_PropertiesChanged;
            OnPropertiesChanged();
        }

        protected abstract RepositoryItem CreateProperties();

        protected virtual object ConvertValue(object value)
        {
            return value;
        }

        // Writes EditValue and the settings into the hosted control.
        protected virtual void UpdateInner()
        {
        }

        // Called by the hosted control when the user changed its value.
        protected void SetValueFromInner(object value)
        {
            if (pushing)
            {
                return;
            }
            object old = editValue;
            EditValue = value;
            if (!Equals(old, editValue))
            {
                IsModified = true;
            }
        }

        protected void Host(Control inner)
        {
            Inner = inner;
            inner.Bounds = ClientRectangle;
            Controls.Add(inner);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.MouseWheel += (s, e) => OnMouseWheel(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.GotFocus += (s, e) => base.OnGotFocus(e);
            inner.LostFocus += (s, e) => base.OnLostFocus(e);
            OnPropertiesChanged();
        }

        // The hosted control always fills the editor (set here: Mono does not dock children of a plain Control).
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Inner != null)
            {
                Inner.Bounds = ClientRectangle;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PerformLayout();
        }

        protected virtual void OnEditValueChanged()
        {
            OnTextChanged(EventArgs.Empty);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnPropertiesChanged()
        {
            ApplyAppearance();
            PushValue();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            if (Inner != null && Inner.CanFocus)
            {
                Inner.Focus();
            }
            else
            {
                base.OnGotFocus(e);
            }
        }

        // With a hosted control the editor's own focus is only a hand-over; the hosted control reports focus changes.
        protected override void OnLostFocus(EventArgs e)
        {
            if (Inner == null)
            {
                base.OnLostFocus(e);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            entered = true;
            base.OnEnter(e);
            ApplyAppearance();
        }

        protected override void OnLeave(EventArgs e)
        {
            entered = false;
            base.OnLeave(e);
            ApplyAppearance();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            properties.RaiseDoubleClick(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                properties.PropertiesChanged -= Properties_PropertiesChanged;
                toolTip?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Properties_PropertiesChanged(object sender, EventArgs e)
        {
            OnPropertiesChanged();
        }

        private void PushValue()
        {
            if (Inner == null || pushing)
            {
                return;
            }
            pushing = true;
            try
            {
                UpdateInner();
            }
            finally
            {
                pushing = false;
            }
        }

        private void ApplyAppearance()
        {
            AppearanceObject normal = properties.Appearance;
            AppearanceObject focused = properties.AppearanceFocused;
            Color back = entered && focused.Options.UseBackColor ? focused.BackColor
                : normal.Options.UseBackColor ? normal.BackColor : Color.Empty;
            Color fore = entered && focused.Options.UseForeColor ? focused.ForeColor
                : normal.Options.UseForeColor ? normal.ForeColor : Color.Empty;
            BackColor = back;
            ForeColor = fore;
            Font = normal.Options.UseFont ? normal.Font : null;
            if (Inner != null)
            {
                try
                {
                    Inner.BackColor = back;
                }
                catch (ArgumentException)
                {
                    // TextBox, ComboBox and the like cannot be transparent: they keep their own background.
                    Inner.ResetBackColor();
                }
                Inner.ForeColor = fore;
            }
        }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new TextBox())
        {
        }

        protected TextEdit(Control box)
        {
            Host(box);
            box.TextChanged += (s, e) => OnBoxTextChanged();
        }

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        protected virtual void OnBoxTextChanged()
        {
            SetValueFromInner(Inner.Text);
        }

        protected override void UpdateInner()
        {
            if (Inner is TextBox box)
            {
                box.PasswordChar = Properties.PasswordChar;
                box.ReadOnly = Properties.ReadOnly;
                box.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.Fixed3D;
            }
            string text = Text;
            if (Inner.Text != text)
            {
                Inner.Text = text;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical })
        {
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        protected override Size DefaultSize => new Size(100, 96);

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemMemoEdit();
        }
    }

    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
        }

        protected ButtonEdit(Control box) : base(box)
        {
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemButtonEdit();
        }
    }

    // EditValue is the chosen item; DisableTextEditor makes the list a drop-down list without typing.
    public class ComboBoxEdit : ButtonEdit
    {
        public ComboBoxEdit() : base(new ComboBox())
        {
            Combo.SelectedIndexChanged += (s, e) =>
            {
                if (Combo.SelectedIndex >= 0)
                {
                    SetValueFromInner(Combo.SelectedItem);
                }
            };
        }

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        public object SelectedItem
        {
            get { return Properties.Items.Contains(EditValue) ? EditValue : null; }
            set { EditValue = value; }
        }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        private ComboBox Combo => (ComboBox)Inner;

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        protected override void OnBoxTextChanged()
        {
            if (Combo.SelectedIndex < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown)
            {
                SetValueFromInner(Combo.Text);
            }
        }

        protected override void UpdateInner()
        {
            ComboBox combo = Combo;
            ComboBoxStyle style = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (combo.DropDownStyle != style)
            {
                combo.DropDownStyle = style;
            }
            combo.FlatStyle = Properties.BorderStyle == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
            if (!combo.Items.Cast<object>().SequenceEqual(Properties.Items))
            {
                combo.Items.Clear();
                combo.Items.AddRange(Properties.Items.ToArray());
            }
            int index = SelectedIndex;
            if (combo.SelectedIndex != index)
            {
                combo.SelectedIndex = index;
            }
            if (index < 0 && style == ComboBoxStyle.DropDown && combo.Text != Text)
            {
                combo.Text = Text;
            }
        }
    }

    // Shows EditValue as a link; a click anywhere on it raises OpenLink.
    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit() : base(new LinkLabel { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft })
        {
        }

        public event OpenLinkEventHandler OpenLink;

        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemHyperLinkEdit();
        }

        protected override void OnBoxTextChanged()
        {
        }

        /// <summary>
        /// Only OpenLink is raised here, whereas DevExpress's HyperLinkEdit also opens the link
        /// itself unless a handler marks the event as handled.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            OpenLink?.Invoke(this, new OpenLinkEventArgs(EditValue));
        }
    }

    public class SpinEdit : BaseEdit
    {
        public SpinEdit()
        {
            // The range is fixed in this stub, and UpdateInner clamps values outside it when
            // showing them, whereas DevExpress's SpinEdit sets no limit while its MinValue and
            // MaxValue are both zero.
            Spinner spinner = new Spinner { Minimum = -999999999999m, Maximum = 999999999999m };
            Host(spinner);
            spinner.ValueChanged += (s, e) => SetValueFromInner(spinner.Value);
            EditValue = 0m;
        }

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        // Reading the value first takes over what the user has typed but not yet confirmed.
        public decimal Value
        {
            get
            {
                ((Spinner)Inner).Commit();
                return (decimal)EditValue;
            }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemSpinEdit();
        }

        protected override object ConvertValue(object value)
        {
            decimal number;
            if (value == null || value is DBNull)
            {
                number = 0m;
            }
            else if (value is string text)
            {
                decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number);
            }
            else
            {
                number = Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            return Properties.IsFloatValue ? number : Math.Round(number);
        }

        // What the user has typed is taken over before the value is pushed back into the spinner.
        protected override void OnPropertiesChanged()
        {
            (Inner as Spinner)?.Commit();
            if (EditValue != null)
            {
                EditValue = EditValue;
            }
            base.OnPropertiesChanged();
        }

        protected override void UpdateInner()
        {
            Spinner spinner = (Spinner)Inner;
            spinner.DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
            spinner.ReadOnly = Properties.ReadOnly;
            spinner.Value = Math.Max(spinner.Minimum, Math.Min(spinner.Maximum, (decimal)(EditValue ?? 0m)));
        }

        private sealed class Spinner : NumericUpDown
        {
            public void Commit()
            {
                if (UserEdit)
                {
                    ValidateEditText();
                }
            }

            // Mono leaves ChangingText set when the shown text did not change, so the user's next edit would pass
            // for the control's own; clear it after each update, as .NET's Text setter does.
            protected override void UpdateEditText()
            {
                base.UpdateEditText();
                ChangingText = false;
            }
        }
    }

    public class DateEdit : BaseEdit
    {
        public DateEdit()
        {
            DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Custom, ShowUpDown = TimeOnly };
            Host(picker);
            picker.ValueChanged += (s, e) => SetValueFromInner(TimeOnly ? picker.Value : picker.Value.Date);
        }

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        public DateTime DateTime
        {
            get { return EditValue is DateTime date ? date : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected virtual bool TimeOnly => false;

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemDateEdit();
        }

        protected override object ConvertValue(object value)
        {
            if (value == null || value is DBNull || (value is string text && text.Trim().Length == 0))
            {
                return null;
            }
            return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
        }

        protected override void UpdateInner()
        {
            DateTimePicker picker = (DateTimePicker)Inner;
            // ReadOnly disables the picker here, so the editor cannot take focus, whereas
            // DevExpress keeps a read-only editor enabled and focusable.
            picker.Enabled = !Properties.ReadOnly;
            if (EditValue is DateTime date)
            {
                picker.CustomFormat = TimeOnly ? "HH:mm:ss" : "yyyy-MM-dd";
                picker.Value = date < picker.MinDate ? picker.MinDate : date > picker.MaxDate ? picker.MaxDate : date;
            }
            else
            {
                // A null value is shown blank here, whereas DevExpress shows the NullText setting
                // for it.
                picker.CustomFormat = " ";
            }
        }
    }

    public class TimeEdit : DateEdit
    {
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;

        public DateTime Time
        {
            get { return DateTime; }
            set { DateTime = value; }
        }

        protected override bool TimeOnly => true;

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemTimeEdit();
        }
    }

    public class CheckEdit : BaseEdit
    {
        public CheckEdit()
        {
            CheckBox box = new CheckBox();
            Host(box);
            box.CheckedChanged += (s, e) => SetValueFromInner(box.Checked);
            EditValue = false;
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        public bool Checked
        {
            get { return EditValue is bool value && value; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return Properties?.Caption ?? ""; }
            set { Properties.Caption = value; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemCheckEdit();
        }

        protected override object ConvertValue(object value)
        {
            return value != null && !(value is DBNull) && Convert.ToBoolean(value, CultureInfo.CurrentCulture);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void UpdateInner()
        {
            CheckBox box = (CheckBox)Inner;
            box.Text = Properties.Caption;
            box.AutoCheck = !Properties.ReadOnly;
            box.Checked = Checked;
        }
    }
}
