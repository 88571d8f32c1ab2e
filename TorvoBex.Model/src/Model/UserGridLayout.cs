/*
 * Saved grid layout entity, one per user, organization and element name, with the layout text and
 * a version number.
 */
using System;

namespace TorvoBex.Model
{
    /// <summary>
    /// 用户表格布局(按用户、机构、控件名)
    /// </summary>
    [Serializable]
    public class UserGridLayout : EntityBase
    {
        public int UserId { get; set; }

        public string OrgCode { get; set; }

        public string ElementName { get; set; }

        /// <summary>
        /// 布局XML
        /// </summary>
        public string Layout { get; set; }

        public int VersionNo { get; set; }
    }
}
