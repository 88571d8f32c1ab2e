/*
 * Holds one customer's receivable and payable amounts for a finance report and derives totals,
 * collection ratio and profit from them. Only DueAmount and the five received or paid amounts have
 * setters. ReceivedAmount, CollectedPercentage, PaymentAmount and Profit have no setters and are
 * recomputed on every read, so they always agree with the stored amounts. Profit builds on both
 * ReceivedAmount and PaymentAmount. Display names label each field, and StringLength caps the text
 * fields during validation.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.BO
{
    public class PGFinanceInfoDto
    {
        [Display(Name = "客户ID")]
        public long IntentCustomerId { get; set; }

        [Display(Name = "客户编号")]
        [StringLength(40)]
        public string CustomerNo { get; set; }

        [StringLength(200)]
        [Display(Name = "客户名称")]
        public string CustomerName { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string CustomerAddress { get; set; }

        /// <summary>
        /// 门店机构编码
        /// </summary>
        [Display(Name = "门店机构编码")]
        [StringLength(128)]
        public string StoreOrgCode { get; set; }

        [StringLength(128)]
        [Display(Name = "门店机构名称")]
        public string StoreOrgName { get; set; }

        [StringLength(128)]
        [Display(Name = "营销部门")]
        public string MarketingDeptName { get; set; }

        [Display(Name = "客户经理")]
        [StringLength(100)]
        public string CustomerManager { get; set; }

        [Display(Name = "设计师")]
        [StringLength(100)]
        public string Designer { get; set; }

        [StringLength(100)]
        [Display(Name = "业务员")]
        public string Salesman { get; set; }

        [Display(Name = "工长")]
        [StringLength(100)]
        public string WorkerPrincipal { get; set; }

        [Display(Name = "应收总金额")]
        public decimal DueAmount { get; set; }

        /// <summary>
        /// Adds the received design fee to the received engineering payment, e.g. 3,000 + 47,000 =
        /// 50,000.
        /// </summary>
        [Display(Name = "已收总金额")]
        public decimal ReceivedAmount { get { return ReceivedDesignCharge + ReceivedPGAmount; } }

        /// <summary>
        /// Returns a fraction, not a percentage: 50,000 received of 200,000 due gives 0.25. A
        /// DueAmount of zero returns 0 instead of dividing by zero. A negative DueAmount still
        /// divides.
        /// </summary>
        [Display(Name = "收款比例")]
        public decimal CollectedPercentage { get { if (DueAmount == 0) { return 0; } else { return ReceivedAmount / DueAmount; } } }

        [Display(Name = "已收设计费")]
        public decimal ReceivedDesignCharge { get; set; }

        [Display(Name = "已收工程款")]
        public decimal ReceivedPGAmount { get; set; }

        [Display(Name = "已付工程款")]
        public decimal PaymentPGAmount { get; set; }

        [Display(Name = "工人工资支付")]
        public decimal PaymentWorkAmount { get; set; }

        [Display(Name = "已付材料款")]
        public decimal PaymentMaterialAmount { get; set; }

        /// <summary>
        /// Adds the three paid amounts: engineering payments, material payments and worker wages.
        /// </summary>
        [Display(Name = "合计已付金额")]
        public decimal PaymentAmount { get { return PaymentPGAmount + PaymentMaterialAmount + PaymentWorkAmount; } }

        /// <summary>
        /// Subtracts the total paid from the total received, so it goes negative when payments
        /// exceed receipts, e.g. 50,000 − 60,000 = −10,000.
        /// </summary>
        [Display(Name = "利润")]
        public decimal Profit { get { return ReceivedAmount - PaymentAmount; } }
    }
}
