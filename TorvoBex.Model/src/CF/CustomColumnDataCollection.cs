/*
 * Defines the shape that every custom column type shares. BaseCustomColumnProp holds the
 * value-type name and makes each subclass supply a SQL type name, a default length and a custom
 * flag. OptionColumn describes one sub-field that a column can expose.
 */
using System;
using System.Collections.Generic;

namespace TorvoBex.CF
{
    public class OptionColumn
    {
        public OptionColumn(string displayName, string fieldName,bool isShowMain=false,bool isPrimary =false)
        {
            DisplayName = displayName;
            FieldName = fieldName;
            IsPrimary = isPrimary;
            IsShowMain = isShowMain;
        }

        /// <summary>
        /// 显示在列头的标题
        /// </summary>
        public string DisplayName { get; private set; }
        /// <summary>
        /// 实际取值的列名
        /// </summary>
        public string FieldName { get; private set; }
        /// <summary>
        /// 此字段是否为主字段
        /// </summary>
        public bool IsPrimary { get; private set; }

        /// <summary>
        /// 是否在主表选择器中展示
        /// </summary>
        public bool IsShowMain { get; private set; }

        /// <summary>
        /// Returns true for primary sub-fields, so a column built with isPrimary set, such as the
        /// attachment ID, is reported as not to be shown.
        /// </summary>
        public bool IsNotShow()
        {
            return this == null || this.IsPrimary;
        }
    }

    //自定义列所有需要定义的属性
    public abstract class BaseCustomColumnProp
    {
        private string _valueType;
        public abstract string GetDefaultLength();
        public abstract string GetDataColumnType();

        public abstract bool IsCustom
        {
            get;
        }

        /// <summary>
        /// The private setter is never called in this class, so this reads null for any subclass
        /// that does not override it.
        /// </summary>
        public virtual ICollection<OptionColumn> OptionColumns { get; private set; }

        public string ValueType
        {
            get { return _valueType; }
             set { _valueType = value; }
        }

        public BaseCustomColumnProp(string valueType)
        {
            ValueType = valueType;
        }
    }

}
