/*
 * Describes one internal-control category for main or auxiliary materials. It holds the category's
 * formula text, the owning organization's code and name, and creator and editor audit fields.
 */
using TorvoBex.Model;
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.Base
{
    /// <summary>
    /// 数据传输对象 内控类别
    /// </summary>
    public class InnerControlClassDto : DtoBase
    {
        #region Model
        [Display(Name = "类型ID")]
        public int ClassId { get; set; }
        /// <summary>
        /// An integer code: 0 means main material and 1 means auxiliary, as its display name
        /// states. No attribute here limits it to those two values.
        /// </summary>
        [Display(Name = "内控类型 0、主材 1、辅材")]
        public int ControlType { get; set; }
        [StringLength(256)]
        [Required]
        [Display(Name = "分类名称")]
        public string ClassName { get; set; }
        /// <summary>
        /// Required and capped at 8000 characters, so an empty or longer formula fails validation.
        /// </summary>
        [Required]
        [StringLength(8000)]
        [Display(Name = "公式")]
        public string Formula { get; set; }
        /// <summary>
        /// Unlike the other text fields, Remark has no Required or length attribute, so any length
        /// or a null value passes.
        /// </summary>
        [Display(Name = "备注")]
        public string Remark { get; set; }
        [Display(Name = "创建日期")]
        public DateTime CreateDate { get; set; }
        [Display(Name = "创建人Id")]
        public int CreateUserId { get; set; }
        [Required]
        [StringLength(64)]
        [Display(Name = "创建人")]
        public string CreateUser { get; set; }
        [Display(Name = "修改日期")]
        public DateTime? EditDate { get; set; }
        [Display(Name = "修改人Id")]
        public int? EditUserId { get; set; }
        [StringLength(64)]
        [Display(Name = "修改人")]
        public string EditUser { get; set; }
        /// <summary>
        /// OrgCode and OrgName are each required and limited to 128 characters.
        /// </summary>
        [Required]
        [StringLength(128)]
        [Display(Name = "组织代码")]
        public string OrgCode { get; set; }
        [Required]
        [StringLength(128)]
        [Display(Name = "组织名称")]
        public string OrgName { get; set; }
        
        #endregion Model
    }
}
