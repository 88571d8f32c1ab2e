/*
 * Condition validation rule whose operator, case-sensitivity flag and two comparison values appear
 * as designer properties in the same category. The name, field key and display name are passed on
 * to its StValidationRule base.
 */
using System.ComponentModel;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 条件验证
    /// </summary>
    public class StConditionValidationRule : StValidationRule
    {
        private StConditionOperator _conditionOperator;
        private BoolEnum _caseSensitive;
        private object _value1;
        private object _value2;

        /// <summary>
        /// Chains to the main constructor with an empty name and display name and the field key
        /// "default".
        /// </summary>
        public StConditionValidationRule()
            : this("", "default", "")
        {

        }
        public StConditionValidationRule(string name, string fieldKey, string displayName)
            : base(name, fieldKey, displayName)
        {
            // Set explicitly because the first member of BoolEnum is 是, so the field would
            // otherwise start as case-sensitive. DefaultValue only tells the designer which value
            // counts as unchanged.
            _caseSensitive = BoolEnum.否;
        }

        /// <summary>
        /// Until it is set, the operator is 等于, the first member of the enum.
        /// </summary>
        [Category("条件")]
        [Description("比较控件输入值与值1、值2的操作符")]
        public StConditionOperator 条件操作符
        { get { return _conditionOperator; } set { _conditionOperator = value; } }

        [DefaultValue(BoolEnum.否)]
        [Category("条件")]
        [Description("比较字符串时是否区分大小写")]
        public BoolEnum 是否区分大小写
        { get { return _caseSensitive; } set { _caseSensitive = value; } }

        /// <summary>
        /// Held as object, and the property grid converts typed text through ValidateTypeConverter.
        /// </summary>
        [Category("条件")]
        [Description("比较的第一个值")]
        [TypeConverter(typeof(ValidateTypeConverter))]
        public object 值1
        { get { return _value1; } set { _value1 = value; } }

        [Category("条件")]
        [Description("比较的第二个值（介于操作符使用）")]
        [TypeConverter(typeof(ValidateTypeConverter))]
        public object 值2
        { get { return _value2; } set { _value2 = value; } }
    }
}
