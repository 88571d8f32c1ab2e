namespace TorvoBex.DTO.BudChgApply
{
    /// <summary>
    /// 预算增减变更申请单明细Dto
    /// </summary>
    public class BudChgApplyDetailDto
    {
        /// <summary>
        /// 预算增减变更申请单详细信息Id
        /// </summary>
        public long BudChgDetailId { get; set; }
        /// <summary>
        /// 预算增减变更申请单Id
        /// </summary>
        public long? BudChgApplyId { get; set; }
        /// <summary>
        /// 变更类型(1-减项 2-增项)
        /// </summary>
        public int ChangeType { get; set; }
        /// <summary>
        /// 变更内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 变化数量
        /// </summary>
        public decimal Num { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 变更原因
        /// </summary>
        public string Reason { get; set; }
    }
}
