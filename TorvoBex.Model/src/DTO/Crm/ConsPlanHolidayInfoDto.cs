using System;

namespace TorvoBex.DTO.Crm
{
    /// <summary>
    /// 因节假导致施工计划变化的信息
    /// </summary>
    public class ConsPlanHolidayInfoDto
    {
        /// <summary>
        /// 节假改动后的新计划开始日期
        /// </summary>
        public DateTime NewPlanStartDate { get; set; }

        /// <summary>
        /// 节假改动的新计划结束日期
        /// </summary>
        public DateTime NewPlanEndDate { get; set; }

        /// <summary>
        /// 节假改动的新相对天数(optional)
        /// </summary>
        public int NewRelativelySkewValue { get; set; }
    }
}
