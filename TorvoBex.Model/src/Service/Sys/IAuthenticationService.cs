/*
 * Defines the login contract: the organizations offered at login, whether a lock key is required,
 * the login call itself, and server image hashes.
 */
using System.Collections.Generic;
using TorvoBex.Model.Sys;

namespace TorvoBex.Service.Sys
{
    /// <summary>
    /// 登录认证
    /// </summary>
    public interface IAuthenticationService
    {
        List<Organization> GetLoginOrganizationList();

        /// <summary>
        /// 登录是否必须验证加密锁
        /// </summary>
        bool IsNeedLockKey();

        /// <summary>
        /// The example client passes its MD5 machine key, isCompulsory false and an empty lock key.
        /// It then compares ServerVersion with its own version.
        /// </summary>
        LoginResponse Login(string userCode, string pwd, string orgCode, string clientType, string machineKey, bool isCompulsory, string lockKey, string clientVersionNo);

        /// <summary>
        /// 服务端图片文件的MD5, 无此文件时为空
        /// </summary>
        string GetImageHash(string fileName);
    }
}
