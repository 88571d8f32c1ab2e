using System;
using System.ComponentModel.DataAnnotations;


namespace TorvoBex.DTO.FI
{
    using TorvoBex.DTO;

    /// <summary>
    /// 设计收费单 主表
    ///</summary>
    public class DesignReceiptBillDto : DtoBase
    {
        /// <summary>
        /// 单据Id
        /// </summary>
        [Display(Name = "单据Id")]
        public long ReceiptBillId { get; set; }

        /// <summary>
        /// 单据明细Id
        /// </summary>
        [Display(Name = "单据明细Id")]
        public long ReceiptBillDetailId { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        [Display(Name = "单据编号")]
        [Required]
        [StringLength(64)]
        public string BillNo { get; set; }

        /// <summary>
        /// 收款类别
        /// </summary>
        [Display(Name = "收款类别")]
        [Required]
        [StringLength(128)]
        public string FeeCategory { get; set; }

        /// <summary>
        /// 业务日期
        /// </summary>
        [Display(Name = "业务日期")]
        public DateTime BusinessDate { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        [Display(Name = "客户ID")]
        public long? IntentCustomerId { get; set; }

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
        [StringLength(1024)]
        public string DecorationFullAddress { get; set; }

        /// <summary>
        /// 设计费
        /// </summary>
        [Display(Name = "设计费")]
        public decimal DesignCharge { get; set; }

        /// <summary>
        /// 定金
        /// </summary>
        [Display(Name = "定金")]
        public decimal EarnestAmount { get; set; }

        /// <summary>
        /// 本次收款金额
        /// </summary>
        [Display(Name = "本次收款金额")]
        public decimal RealAmount { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        [Display(Name = "支付方式")]
        [Required]
        [StringLength(128)]
        public string PaymentMode { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        [StringLength(512)]
        public string Remark { get; set; }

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
        [Required]
        [StringLength(64)]
        public string CreateUserName { get; set; }
    }
}
