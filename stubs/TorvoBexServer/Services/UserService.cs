// Stand-in for the TorvoBex application server: users and their permission codes.
using TorvoBex.Model;
using TorvoBex.Service.Sys;
using TorvoBex.Utility;

namespace TorvoBexServer.Services
{
    public class UserService : IUserService
    {
        public User GetCurrUser()
        {
            return ToUser(CallContext.CurrentUser());
        }

        public User GetEntityByKey(int userId)
        {
            CallContext.RequireSession();
            return ToUser(Store.Data.Users.Find(u => u.UserId == userId));
        }

        /// <summary>
        /// 系统用户拥有全部权限, 其他用户看数据文件里的权限码
        /// </summary>
        public bool HasPermission(int userId, string permissionCode)
        {
            CallContext.RequireSession();
            var user = Store.Data.Users.Find(u => u.UserId == userId);
            return user != null && (user.IsSysUser || user.Permissions.Contains(permissionCode));
        }

        private static User ToUser(UserRecord record)
        {
            if (record == null)
            {
                return null;
            }
            var user = new User();
            ConvertHelper.EntityConvert(record, user);
            return user;
        }
    }
}
