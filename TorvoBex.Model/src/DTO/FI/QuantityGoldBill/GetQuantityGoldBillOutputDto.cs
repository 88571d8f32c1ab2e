using System;
using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;


namespace TorvoBex.DTO.FI.QuantityGoldBill
{
    using TorvoBex.DTO;
    /// <summary>
    /// 质保金表
    ///</summary>
    public class GetQuantityGoldBillOutputDto : DtoBase
    {
           
        /// <summary>
        /// ID
        ///</summary>
		[Display(Name = "ID")]
        public long QuantityBillId
        { get; set; }

        /// <summary>
        /// 单据编码
        ///</summary>
		[Display(Name = "单据编码")]
        [Required]
        [StringLength(64)]
        public string BillNo
        { get; set; }

        /// <summary>
        /// 单据类型
        ///</summary>
		[Display(Name = " 单据类型")]
        [Required]
        [StringLength(128)]
        public string BillType
        { get; set; }

        /// <summary>
        /// 缴纳人ID
        ///</summary>
		[Display(Name = "缴纳人ID")]
        public int TagetUserId
        { get; set; }

        /// <summary>
        /// 缴纳人
        ///</summary>
		[Display(Name = "缴纳人")]
        [Required]
        [StringLength(64)]
        public string TagetUserName
        { get; set; }

        /// <summary>
        /// 缴纳人部门
        ///</summary>
		[Display(Name = "缴纳人部门")]
        [Required]
        [StringLength(64)]
        public string TagetDeptName
        { get; set; }

        /// <summary>
        /// 缴纳人部门编码
        ///</summary>
		[Display(Name = "缴纳人部门编码")]
        [Required]
        [StringLength(64)]
        public string TagetDeptCode
        { get; set; }

        /// <summary>
        /// 客户ID
        ///</summary>
		[Display(Name = "客户ID")]
        public long? IntentCustomerId
        { get; set; }

        /// <summary>
        /// 客户编号
        ///</summary>
		[Display(Name = "客户编号")]
        [StringLength(40)]
        public string CustomerNo
        { get; set; }
           
        /// <summary>
        /// 客户名称
        ///</summary>
		[Display(Name = "客户名称")]
        [StringLength(200)]
        public string CustomerName
        { get; set; }

        /// <summary>
        /// 客户地址
        ///</summary>
		[Display(Name = "客户地址")]
        public string DecorationAddress
        { get; set; }

        /// <summary>
        /// 罚款金额
        ///</summary>
		[Display(Name = "罚款金额")]
        public decimal QuantityAmount
        { get; set; }

        /// <summary>
        /// 业务日期
        ///</summary>
		[Display(Name = "业务日期")]
        public DateTime BusinessDate
        { get; set; }

        /// <summary>
        /// 单据状态 0 已保存 1已提交 2已审核
        ///</summary>
		[Display(Name = "单据状态 0 已保存 1已提交 2已审核")]
        public int Status
        { get; set; }

        /// <summary>
        /// 原单据
        ///</summary>
		[Display(Name = "原单据")]
        public long? SourceBillId
        { get; set; }

        /// <summary>
        /// 原单据
        ///</summary>
		[Display(Name = "原单据")]
        public string SourceBillNo
        { get; set; }

        /// <summary>
        /// 是否冲销
        ///</summary>
		[Display(Name = "是否冲销")]
        public bool IsReverse
        { get; set; }

        /// <summary>
        /// 原因
        ///</summary>
		[Display(Name = "原因")]
        [Required]
        [StringLength(1024)]
        public string Remark
        { get; set; }

        /// <summary>
        /// 创建日期
        ///</summary>
		[Display(Name = "创建日期")]
        public DateTime CreateDate
        { get; set; }

        /// <summary>
        /// 创建人ID
        ///</summary>
		[Display(Name = "创建人ID")]
        public int CreateUserId
        { get; set; }

        /// <summary>
        /// 创建人名称
        ///</summary>
		[Display(Name = "创建人名称")]
        [Required]
        [StringLength(64)]
        public string CreateUserName
        { get; set; }

        /// <summary>
        /// 修改日期
        ///</summary>
		[Display(Name = "修改日期")]
        public DateTime? EditDate
        { get; set; }

        /// <summary>
        /// 修改人ID
        ///</summary>
		[Display(Name = "修改人ID")]
        public int? EditUserId
        { get; set; }

        /// <summary>
        /// 修改人名称
        ///</summary>
		[Display(Name = "修改人名称")]
        [StringLength(64)]
        public string EditUserName
        { get; set; }

        /// <summary>
        /// 组织代码
        ///</summary>
		[Display(Name = "组织代码")]
        [Required]
        [StringLength(128)]
        public string OrgCode
        { get; set; }

        /// <summary>
        /// 组织名称
        ///</summary>
		[Display(Name = "组织名称")]
        [Required]
        [StringLength(128)]
        public string OrgName
        { get; set; }

        /// <summary>
        /// 审核日期
        ///</summary>
		[Display(Name = "审核日期")]
        public DateTime? AuditDate
        { get; set; }

        /// <summary>
        /// 审核人
        ///</summary>
		[Display(Name = "审核人")]
        public int? AuditUserId
        { get; set; }

        /// <summary>
        /// 审核人
        ///</summary>
		[Display(Name = "审核人")]
        [StringLength(64)]
        public string AuditUserName
        { get; set; }

        /// <summary>
        /// 提交日期
        ///</summary>
		[Display(Name = "提交日期")]
        public DateTime? SubmitDate
        { get; set; }

        /// <summary>
        /// 提交人
        ///</summary>
		[Display(Name = "提交人")]
        [StringLength(64)]
        public string SubmitUserName
        { get; set; }

        /// <summary>
        /// 提交人
        ///</summary>
		[Display(Name = "提交人")]
        public int? SubmitUserId
        { get; set; }

        /// <summary>
        /// 驳回日期
        ///</summary>
		[Display(Name = "驳回日期")]
        public DateTime? RejectDate
        { get; set; }

        /// <summary>
        /// 驳回人
        ///</summary>
		[Display(Name = "驳回人")]
        [StringLength(64)]
        public string RejectUserName
        { get; set; }

        /// <summary>
        /// 驳回人ID
        ///</summary>
		[Display(Name = "驳回人ID")]
        public int? RejectUserId
        { get; set; }

        /// <summary>
        /// 驳回原因
        ///</summary>
		[Display(Name = "驳回原因")]
        public string RejectReason
        { get; set; }
            
        /// <summary>
        /// 付款方式
        ///</summary>
		[Display(Name = "付款方式")]
        public string PayStyle
        { get; set; }
    }
}
