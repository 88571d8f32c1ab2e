/*
 * Defines the class attribute that tags a form with a required-field category, and the rule
 * definitions that StValidationHelper turns into DevExpress validation rules. StValidationRuleBase
 * holds what every rule shares (field key, display name, name, error text), and the subclasses add
 * a regex pattern or a required flag. ValidationType tells ParseToJson which subclass to
 * deserialize, and the Category, Description, Browsable and ReadOnly attributes shape how a rule
 * shows in a property grid.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.ComponentModel;
using TorvoBex.DTO.Sys;
using TorvoBex.Model;

namespace TorvoBex.Framework
{
    /// <summary>
    /// One per class and inherited, so a derived form keeps its base form's category; CategoryKey
    /// is the key the helper uses to fetch and list that form's rules.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class RequiredCategoryAttribute : Attribute
    {
        public string CategoryKey
        {
            get;
            set;
        }

        public string CategoryName
        {
            get;
            set;
        }

        public RequiredCategoryAttribute(string categoryKey, string categoryName)
        {
            CategoryKey = categoryKey;
            CategoryName = categoryName;
        }
    }

    public abstract class StValidationRuleBase : ICloneable
    {
        private string _fieldKey;
        private string _displayName;
        private string _name;
        private string _errorText;
        private DevExpress.XtraEditors.DXErrorProvider.ErrorType _errorType;

        /// <summary>
        /// Name and error text start as empty strings, while field key and display name stay null
        /// until set.
        /// </summary>
        public StValidationRuleBase()
        {
            _errorText = _name = string.Empty;
            _errorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default;
        }

        public StValidationRuleBase(string name, string fieldKey, string displayName)
            : this()
        {
            _name = name;
            _fieldKey = fieldKey;
            _displayName = displayName;
        }
        [Browsable(false)]
        public StValidationType ValidationType { get; set; }
        /// <summary>
        /// Name can only be set through the constructor; SetValidateRule uses it as the DevExpress
        /// rule's property name.
        /// </summary>
        [Browsable(false)]
        public string Name { get { return _name; } }
        /// <summary>
        /// The ReadOnly(true) marks here can be flipped per property at run time by
        /// SetPropertyReadOnly.
        /// </summary>
        [ReadOnly(true)]
        [Category("基本信息")]
        [Description("字段名称，当前表单唯一")]
        public string 字段名称 { get { return _fieldKey; } set { _fieldKey = value; } }
        [Description("控件显示名称")]
        [Category("基本信息")]
        [ReadOnly(true)]
        public string 显示名称 { get { return _displayName; } set { _displayName = value; } }
        [Description("验证失败后的提示信息")]
        [DefaultValue(null)]
        [Category("基本信息")]
        public string 错误提示信息 { get { return _errorText; } set { _errorText = value; } }
        [DefaultValue(DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default)]
        private DevExpress.XtraEditors.DXErrorProvider.ErrorType ErrorType
        {
            get
            {
                return _errorType;
            }
            set
            {
                _errorType = value;
            }
        }

        public abstract object Clone();
    }

    public class StValidationRule : StValidationRuleBase
    {
        public StValidationRule(string name, string fieldKey, string displayName)
            : base(name, fieldKey, displayName)
        {

        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy of the same runtime type, so subclass fields are
        /// copied too and reference fields are shared with the original.
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 正则表达式验证
    /// </summary>
    public class StRegexValidationRule : StValidationRule
    {
        private string value;

        /// <summary>
        /// Parameterless construction uses field key "default" with empty name and display name;
        /// the pattern stays null until set.
        /// </summary>
        public StRegexValidationRule()
            : this("", "default", "")
        {

        }
        public StRegexValidationRule(string name, string fieldKey, string displayName)
            : base(name, fieldKey, displayName)
        {
            value = null;
        }

        [Category("条件")]
        [Description("输入正则表达式以验证控件输入值")]
        public string  正则表达式
        {
            get { return value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// 非空验证
    /// </summary>
    public class StIsRequiredValidationRule : StValidationRule
    {
        private BoolEnum _isRequired;
        /// <summary>
        /// Unlike the three-argument constructor, this one does not assign _isRequired, leaving the
        /// enum's zero value.
        /// </summary>
        public StIsRequiredValidationRule()
            : base("", "default", "")
        {

        }
        public StIsRequiredValidationRule(string name, string fieldKey, string displayName)
            : base(name, fieldKey, displayName)
        {
            _isRequired = BoolEnum.否;
        }

        [DefaultValue(BoolEnum.否)]
        [Category("条件")]
        [Description("是否必填")]
        public BoolEnum 是否必填
        { get { return _isRequired; } set { _isRequired = value; } }

    }

}
