/*
 * Lists the columns a custom form shows, split into main-form and child-form column lists. Each
 * entry names a column, its caption and its value type.
 */
using System;
using System.Collections.Generic;

namespace TorvoBex.DTO.CF
{
    public class FormCustomerColumnsDto
    {
        /// <summary>
        /// 主表单的展示模板名称
        /// </summary>
        public string FormDisplayName { get; set; }

        /// <summary>
        ///  所有的字段种类
        /// </summary>
        public List<FormColumnDto> FromCustomerColumns { get; set; }

        /// <summary>
        ///  子表单
        /// </summary>
        public List<FormColumnDto> ChildFromCustomerColumns { get; set; }
    }

    public class FormColumnDto
    {
        public string ColumnName { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// Any string is accepted; nothing here limits it to a known set of types.
        /// </summary>
        public string ValueType { get; set; }

        /// <summary>
        ///  表单所显示的字段,用&amp;分隔
        /// </summary>
        public string ShowColumns { get; set; }
    }

}
