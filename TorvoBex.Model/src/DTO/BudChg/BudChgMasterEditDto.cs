/*
 * Header of a budget change being edited, with its lines in Details. The constructor makes Details
 * an empty list instead of null, so lines can be added straight away.
 */
using System;
using System.Collections.Generic;

namespace TorvoBex.DTO.BudChg
{
    /// <summary>
    /// 预算增减变更编辑Dto
    /// </summary>
    public class BudChgMasterEditDto : DtoBase
    {
        public BudChgMasterEditDto()
        {
            // BudChgApplyId is nullable, but a new instance starts at 0 rather than null.
            this.BudChgApplyId = 0;
            this.Details = new List<BudChgDetailEditDto>();
        }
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
        public List<BudChgDetailEditDto> Details { get; set; }
        public string AttachmentRefererId { get; set; }
        public string ApplyAttachmentRefererId { get; set; }
    }
}
