/*
 * Represents one line of an issued invoice. It links an invoice id to a receipt bill id and bill
 * number, and carries a summary, an amount, and creation and edit audit fields. Its members match
 * InInvoiceDetailDto one for one.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.FI.Invoice
{
    /// <summary>
    /// Inherits DtoBase, sharing whatever that base declares with the other invoice DTOs.
    /// </summary>
    public class OutInvoiceDetailDto : DtoBase
    {

        /// <summary>
        /// Carries no attributes, so validation does not check it. A new instance holds 0.
        /// </summary>
        public long DetailId { get; set; }

        /// <summary>
        /// 发票ID
        /// </summary>		
        [Display(Name = "发票ID")]
        public long InvoiceId { get; set; }

        /// <summary>
        /// 收款单号
        /// </summary>		
        [Display(Name = "收款单号")]
        public long BillId { get; set; }

        /// <summary>
        /// 摘要
        /// </summary>		
        [Display(Name = "摘要")]
        [Required, StringLength(1024)]
        public string Summary { get; set; }

        /// <summary>
        /// 金额
        /// </summary>		
        [Display(Name = "金额")]
        public decimal Amount { get; set; }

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
        /// Carries no attributes, so any value, including null, passes validation. BillId and
        /// BillNo are stored separately, and nothing here keeps them in step.
        /// </summary>
        public string BillNo { get; set; }
    }
}
