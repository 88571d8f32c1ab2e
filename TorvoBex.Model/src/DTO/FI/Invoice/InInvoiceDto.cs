/*
 * Describes a received invoice header: supplier id, name and code; invoice number, date, title and
 * amount; receipt date and receiver; invoice class; status; an attached-file reference; creation
 * and edit audit fields; organization; and the invoice's lines. SupplyId is nullable, while
 * SupplyName and SupplyCode are both required, so a header can name a supplier without an id.
 * Nothing here ties InvoiceAmount to the sum of the line amounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.FI.Invoice
{
    /// <summary>
    /// Inherits DtoBase, so any base members also travel with each invoice header.
    /// </summary>
    public class InInvoiceDto : DtoBase
    {
        /// <summary>
        /// ID
        /// </summary>		
        [Display(Name = "ID")]
        public long InvoiceId { get; set; }

        /// <summary>
        /// 客户ID Type为0时：客户 1：销售客户
        /// </summary>		
        [Display(Name = "客户ID Type为0时：客户 1：销售客户")]
        public long? SupplyId { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>		
        [Display(Name = "供应商")]
        [StringLength(200), Required]
        public string SupplyName { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>		
        [Display(Name = "供应商")]
        [StringLength(200), Required]
        public string SupplyCode { get; set; }

        /// <summary>
        /// 发票金额
        /// </summary>		
        [Display(Name = "发票金额")]
        public decimal InvoiceAmount { get; set; }

        /// <summary>
        /// 发票号
        /// </summary>		
        [Display(Name = "发票号")]
        [StringLength(256), Required]
        public string InvoiceNo { get; set; }

        /// <summary>
        /// 开票日期
        /// </summary>		
        [Display(Name = "开票日期")]
        public DateTime InvoiceDate { get; set; }

        /// <summary>
        /// 发票抬头
        /// </summary>		
        [Display(Name = "发票抬头")]
        [StringLength(1024), Required]
        public string InvoiceTitle { get; set; }

        /// <summary>
        /// 备注
        /// </summary>		
        [Display(Name = "备注")]
        [StringLength(1024)]
        public string Remark { get; set; }

        /// <summary>
        /// 收票日期
        /// </summary>		
        [Display(Name = "收票日期")]
        public DateTime? ReceiveDate { get; set; }

        /// <summary>
        /// 收票人
        /// </summary>		
        [Display(Name = "收票人")]
        [StringLength(256)]
        public string ReceivePerson { get; set; }

        /// <summary>
        /// 发票类型
        /// </summary>		
        [Display(Name = "发票类型")]
        [StringLength(256)]
        public string InvoiceClass { get; set; }

        /// <summary>
        /// 状态 0、保存 1、提交 2、审核
        /// </summary>		
        [Display(Name = "状态 0、保存 1、提交 2、审核")]
        public int Status { get; set; }

        /// <summary>
        /// Limited to 128 characters but not [Required], so null or an empty string passes
        /// validation.
        /// </summary>
        [StringLength(128)]
        public string FileRefId { get; set; }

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
        /// AllowEmptyStrings = true lets "" pass while null still fails. Plain [Required], as on
        /// CreateUserName, rejects both null and "".
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string OrgCode { get; set; }

        /// <summary>
        /// Same rule as OrgCode: an empty name is accepted, a null name is not.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string OrgName { get; set; }
        /// <summary>
        /// Virtual and without an initializer, so it is null on a new instance until a list is
        /// assigned.
        /// </summary>
        public virtual List<InInvoiceDetailDto> Details { get; set; }

    }
}
