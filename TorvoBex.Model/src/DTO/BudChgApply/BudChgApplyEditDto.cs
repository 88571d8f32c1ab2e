/*
 * Input for saving a budget change application: its ID, the customer ID, one attachment and its
 * detail lines. No defaults are set, so Attachment and Details stay null unless assigned.
 */
using System.Collections.Generic;

namespace TorvoBex.DTO.BudChgApply
{
    public class BudChgApplyEditDto
    {
        /// <summary>
        /// 变更申请单Id
        /// </summary>
        public long BudChgApplyId { get; set; }

        public FileAttachmentViewDto Attachment { get; set; }

        public List<BudChgApplyDetailEditDto> Details { get; set; }

        public long IntentCustomerId { get; set; }
    }
}
