using System.ComponentModel.DataAnnotations;


namespace TorvoBex.DTO.FI
{
    using TorvoBex.Model;

    /// <summary>
    /// 简单对象。只有编号和名称
    /// </summary>
    public class TemplateSimpleDto
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        [Display(Name = "模板ID")]
        public long TemplateId { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        [Display(Name = "模版名称")]
        [Required]
        [StringLength(128)]
        public string TemplateName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        public string Remark { get; set; }
    }
}
