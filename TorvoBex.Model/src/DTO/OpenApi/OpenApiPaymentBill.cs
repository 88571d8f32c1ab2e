/*
 * Defines the shape of a payment bill returned through the open API: a header plus its detail
 * lines. The header holds the bill number and an int BillType. Its Display text lists 0 as project
 * payment, 1 as purchase payment, 2 as purchase-order payment and 3 as worker payment. It also
 * holds optional customer, payee and supplier references, total, actual and discount amounts, and
 * payment mode, remark, organisation, audit and business dates and bank account. Data-annotation
 * attributes state the limits only. They take effect when a validator runs, and a Required string
 * fails on null or empty text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace TorvoBex.DTO.OpenApi
{
    /// <summary>
    /// Represents one line of a payment bill. FeeCategory and Summary are Required, and FeeCategory
    /// is capped at 128 characters, Summary at 2048 and Remark at 256. DetailId, BillNo and Amount
    /// carry only Display names. The only thing relating a line to its header is the BillNo string,
    /// and this class never compares it with the owning bill's number.
    /// </summary>
    public class OpenApiPaymentBillDetailOutput
    {

        /// <summary>
        /// 付款明细 
        /// </summary>
        [Display(Name = "明细Id")]
        public long DetailId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBillDetail.BillNo"/>
        [Display(Name = "单据编号")]
        public string BillNo { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBillDetail.FeeCategory"/>
        [StringLength(128)]
        [Required]
        [Display(Name = "费用类别")]
        public string FeeCategory { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBillDetail.Summary"/>
        [Required]
        [StringLength(2048)]
        [Display(Name = "摘要")]
        public string Summary { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBillDetail.Amount"/>
        [Display(Name = "金额")]
        public decimal Amount { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBillDetail.Remark"/>
        [StringLength(256)]
        [Display(Name = "备注")]
        public string Remark { set; get; }

    }

    /// <summary>
    /// 付款单 
    /// </summary>
    public class OpenApiPaymentBillOutput
    {
        /// <summary>
        /// 付款单ID 
        /// </summary>
        [Display(Name = "单据Id")]
        public long PaymentBillId { set; get; }
      
        /// <summary>
        /// 单据编码
        /// </summary>
        [StringLength(64)]
        [Required]
        public string BillNo { set; get; }

        /// <summary>
        /// 单据类型 0 表示工程付款 1 表示采购付款 2采购订单付款 3、工人付款
        /// </summary>
        [Display(Name = "单据类型 0 表示工程付款 1 表示采购付款 2采购订单付款 3、工人付款")]
        public int BillType { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.IntentCustomerId"/>
        [Display(Name = "客户ID")]
        public long? IntentCustomerId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.CustomerNo"/>
        [StringLength(40)]
        [Display(Name = "客户编号")]
        public string CustomerNo { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.CustomerName"/>
        [Display(Name = "客户名称")]
        [StringLength(200)]
        public string CustomerName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.TagetUserId"/>
        [Display(Name = "付款对象Id")]
        public long? TagetUserId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.TagetUserName"/>
        [StringLength(64)]
        [Display(Name = "付款用户")]
        public string TagetUserName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.SupplyId"/>
        [Display(Name = "供应商ID")]
        public long? SupplyId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.SupplyCode"/>
        [StringLength(128)]
        [Display(Name = "供应商编码")]
        public string SupplyCode { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.SupplyName"/>
        [Display(Name = "供应商名称")]
        [StringLength(200)]
        public string SupplyName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.TotalAmount"/>
        [Display(Name = "合计付款金额")]
        public decimal TotalAmount { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.RealAmount"/>
        [Display(Name = "实付金额")]
        public decimal RealAmount { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.DiscountAmount"/>
        [Display(Name = "优惠金额")]
        public decimal DiscountAmount { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.PaymentMode"/>
        [StringLength(128)]
        [Display(Name = "支付方式")]
        [Required]
        public string PaymentMode { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.Remark"/>
        [Display(Name = "备注")]
        [StringLength(512)]
        public string Remark { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.OrgCode"/>
        [StringLength(128)]
        [Required]
        [Display(Name = "组织代码")]
        public string OrgCode { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.OrgName"/>
        [Display(Name = "组织名称")]
        [Required]
        [StringLength(128)]
        public string OrgName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.AuditDate"/>
        [Display(Name = "审核时间")]
        public DateTime? AuditDate { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.BusinessDate"/>
        [Display(Name = "业务日期")]
        public DateTime BusinessDate { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.PaymentBill.BankAccount"/>
        [StringLength(512)]
        [Display(Name = "银行帐号")]
        public string BankAccount { set; get; }


        /// <summary>
        /// Holds the bill's detail lines. It has no initializer, so it is null until assigned and
        /// readers must handle both null and empty. Nothing here requires TotalAmount to equal the
        /// sum of the detail Amount values. RealAmount and DiscountAmount are likewise not derived
        /// from TotalAmount here.
        /// </summary>
        public List<OpenApiPaymentBillDetailOutput> Details { get; set; }

    }

}
