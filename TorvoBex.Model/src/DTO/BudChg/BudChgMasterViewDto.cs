/*
 * Display shape of a budget change header, together with its trail of create, edit, submit,
 * delete, audit, reject and confirm users and dates, and its lines. BudChgAmount has no setter and
 * is computed on every read from Details, so it always matches the current list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoBex.DTO.BudChg
{
    /// <summary>
    /// 预算增减变更视图Dto
    /// </summary>
    public class BudChgMasterViewDto
    {
        public long BudChgId { get; set; }
        public string BillNo { get; set; }
        public int Status { get; set; }
        public int ChangeType { get; set; }
        public long IntentCustomerId { get; set; }
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAddress { get; set; }
        public long? BudChgApplyId { get; set; }
        public string BudChgApplyNo { get; set; }
        public string Remark { get; set; }
        public DateTime CreateDate { get; set; }
        public int CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime? EditDate { get; set; }
        public int? EditUserId { get; set; }
        public string EditUserName { get; set; }
        public int? SubmitUserId { get; set; }
        public string SubmitUserName { get; set; }
        public DateTime? SubmitDate { get; set; }
        public bool IsDelete { get; set; }
        public int? DeleteUserId { get; set; }
        public string DeleteUserName { get; set; }
        public DateTime? DeleteDate { get; set; }
        public string OrgCode { get; set; }
        public string OrgName { get; set; }
        /// <summary>
        /// 变更金额合计
        /// </summary>
        public decimal BudChgAmount
        {
            get
            {
                // Details is not initialized in this class, so it stays null until assigned; both
                // null and empty give 0.
                if (this.Details == null || !this.Details.Any())
                {
                    return 0;
                }
                // Sums ChgYSMoney over every line. For example, lines of 500, -120 and 20 give
                // 400, so negative changes reduce the total.
                return this.Details.Sum(a => a.ChgYSMoney);
            }
        }
        /// <summary>
        /// Assigning or changing this list is the only way to change BudChgAmount.
        /// </summary>
        public List<BudChgDetailViewDto> Details { get; set; }
        public int? AuditUserId { get; set; }
        public string AuditUserName { get; set; }
        public DateTime? AuditDate { get; set; }
        public int? RejectUserId { get; set; }
        public string RejectUserName { get; set; }
        public string RejectReason { get; set; }
        public DateTime? RejectDate { get; set; }
        /// <summary>
        /// 是否需要确认
        /// </summary>
        public bool IsNeedConfirm { get; set; }
        /// <summary>
        /// 确认状态
        /// </summary>
        public int ConfirmStatius { get; set; }
        /// <summary>
        /// 确认日期
        /// </summary>
        public DateTime? ConfirmDate { get; set; }
        /// <summary>
        /// 确认说明
        /// </summary>
        public string ConfirmDisript { get; set; }
    }
}
