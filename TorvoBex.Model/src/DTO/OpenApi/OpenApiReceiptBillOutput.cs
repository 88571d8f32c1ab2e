/*
 * Defines the shape of a receipt bill returned through the open API, a header that mirrors
 * ReceiptBill, plus its lines in Details. It carries two separate customer references, an intent
 * customer (IntentCustomerId, CustomerNo, CustomerName) and a sale customer (SaleCustomertId,
 * SaleCustomerCode, SaleCustomerName). Both ids are nullable, so either may be absent. Apart from
 * one Display name, no validation attributes are present. AuditDate may be null. BusinessDate is
 * non-nullable and reads DateTime.MinValue if never set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.OpenApi
{
    /// <summary>
    /// 收款信息输出
    /// </summary>
    public class OpenApiReceiptBillOutput
    {
        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.ReceiptBillId"/>
        public long ReceiptBillId { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.BillNo"/>
        public string BillNo { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.BillType"/>
        public int BillType { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.IntentCustomerId"/>
        [Display(Name = "客户ID")]
        public long? IntentCustomerId { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.CustomerNo"/>
        public string CustomerNo { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.CustomerName"/>
        public string CustomerName { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.SaleCustomertId"/>
        public long? SaleCustomertId { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.SaleCustomerCode"/>
        public string SaleCustomerCode { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.SaleCustomerName"/>
        public string SaleCustomerName { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.TotalAmount"/>
        public decimal TotalAmount { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.RealAmount"/>
        public decimal RealAmount { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.DiscountAmount"/>
        public decimal DiscountAmount { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.PaymentMode"/>
        public string PaymentMode { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.Remark"/>
        public string Remark { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.OrgCode"/>
        public string OrgCode { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.OrgName"/>
        public string OrgName { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.AuditDate"/>
        public DateTime? AuditDate { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.ReceiptBill.BusinessDate"/>
        public DateTime BusinessDate { get; set; }

        /// <summary>
        /// Holds the detail lines, each of which carries its own ReceiptBillId. The list is not
        /// initialised and stays null until assigned. This class never checks that a detail's
        /// ReceiptBillId matches this bill, or that detail amounts add up to TotalAmount.
        /// </summary>
        public List<OpenApiReceiptBillDetailOutput> Details { get; set; }
    }
}
