using System;
using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;

namespace TorvoBex.DTO.Form.ConstructionPlan
{
    /// <summary>
    /// 查询是否是节假日DTO
    /// </summary>
    public class GetNotHolidayInput
    {
        /// <summary>
        /// 计划班次开始时间
        /// </summary>
        public DateTime? PlanBeginDate { get; set; }

        /// <summary>
        /// 计划班次结束时间
        /// </summary>
        public DateTime? PlanEndDate { get; set; }
    }
}
