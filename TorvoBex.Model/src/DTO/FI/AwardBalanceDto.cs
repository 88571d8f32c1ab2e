using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.FI
{
    /// <summary>
    /// Header of an award settlement bill. Status holds 0 for saved, 1 for submitted and 2 for
    /// audited, but no attribute limits it to those values. Data annotations take effect only when
    /// a validator runs them.
    /// </summary>
    public class AwardBalanceDto
    {
        /// <summary>
        /// Has no attributes, so zero or any other value passes validation.
        /// </summary>
        public long BalanceId { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>		
        [Display(Name = "客户ID")]
        public long IntentCustomerId { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>		
        [Display(Name = "客户编号")]
        [StringLength(40)]
        public string CustomerNo { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>		
        [Display(Name = "客户名称")]
        [StringLength(200)]
        public string CustomerName { get; set; }

        /// <summary>
        /// 装修地址
        /// </summary>		
        [Display(Name = "装修地址")]
        [StringLength(200)]
        public string DecorationAddress { get; set; }

        /// <summary>
        /// 模板ID
        /// </summary>		
        [Display(Name = "模板ID")]
        public long TemplateId { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>		
        [Display(Name = "模板名称")]
        public string TemplateName { get; set; }

        /// <summary>
        /// 结算日期
        /// </summary>		
        [Display(Name = "结算日期")]
        public DateTime BalanceDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>		
        [Display(Name = "备注")]
        public string Remark { get; set; }

        /// <summary>
        /// 单据状态 0 已保存 1已提交 2已审核
        /// </summary>		
        [Display(Name = "单据状态 0 已保存 1已提交 2已审核")]
        public int Status { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>		
        [Display(Name = "创建日期")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>		
        [Display(Name = "创建人ID")]
        public int CreateUserId { get; set; }

        /// <summary>
        /// 创建人名称
        /// </summary>		
        [Display(Name = "创建人名称")]
        [Required, StringLength(64)]
        public string CreateUserName { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>		
        [Display(Name = "修改日期")]
        public DateTime? EditDate { get; set; }

        /// <summary>
        /// 修改人ID
        /// </summary>		
        [Display(Name = "修改人ID")]
        public int? EditUserId { get; set; }

        /// <summary>
        /// 修改人名称
        /// </summary>		
        [Display(Name = "修改人名称")]
        [StringLength(64)]
        public string EditUserName { get; set; }

        /// <summary>
        /// 组织代码
        /// </summary>		
        [Display(Name = "组织代码")]
        [Required, StringLength(128)]
        public string OrgCode { get; set; }

        /// <summary>
        /// 组织名称
        /// </summary>		
        [Display(Name = "组织名称")]
        [Required, StringLength(128)]
        public string OrgName { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until assigned. Check it before iterating.
        /// </summary>
        public List<AwardBalanceDetailDto> AwardBalanceDetails { get; set; }

        /// <summary>
        /// 尾款
        /// </summary>		
        [Display(Name = "尾款")]
        public decimal BalanceAmount { get; set; }
    }
}
