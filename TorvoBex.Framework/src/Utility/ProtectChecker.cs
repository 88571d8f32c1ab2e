/*
 * Compares the strong-name public key token of the executing assembly with that of the calling
 * assembly, as seen from inside the check. It does this the first time IsSucess is read and caches
 * the answer, and the service proxy in ServiceAccess reads it before every call.
 */
using System;

namespace TorvoBex.Framework.Utility
{
    /// <summary>
    /// 校验类
    /// </summary>
    public static class ProtectChecker
    {
        private static bool? _isSucess;
        /// <summary>
        /// 校验结果
        /// </summary>
        public static bool? IsSucess{
            get {
                if (!_isSucess.HasValue) {
                    // Computed on the first read only. The field is null until then, and every
                    // later read reuses the stored true or false.
                    _isSucess= CheckIllegalityCall();
                }
                return _isSucess;
            }
        }

        /// <summary>
        /// 检查非法调用
        /// </summary>
        /// <returns></returns>
        private static bool CheckIllegalityCall()
        {
            string header = ConvertToken(System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken());
            string caller = ConvertToken(System.Reflection.Assembly.GetCallingAssembly().GetName().GetPublicKeyToken());
            return header.Equals(caller);
        }

        /// <summary>
        /// 转换公钥令牌
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private static string ConvertToken(byte[] token)
        {
            // BitConverter gives text such as "0A-1B-2C", and removing the dashes yields "0A1B2C",
            // so the two tokens compare as plain hex strings.
            return BitConverter.ToString(token).Replace("-", "");
        }
    }
}
