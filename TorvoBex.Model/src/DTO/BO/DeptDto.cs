namespace TorvoBex.DTO.BO
{
    /// <summary>
    /// 部门数据传输对象
    /// </summary>
    public class DeptDto
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 活动数据传输对象
    /// </summary>
    public class ActiveInfoDto
    {
        /// <summary>
        /// 活动Id
        /// </summary>
        public long ActivityId { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string ActiveName { get; set; }
        /// <summary>
        /// 签单目标
        /// </summary>
        public decimal ActiveTarget { get; set; }
        /// <summary>
        /// 完成金额
        /// </summary>
        public decimal ActiveComplete { get; set; }
        /// <summary>
        /// 到店活动费
        /// </summary>
        public decimal ActiveCost { get; set; }
    }


}
