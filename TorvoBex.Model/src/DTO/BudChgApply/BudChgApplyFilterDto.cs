using System;

namespace TorvoBex.DTO.BudChgApply
{
    /// <summary>
    /// 预算增减变更申请单Dto
    /// </summary>
    public class BudChgApplyFilterDto
    {
        /// <summary>
        /// Status starts at -1, outside the listed states 1 to 6, so an unset status filter never
        /// matches a real state. The id and user filters start at 0.
        /// </summary>
        public BudChgApplyFilterDto()
        {
            this.IntentCustomerId = 0;
            this.Status = -1;
            this.UserId = 0;
        }
        /// <summary>
        /// 交房Id
        /// </summary>
        public long IntentCustomerId { get; set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public long UserId { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? BeginDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// 状态(1-创建 2-待审核 3-已审核 4-已退回 5-撤销) 6-删除
        /// </summary>
        public int Status { get; set; }
    }
}
