/*
 * Looks up users and checks permission codes. The example client calls GetCurrUser right after
 * login to fill department and skin settings.
 */
using TorvoBex.Model;

namespace TorvoBex.Service.Sys
{
    public interface IUserService
    {
        /// <summary>
        /// 当前登录用户(按TokenId)
        /// </summary>
        User GetCurrUser();

        User GetEntityByKey(int userId);

        /// <summary>
        /// 用户是否拥有权限码
        /// </summary>
        bool HasPermission(int userId, string permissionCode);
    }
}
