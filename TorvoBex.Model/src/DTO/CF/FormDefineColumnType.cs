using System;

namespace TorvoBex.DTO.CF
{
    /// <summary>
    /// 表单定义类型.
    /// </summary>
    public static class FormDefineColumnType
    {
        /// <summary>
        /// 主键
        /// </summary>
        public const string PrimaryKey = "主键";

        /// <summary>
        /// 整数
        /// </summary>
        public const string Long = "整数";

        /// <summary>
        /// 小数
        /// </summary>
        public const string Decimal = "小数";

        /// <summary>
        /// 单行文本
        /// </summary>
        public const string SingleText = "单行文本";

        /// <summary>
        /// 多行文本
        /// </summary>
        public const string MultiText = "多行文本";


        /// <summary>
        /// 日期
        /// </summary>
        public const string Date = "日期";

        /// <summary>
        /// 可选项
        /// </summary>
        public const string Options = "可选项";

        /// <summary>
        /// 布尔（是否型）
        /// </summary>
        public const string Bool = "布尔";

        /// <summary>
        /// 项目客户引用
        /// </summary>
        public const string IntentCustomer = "项目客户";

        /// <summary>
        /// 材料引用
        /// </summary>
        public const string Material = "材料";

        /// <summary>
        /// 定额引用
        /// </summary>
        public const string Quota = "定额";

        /// <summary>
        /// 供应商引用
        /// </summary>
        public const string Supply = "供应商";

        /// <summary>
        /// 销售客户
        /// </summary>
        public const string SaleCustomer = "销售客户";

        /// <summary>
        /// 工人引用
        /// </summary>
        public const string Worker = "工人";

        /// <summary>
        /// 用户
        /// </summary>
        public const string User = "用户";

        /// <summary>
        /// 预算明细
        /// </summary>
        public const string BudgetDetail = "预算条目";

        /// <summary>
        /// 附件
        /// </summary>
        public const string FileAttachment = "附件";



        /// <summary>
        /// Lists the types whose column classes return an empty default length. Decimal is absent
        /// because it supplies "18,4".
        /// </summary>
        public static string[] GetNoLengthTypes()
        {
            // A new array on every call, so callers can change it without affecting others.
            return new string[]
            { 
                FormDefineColumnType.Long,
                FormDefineColumnType.Date,
                FormDefineColumnType.Bool
            };
        }

    }
}
