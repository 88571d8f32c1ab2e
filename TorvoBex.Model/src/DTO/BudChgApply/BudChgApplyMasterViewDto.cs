using System;
using System.Collections.Generic;

namespace TorvoBex.DTO.BudChgApply
{
    /// <summary>
    /// 预算增减变更申请单主视图Dto
    /// </summary>
    public class BudChgApplyMasterViewDto
    {
        /// <summary>
        /// 变更申请单Id
        /// </summary>
        public long BudChgApplyId { get; set; }
        /// <summary>
        /// 申请单号
        /// </summary>
        public string ApplyNo { get; set; }
        /// <summary>
        /// 申请日期
        /// </summary>
        public DateTime ApplyDate { get; set; }
        /// <summary>
        /// 申请人姓名
        /// </summary>
        public string ApplyUserName { get; set; }
        /// <summary>
        /// 变更申请单数目
        /// </summary>
        public int ChgCount { get; set; }
        /// <summary>
        /// 业务状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public string ActionUser { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? ActionDate { get; set; }
        /// <summary>
        /// 是否能撤销，Status=3时，为true
        /// </summary>
        public bool IsCanUndo { get; set; }
        /// <summary>
        /// 交房Id
        /// </summary>
        public long IntentCustomerId { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerNo { get; set; }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string CustomerAddress { get; set; }

        /// <summary>
        /// 变更申请单明细
        /// </summary>
        public IEnumerable<BudChgApplyDetailViewDto> Details { get; set; }


        /// <summary>
        /// 附件Id
        /// </summary>
        public string AttachmentRefererId{get;set;}

        /// <summary>
        /// Nested attachment view with its file list, alongside the plain AttachmentRefererId
        /// above. Nothing here ties the two together. Likewise, IsCanUndo is a plain setter that is
        /// not derived from Status, so whoever fills this view decides its value.
        /// </summary>
        public FileAttachmentViewDto Attach { get; set; }
    }
}
