using System;
using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;

namespace TorvoBex.DTO.FI.QuantityGoldBill
{
    /// <summary>
    /// 质保金表
    ///</summary>
    public class QuantityGoldBillEditInputDto: DtoBase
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
        /// 质保金额
        ///</summary>
		[Display(Name = "质保金额")]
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
        /// 原因
        ///</summary>
		[Display(Name = "原因")]
        [Required]
        [StringLength(1024)]
        public string Remark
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
        /// 付款方式
        ///</summary>
		[Display(Name = "付款方式")]
        public string PayStyle
        { get; set; }
    }
}
