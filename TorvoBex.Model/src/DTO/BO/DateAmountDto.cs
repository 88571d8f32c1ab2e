namespace TorvoBex.DTO.BO
{
    /// <summary>
    /// 按日期统计的签单金额
    /// </summary>
    public class DateAmountDto
    {
        /// <summary>
        /// 日期
        /// </summary>
        public string Date { get; set; }
        /// <summary>
        /// 设计金额
        /// </summary>
        public decimal DesignAmount { get; set; }
        /// <summary>
        /// 工程金额
        /// </summary>
        public decimal ConstructAmount { get; set; }
    }

    /// <summary>
    /// 饼图统计对象
    /// </summary>
    public class PieDataDto
    {
        /// <summary>
        /// Category
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Count { get; set; }
    }


}
