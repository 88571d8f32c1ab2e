using System.Collections.Generic;

namespace TorvoBex.DTO.OA
{
    /// <summary>
    /// Groups one user's attendance locations under UserName.
    /// </summary>
    public class AttendanceMapDto
    {

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Coordinates and time are strings, so consumers parse them. The sequence is null unless
        /// assigned.
        /// </summary>
        public IEnumerable<AttendanceMapPostionDto> Positions { get; set; }
    }

    /// <summary>
    /// 考勤位置定位
    /// </summary>
    public class AttendanceMapPostionDto
    {
        /// <summary>
        /// 经度
        /// </summary>
        public string Longitude { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public string Latitude { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateDate { get; set; }
        /// <summary>
        /// 当前位置
        /// </summary>
        public string Position { get; set; }

    }
}
