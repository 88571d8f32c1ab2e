using System;

namespace TorvoBex.DTO.OA
{
    /// <summary>
    /// WeekNo is computed from CreateDate and has no setter. Sunday gives 0, Monday 1 and so on up
    /// to Saturday 6, so a record dated on a Wednesday reports 3.
    /// </summary>
    public class AttendanceDetailDto
    {

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public string DeptName { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// 职务
        /// </summary>
        public string Position { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 星期
        /// </summary>
        public int WeekNo { get { return (int)CreateDate.DayOfWeek; } }

        /// <summary>
        /// 时效
        /// </summary>
        public int TimeOK { get; set; }

        /// <summary>
        /// 地点
        /// </summary>
        public string PointName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 附件Id
        /// </summary>
        public string FileRefererId { get; set; }
    }
}
