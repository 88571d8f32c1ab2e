/*
 * Report template entity grouped by class code, holding the template text, an active flag, a
 * remark and a version number.
 */
using System;

namespace TorvoBex.Model.Sys
{
    /// <summary>
    /// 打印模板
    /// </summary>
    [Serializable]
    public class ReportTemplate : EntityBase
    {
        public long TemplateId { get; set; }

        /// <summary>
        /// 打印归类
        /// </summary>
        public string ClassCode { get; set; }

        public string TemplateName { get; set; }

        public string Remark { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// 模板内容(报表格式文本)
        /// </summary>
        public string TemplateContent { get; set; }

        /// <summary>
        /// 版本号,每次保存加一
        /// </summary>
        public int VersionNo { get; set; }
    }
}
