/*
 * User entity with a code, name, department and the skin settings stored for that user.
 */
using System;

namespace TorvoBex.Model
{
    /// <summary>
    /// 用户
    /// </summary>
    [Serializable]
    public class User : EntityBase
    {
        public int UserId { get; set; }

        public string UserCode { get; set; }

        public string UserName { get; set; }

        public string DeptCode { get; set; }

        public string DeptName { get; set; }

        /// <summary>
        /// 皮肤
        /// </summary>
        public string Skin { get; set; }

        /// <summary>
        /// 皮肤背景
        /// </summary>
        public string SkinBack { get; set; }
    }
}
