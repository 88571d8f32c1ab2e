/*
 * Holds the session as static properties that any code can set and read, with no locking or
 * validation. Each property stays null, 0 or false until it is assigned, and Program.Main assigns
 * ClientVersion at startup.
 */
using System;

namespace TorvoBex.Framework
{
    /// <summary>
    /// 客户端上下文: 登录后的用户、机构与版本信息
    /// </summary>
    public static class AppContext
    {
        public static string TokenId { get; set; }
        public static int UserId { get; set; }
        public static string UserCode { get; set; }
        public static string UserName { get; set; }
        public static bool IsSysUser { get; set; }
        public static string OrgCode { get; set; }
        public static string OrgName { get; set; }
        public static bool IsGroup { get; set; }
        public static bool IsHasGroup { get; set; }
        public static string GroupOrgCode { get; set; }
        public static string ServerVersion { get; set; }
        public static string AppCode { get; set; }
        public static string StoreOrgCode { get; set; }
        public static bool IsHasStore { get; set; }
        public static string StoreOrgName { get; set; }
        public static bool IsStore { get; set; }
        public static string DeptCode { get; set; }
        public static string DeptName { get; set; }
        public static string SkinBack { get; set; }

        /// <summary>
        /// 客户端版本号
        /// </summary>
        public static string ClientVersion { get; set; }

        /// <summary>
        /// 服务器时间(取本机时间)
        /// </summary>
        public static DateTime ServerTime
        {
            // Reads the local clock on every access and contacts no server, so the value follows
            // this machine's clock.
            get { return DateTime.Now; }
        }
    }
}
