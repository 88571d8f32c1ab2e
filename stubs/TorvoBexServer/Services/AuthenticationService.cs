// Stand-in for the TorvoBex application server: login, organisations and the login logo's hash.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorvoBex.Model.Sys;
using TorvoBex.Service.Sys;
using TorvoBex.Utility;

namespace TorvoBexServer.Services
{
    public class AuthenticationService : IAuthenticationService
    {
        public List<Organization> GetLoginOrganizationList()
        {
            return Store.Data.Organizations.Select(o => new Organization { OrgCode = o.OrgCode, OrgName = o.OrgName }).ToList();
        }

        public bool IsNeedLockKey()
        {
            return Store.Data.IsNeedLockKey;
        }

        public LoginResponse Login(string userCode, string pwd, string orgCode, string clientType, string machineKey, bool isCompulsory, string lockKey, string clientVersionNo)
        {
            var user = Store.Data.Users.FirstOrDefault(u => string.Equals(u.UserCode, userCode, StringComparison.OrdinalIgnoreCase));
            if (user == null || (user.Password ?? "") != (pwd ?? ""))
            {
                throw new ServiceException("用户名或密码错误！");
            }
            if (!string.IsNullOrEmpty(lockKey))
            {
                // 加密锁由厂商授权服务校验, 此处无法校验: 一律拒绝
                throw new ServiceException("加密锁校验失败：无法验证此加密锁！");
            }
            if (Store.Data.IsNeedLockKey)
            {
                throw new ServiceException("此服务要求使用加密锁登录！");
            }
            if (string.IsNullOrEmpty(orgCode))
            {
                orgCode = user.OrgCodes.FirstOrDefault();
            }
            var org = Store.Data.Organizations.FirstOrDefault(o => o.OrgCode == orgCode);
            if (org == null || !user.OrgCodes.Contains(org.OrgCode))
            {
                throw new ServiceException("该用户不属于所选机构！");
            }
            var others = CallContext.Sessions.Values.Where(s => s.UserId == user.UserId).ToList();
            if (!isCompulsory && others.Any(s => s.MachineKey != machineKey))
            {
                throw new ServiceException("此用户已在其它终端上登录！");
            }
            foreach (var old in others)
            {
                CallContext.Sessions.Remove(old.TokenId);
            }
            var session = new Session
            {
                TokenId = Guid.NewGuid().ToString("N"),
                UserId = user.UserId,
                UserCode = user.UserCode,
                OrgCode = org.OrgCode,
                MachineKey = machineKey
            };
            CallContext.Sessions[session.TokenId] = session;
            CallContext.Current = session;
            return new LoginResponse
            {
                TokenId = session.TokenId,
                UserId = user.UserId,
                UserCode = user.UserCode,
                UserName = user.UserName,
                IsSysUser = user.IsSysUser,
                OrgCode = org.OrgCode,
                OrgName = org.OrgName,
                IsGroup = org.IsGroup,
                IsHasGroup = !string.IsNullOrEmpty(org.GroupOrgCode),
                GroupOrgCode = org.GroupOrgCode,
                ServerVersion = Store.Data.ServerVersion,
                AppCode = org.AppCode,
                StoreOrgCode = org.StoreOrgCode,
                IsHasStore = !string.IsNullOrEmpty(org.StoreOrgCode),
                StoreOrgName = org.StoreOrgName
            };
        }

        public string GetImageHash(string fileName)
        {
            string path = FileStore.PublicFile(fileName);
            return path == null ? "" : Security.GetFileMD5(path);
        }
    }
}
