/*
 * Describes one line of a payment bill: its fee category, summary, amount and remark, the keys of
 * the records it was drawn from, and the creator, editor and organisation stamps. Optional links
 * are nullable longs that stay null when absent, such as the purchase bill detail, order bill
 * detail, branch bill and the source detail of a reversed line. TemplateDetailId and
 * PayrollApplyId are plain longs that read 0 when never set. Summary is Required with a
 * 2048-character maximum, while BillNo here has no Required or length attribute.
 * PurchasePaymentBillDetailDto and OrderPaymentBillDetailDto derive from this class without adding
 * members, so they hold exactly the same fields and differ only in type.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.FI
{
    using TorvoBex.DTO;
    using TorvoBex.Model;
    /// <summary>
    /// 付款单实体
    ///</summary>
    public class PaymentBillDetailDto : DtoBase
    {
        /// <summary>
        /// 明细Id
        ///</summary>
        [Display(Name = "明细Id")]
        public long DetailId
        { get; set; }

        /// <summary>
        /// 单据Id
        ///</summary>
        [Display(Name = "单据Id")]
        public long PaymentBillId
        { get; set; }

        /// <summary>
        /// 单据编号
        ///</summary>
        [Display(Name = "单据编号")]
        public string BillNo
        { get; set; }

        /// <summary>
        /// 费用类别
        ///</summary>
        [Display(Name = "费用类别")]
        [Required]
        [StringLength(128)]
        public string FeeCategory
        { get; set; }

        /// <summary>
        /// 摘要
        ///</summary>
        [Display(Name = "摘要")]
        [Required]
        [StringLength(2048)]
        public string Summary
        { get; set; }

        /// <summary>
        /// 金额
        ///</summary>
        [Display(Name = "金额")]
        public decimal Amount
        { get; set; }

        /// <summary>
        ///工程付款模版明细Id
        ///</summary>
        [Display(Name = "工程付款模版明细Id")]
        public long TemplateDetailId
        { get; set; }

        /// <summary>
        /// 采购单明细Id
        ///</summary>
        [Display(Name = "采购单明细Id")]
        public long? PurchaseBillDetailId
        { get; set; }

        /// <summary>
        /// 订单明细ID
        ///</summary>
        [Display(Name = "订单明细ID")]
        public long? OrderBillDetailId
        { get; set; }

        /// <summary>
        /// 备注
        ///</summary>
        [Display(Name = "备注")]
        [StringLength(256)]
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
        public string CreateUserName { get; set; }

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
        /// 原始单据明细ID,用于在冲销单中记录原单据明细ID
        /// </summary>
        [Display(Name = "原始单据明细ID,用于在冲销单中记录原单据明细ID")]
        public long? SourceDetailId { get; set; }

        /// <summary>
        /// 工资申请单Id
        /// </summary>
        [Display(Name = "工资申请单Id")]
        public long PayrollApplyId { get; set; }

        /// <summary>
        /// 分公司单据Id
        /// </summary>
        [Display(Name = "分公司单据Id")]
        public long? BrandBillMasterId { get; set; }

        /// <summary>
        /// These four customer fields carry no Display, Required or StringLength attributes, so
        /// attribute-based validation places no rule on them. IntentCustomerId is null when the
        /// line is tied to no customer.
        /// </summary>
        public long? IntentCustomerId { get; set; }
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// CustomerAddress has no length limit, unlike DecorationFullAddress on the design receipt
        /// bill, which is capped at 1024 characters.
        /// </summary>
        public string CustomerAddress { get; set; }

        /// <summary>
        /// 客户门店
        /// </summary>
        [Display(Name = "客户门店")]
        public string CustomerStoreName { get; set; }

        /// <summary>
        /// 工程采购单表头ID
        /// </summary>
        [Display(Name = "采购单主项ID")]
        public long? PurchaseBillMasterId { get; set; }
    }

    /// <summary>
    /// 采购支付单明细对象
    /// </summary>
    public class PurchasePaymentBillDetailDto : PaymentBillDetailDto
    { }

    /// <summary>
    /// 订单支付单明细对象
    /// </summary>
    public class OrderPaymentBillDetailDto : PaymentBillDetailDto
    { }
}
