using System;
using System.Collections.Generic;

namespace TorvoBex.DTO.BudChgApply
{
    /// <summary>
    /// 预算增减变更申请单Dto
    /// </summary>
    public class BudChgApplyDto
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
        /// 附件引用Id
        /// </summary>
        public string AttachmentRefererId { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string CustomerAddress { get; set; }
        /// <summary>
        /// 状态(1-创建 2-待审核 3-已审核 4-已退回 5-撤销) 6-删除
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 创建人Id
        /// </summary>
        public int CreateUserId { get; set; }
        /// <summary>
        /// 创建人名
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime? EditDate { get; set; }
        /// <summary>
        /// 修改人Id
        /// </summary>
        public int? EditUserId { get; set; }
        /// <summary>
        /// 修改人姓名
        /// </summary>
        public string EditUserName { get; set; }
        /// <summary>
        /// 机构编码
        /// </summary>
        public string OrgCode { get; set; }
        /// <summary>
        /// 机构名称
        /// </summary>
        public string OrgName { get; set; }
        /// <summary>
        /// 行为操作人Id
        /// </summary>
        public int? ActionUserId { get; set; }
        /// <summary>
        /// 行为操作人姓名
        /// </summary>
        public string ActionUserName { get; set; }
        /// <summary>
        /// 行为操作时间
        /// </summary>
        public DateTime? ActionDate { get; set; }
        /// <summary>
        /// 预算变更明细集合
        /// </summary>
        public List<BudChgApplyDetailDto> Details { get; set; }
        /// <summary>
        /// 附件关联数目
        /// </summary>
        public int FileAttachmentCount { get; set; }
    }
}
