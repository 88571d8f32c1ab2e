using System;
using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;
namespace TorvoBex.DTO.Bud
{
    public class BudgetInfoDto
    {
        /// <summary>
        /// 预算ID
        /// </summary>
        [Display(Name = "预算ID")]
        public long BudgetId { get; set; }

        /// <summary>
        /// 模板ID
        /// </summary>
        [Display(Name = "模板ID")]
        public long? TemplateId { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        [StringLength(128)]
        [Display(Name = "模板名称")]
        public string TemplateName { get; set; }

        /// <summary>
        /// 模板版本号
        /// </summary>
        [Display(Name = "模板版本号")]
        public int TemplateVersionNo { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        [Display(Name = "客户ID")]
        public long? IntentCustomerId { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        [StringLength(40)]
        [Display(Name = "客户编号")]
        public string CustomerNo { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        [StringLength(200)]
        [Display(Name = "客户名称")]
        public string CustomerName { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [StringLength(40)]
        [Display(Name = "手机号")]
        public string MobileTel { get; set; }

        /// <summary>
        /// 装修地址
        /// </summary>
        [StringLength(512)]
        [Display(Name = "装修地址")]
        public string Address { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [StringLength(1024)]
        [Display(Name = "备注")]
        public string Remark { get; set; }

        /// <summary>
        /// 预算状态0 为预算保存,1为预算提交,2为预算审核,3为结算提交,4为结算审核
        /// </summary>
        [Display(Name = "预算状态0 为预算保存\u30001为预算提交\u30002为预算审核\u30003为结算提交\u30004为结算审核")]
        public int BudgetStatus { get; set; }

        /// <summary>
        /// 是否锁定
        /// </summary>
        [Display(Name = "是否锁定")]
        public Boolean IsLock { get; set; }

        /// <summary>
        /// 锁定时间
        /// </summary>
        [Display(Name = "锁定时间")]
        public DateTime? LockTime { get; set; }

        /// <summary>
        /// 锁定人ID
        /// </summary>
        [Display(Name = "锁定人ID")]
        public int? LockUserId { get; set; }

        /// <summary>
        /// 锁定人名称
        /// </summary>
        [StringLength(64)]
        [Display(Name = "锁定人名称")]
        public string LockUserName { get; set; }

        /// <summary>
        /// 锁定TokenId
        /// </summary>
        [StringLength(128)]
        [Display(Name = "锁定TokenId")]
        public string LockTokenId { get; set; }

        /// <summary>
        /// 预算审核时间
        /// </summary>
        [Display(Name = "预算审核时间")]
        public DateTime? YSCheckTime { get; set; }

        /// <summary>
        /// 预算审核ID
        /// </summary>
        [Display(Name = "预算审核ID")]
        public int? YSCheckUserId { get; set; }

        /// <summary>
        /// 预算审核人名称
        /// </summary>
        [StringLength(64)]
        [Display(Name = "预算审核人名称")]
        public string YSCheckUserName { get; set; }

        /// <summary>
        /// 结算审核时间
        /// </summary>
        [Display(Name = "结算审核时间")]
        public DateTime? JSCheckTime { get; set; }

        /// <summary>
        /// 结算审核人ID
        /// </summary>
        [Display(Name = "结算审核人ID")]
        public int? JSCheckUserId { get; set; }

        /// <summary>
        /// 结算审核人名称
        /// </summary>
        [StringLength(64)]
        [Display(Name = "结算审核人名称")]
        public string JSCheckUserName { get; set; }

        /// <summary>
        /// 预算创建时间
        /// </summary>
        [Display(Name = "预算创建时间")]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// 预算创建人ID
        /// </summary>
        [Display(Name = "预算创建人ID")]
        public int? CreateUserId { get; set; }

        /// <summary>
        /// 预算创建人名称
        /// </summary>
        [StringLength(64)]
        [Display(Name = "预算创建人名称")]
        public string CreateUserName { get; set; }

        /// <summary>
        /// 组后一次修改时间
        /// </summary>
        [Display(Name = "组后一次修改时间")]
        public DateTime? EditDate { get; set; }

        /// <summary>
        /// 组后一次修改人id
        /// </summary>
        [Display(Name = "组后一次修改人id")]
        public int? EditUserId { get; set; }

        /// <summary>
        /// 组后一次修改名称
        /// </summary>
        [StringLength(64)]
        [Display(Name = "组后一次修改名称")]
        public string EditUserName { get; set; }

        /// <summary>
        /// 预算操作记录
        /// </summary>
        [Display(Name = "预算操作记录")]
        public string BudgetRecord { get; set; }

        /// <summary>
        /// 组织代码
        /// </summary>
        [StringLength(128)]
        [Display(Name = "组织代码")]
        public string OrgCode { get; set; }

        /// <summary>
        /// 组织名称
        /// </summary>
        [StringLength(128)]
        [Display(Name = "组织名称")]
        public string OrgName { get; set; }

        /// <summary>
        /// 预算总金额
        /// </summary>
        [Display(Name = "预算总金额")]
        public decimal BudgetAmount { get; set; }

        /// <summary>
        /// 结算总金额
        /// </summary>
        [Display(Name = "结算总金额")]
        public decimal BalanceAmount { get; set; }

        /// <summary>
        /// 直接费
        /// </summary>
        [Display(Name = "直接费")]
        public decimal DirectAmount { get; set; }

        /// <summary>
        /// 主材金额
        /// </summary>
        [Display(Name = "主材金额")]
        public decimal MaterialAmount { get; set; }

        /// <summary>
        /// 套餐编号
        /// </summary>
        [StringLength(100)]
        [Display(Name = "套餐编号")]
        public string PackageCode { get; set; }

        /// <summary>
        /// 套餐名称
        /// </summary>
        [StringLength(200)]
        [Display(Name = "套餐名称")]
        public string PackageName { get; set; }

        /// <summary>
        /// RowVersion
        /// </summary>
        [StringLength(128)]
        public string RowVersion { get; set; }

        /// <summary>
        /// 合同类别编号
        /// </summary>
        [Required()]
        [StringLength(64)]
        [Display(Name = "合同类别编号")]
        public string ContractCategoryNo { get; set; }

        /// <summary>
        /// 创建人部门
        /// </summary>
        [Display(Name = "创建人部门")]
        [StringLength(128)]
        public string CreateDeptCode { get; set; }

       
        /// <summary>
        /// 附件引用id
        /// </summary>
        [Display(Name = "附件引用id")]
        [StringLength(100)]
        public string AttachmentRefererId { get; set; }
        /// <summary>
        /// 是否需要客户确认
        /// </summary>
        [Display(Name = "是否需要客户确认")]
        public bool IsNeedConfirm { get; set; }
        /// <summary>
        /// 客户确认状态 0未确认 1已确认
        /// </summary>
        [Display(Name = "客户确认状态 0")]
        public int ConfirmStatius { get; set; }

        /// <summary>
        /// 客户确认时间
        /// </summary>
        [Display(Name = "客户确认时间")]
        public DateTime? ConfirmDate { get; set; }
        /// <summary>
        /// 客户确认说明
        /// </summary>
        [Display(Name = "客户确认说明")]
        [StringLength(2048)]
        public string ConfirmDisript { get; set; }
    }
}
