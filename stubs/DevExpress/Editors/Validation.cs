// Stand-in for DevExpress XtraEditors.DXErrorProvider (not served by any registry): validation rules that really check
// an editor's value, and a provider that shows failures beside the controls with a WinForms ErrorProvider.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType
    {
        Default,
        Information,
        Warning,
        Critical
    }

    public enum ConditionOperator
    {
        None,
        Equals,
        NotEquals,
        Between,
        NotBetween,
        Less,
        Greater,
        GreaterOrEqual,
        LessOrEqual,
        BeginsWith,
        EndsWith,
        Contains,
        NotContains,
        Like,
        NotLike,
        IsBlank,
        IsNotBlank,
        AnyOf,
        NotAnyOf
    }

    public abstract class ValidationRule
    {
        public string Name { get; protected set; }

        public string ErrorText { get; set; }

        public ErrorType ErrorType { get; set; }

        public abstract bool Validate(Control control, object value);
    }

    // Numbers compare as numbers and dates as dates (also when given as text); anything else as text,
    // with or without case. AnyOf / NotAnyOf take their values from Value1 and Value2 (a list, or text split at commas).
    public class ConditionValidationRule : ValidationRule
    {
        public ConditionValidationRule(string name)
        {
            Name = name;
        }

        public ConditionOperator ConditionOperator { get; set; }

        public object Value1 { get; set; }

        public object Value2 { get; set; }

        public bool CaseSensitive { get; set; }

        public override bool Validate(Control control, object value)
        {
            bool blank = IsBlank(value);
            StringComparison comparison = CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            switch (ConditionOperator)
            {
                case ConditionOperator.None:
                    return true;
                case ConditionOperator.IsBlank:
                    return blank;
                case ConditionOperator.IsNotBlank:
                    return !blank;
                case ConditionOperator.Equals:
                    return blank ? IsBlank(Value1) : Compare(value, Value1) == 0;
                case ConditionOperator.NotEquals:
                    return blank ? !IsBlank(Value1) : Compare(value, Value1) != 0;
                case ConditionOperator.AnyOf:
                    return ListValues().Any(v => Compare(value, v) == 0);
                case ConditionOperator.NotAnyOf:
                    return !ListValues().Any(v => Compare(value, v) == 0);
                case ConditionOperator.BeginsWith:
                    return ToText(value).StartsWith(ToText(Value1), comparison);
                case ConditionOperator.EndsWith:
                    return ToText(value).EndsWith(ToText(Value1), comparison);
                case ConditionOperator.Contains:
                    return ToText(value).IndexOf(ToText(Value1), comparison) >= 0;
                case ConditionOperator.NotContains:
                    return ToText(value).IndexOf(ToText(Value1), comparison) < 0;
                case ConditionOperator.Like:
                    return IsLike(value);
                case ConditionOperator.NotLike:
                    return !IsLike(value);
            }
            if (blank)
            {
                return false;
            }
            switch (ConditionOperator)
            {
                case ConditionOperator.Less:
                    return Compare(value, Value1) < 0;
                case ConditionOperator.Greater:
                    return Compare(value, Value1) > 0;
                case ConditionOperator.GreaterOrEqual:
                    return Compare(value, Value1) >= 0;
                case ConditionOperator.LessOrEqual:
                    return Compare(value, Value1) <= 0;
                case ConditionOperator.Between:
                    return Compare(value, Value1) >= 0 && Compare(value, Value2) <= 0;
                case ConditionOperator.NotBetween:
                    return Compare(value, Value1) < 0 || Compare(value, Value2) > 0;
                default:
                    return true;
            }
        }

        private static bool IsBlank(object value)
        {
            return value == null || value is DBNull || (value is string text && text.Trim().Length == 0);
        }

        internal static string ToText(object value)
        {
            return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private int Compare(object left, object right)
        {
            if (TryNumber(left, out decimal leftNumber) && TryNumber(right, out decimal rightNumber))
            {
                return leftNumber.CompareTo(rightNumber);
            }
            if (TryDate(left, out DateTime leftDate) && TryDate(right, out DateTime rightDate))
            {
                return leftDate.CompareTo(rightDate);
            }
            return string.Compare(ToText(left), ToText(right), !CaseSensitive, CultureInfo.CurrentCulture);
        }

        private static bool TryNumber(object value, out decimal number)
        {
            number = 0m;
            if (value is string text)
            {
                return decimal.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            }
            switch (value == null ? TypeCode.Empty : Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    try
                    {
                        number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                        return true;
                    }
                    catch (OverflowException)
                    {
                        return false;
                    }
                default:
                    return false;
            }
        }

        private static bool TryDate(object value, out DateTime date)
        {
            if (value is DateTime given)
            {
                date = given;
                return true;
            }
            return DateTime.TryParse(ToText(value), CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
        }

        // SQL-style pattern: % any text, _ one character.
        private bool IsLike(object value)
        {
            string pattern = "^" + Regex.Escape(ToText(Value1)).Replace("%", ".*").Replace("_", ".") + "$";
            RegexOptions options = RegexOptions.Singleline | (CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            return Regex.IsMatch(ToText(value), pattern, options);
        }

        private IEnumerable<object> ListValues()
        {
            return Split(Value1).Concat(Split(Value2));
        }

        private static IEnumerable<object> Split(object value)
        {
            if (IsBlank(value))
            {
                return Enumerable.Empty<object>();
            }
            if (value is string text)
            {
                return text.Split(new[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(v => (object)v.Trim());
            }
            return value is IEnumerable list ? list.Cast<object>() : new[] { value };
        }
    }

    public class DXValidationProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ValidationRule> rules = new Dictionary<Control, ValidationRule>();
        private readonly List<Control> invalidControls = new List<Control>();
        private readonly ErrorProvider errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        /// <summary>
        /// Registering a rule here hooks no events, so a control is checked only when one of the
        /// Validate methods is called. DevExpress, in its automatic validation mode, also checks an
        /// editor when it loses focus.
        /// </summary>
        public void SetValidationRule(Control control, ValidationRule rule)
        {
            if (rule == null)
            {
                rules.Remove(control);
                SetResult(control, null);
            }
            else
            {
                rules[control] = rule;
            }
        }

        public ValidationRule GetValidationRule(Control control)
        {
            ValidationRule rule;
            return rules.TryGetValue(control, out rule) ? rule : null;
        }

        public bool Validate()
        {
            bool valid = true;
            foreach (Control control in rules.Keys.ToList())
            {
                valid &= Validate(control);
            }
            return valid;
        }

        // Checks the editor's EditValue (the Text of other controls) against its rule.
        public bool Validate(Control control)
        {
            ValidationRule rule = GetValidationRule(control);
            if (rule == null)
            {
                return true;
            }
            object value = control is BaseEdit edit ? edit.EditValue : control.Text;
            bool valid = rule.Validate(control, value);
            SetResult(control, valid ? null : rule);
            return valid;
        }

        public IList<Control> GetInvalidControls()
        {
            return invalidControls.ToList();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                errorProvider.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetResult(Control control, ValidationRule failedRule)
        {
            invalidControls.Remove(control);
            if (failedRule == null)
            {
                errorProvider.SetError(control, "");
                return;
            }
            invalidControls.Add(control);
            errorProvider.SetError(control, string.IsNullOrEmpty(failedRule.ErrorText) ? "输入的值无效" : failedRule.ErrorText);
        }
    }
}
