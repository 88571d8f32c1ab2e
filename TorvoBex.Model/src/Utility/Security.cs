/*
 * Two crypto helpers: RSA encryption with a public key supplied as XML, and an MD5 fingerprint of
 * a file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TorvoBex.Utility
{
    public static class Security
    {
        /// <summary>
        /// 用XML格式的RSA公钥加密, 返回Base64
        /// </summary>
        public static string RSAEncryptWithPublicKey(string content, string publicKeyXml)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                // Keeps the imported key out of the machine's key container.
                rsa.PersistKeyInCsp = false;
                rsa.FromXmlString(publicKeyXml);
                // false selects PKCS#1 v1.5 padding, which limits the UTF-8 input to the key size
                // minus 11 bytes, for example 117 bytes for a 1024-bit key.
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(content), false));
            }
        }

        /// <summary>
        /// 文件MD5(32位小写十六进制), 文件不存在时为空
        /// </summary>
        public static string GetFileMD5(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return "";
            }
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(fileName))
            {
                // Lowercase here, unlike the uppercase hex that MachineHelper returns.
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLower();
            }
        }
    }
}
