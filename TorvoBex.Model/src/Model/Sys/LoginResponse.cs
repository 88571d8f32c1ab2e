/*
 * Data returned after login: the session token, the user's identity and system-user flag, and the
 * current organization with its group and store codes and names. It also carries the client
 * version the server requires and an application code.
 */
namespace TorvoBex.Model.Sys
{
    /// <summary>
    /// 登录结果
    /// </summary>
    public class LoginResponse
    {
        public string TokenId { get; set; }

        public int UserId { get; set; }

        public string UserCode { get; set; }

        public string UserName { get; set; }

        public bool IsSysUser { get; set; }

        public string OrgCode { get; set; }

        public string OrgName { get; set; }

        /// <summary>
        /// 是否集团
        /// </summary>
        public bool IsGroup { get; set; }

        public bool IsHasGroup { get; set; }

        public string GroupOrgCode { get; set; }

        /// <summary>
        /// 服务端要求的客户端版本
        /// </summary>
        public string ServerVersion { get; set; }

        public string AppCode { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string StoreOrgCode { get; set; }

        public bool IsHasStore { get; set; }

        public string StoreOrgName { get; set; }
    }
}
