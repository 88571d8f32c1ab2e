/*
 * Holds an optional planned start date and planned completion date for a construction plan, and
 * either one may be null.
 */
using System;
using TorvoBex.Model;

namespace TorvoBex.DTO.Form.ConstructionPlan
{
    public class GetNotHolidayOutput
    {
        /// <summary>
        /// 计划开始日期
        /// </summary>
        public DateTime? PlanBeginDate { get; set; }
        /// <summary>
        /// 计划完成日期
        /// </summary>
        public DateTime? PlanEndDate { get; set; }
    }
}
