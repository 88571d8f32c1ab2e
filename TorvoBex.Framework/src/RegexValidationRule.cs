/*
 * Validation rule that passes when the control's value, taken as text, matches a regular
 * expression, or when no pattern is set.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 正则表达式验证规则：控件的值须匹配正则表达式（表达式为空时不验证）
    /// </summary>
    public class RegexValidationRule : ValidationRule
    {
        private readonly string pattern;

        public RegexValidationRule(string name, string pattern)
        {
            this.Name = name;
            this.pattern = pattern;
        }

        public override bool Validate(Control control, object value)
        {
            if (string.IsNullOrEmpty(pattern))
                return true;
            // A null value is tested as an empty string. IsMatch accepts a match anywhere in the
            // text, so the pattern \d accepts a1 unless the pattern is anchored.
            string text = value == null ? "" : value.ToString();
            return Regex.IsMatch(text, pattern);
        }
    }
}
