/*
 * Carries optional query criteria: a bill number, a begin and end date, a customer or supplier id,
 * a bill status and a target user id. Every non-string criterion is nullable, so null can stand
 * for "not given", distinct from zero.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.FI.QuantityGoldBill
{
    public class GetQuantityGoldBillInputDto
    {
        /// <summary>
        /// As a string, this can be null or "", and the two are distinct values.
        /// </summary>
        public string BillNo { set; get; }

        /// <summary>
        /// 交易开始时间
        /// </summary>
        public DateTime? BeginDate
        {
            get;
            set;
        }

        /// <summary>
        /// 交易结束时间
        /// </summary>
        public DateTime? EndDate
        {
            get;
            set;
        }

        /// <summary>
        /// 收款客户/供应商
        /// </summary>
        public long? IntentCustomerId
        {
            get;
            set;
        }

        /// <summary>
        /// 单据状态
        /// </summary>
        public int? BillStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable like the other filters, so an absent user is null rather than 0.
        /// </summary>
        public long? TargetUserId
        {
            get;
            set;
        }
    }
}
