/*
 * Encrypts and decrypts byte arrays, strings and streams with DES. A fresh DES instance is built
 * from EncryptKey for each call. Strings pass through UTF-8 and Base64, so Encrypt(string) and
 * Decrypt(string) are each other's inverse for the same EncryptKey.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TorvoBex.Utility
{
    /// <summary>
    /// DES加解密, 密钥与向量取EncryptKey的前8个字节
    /// </summary>
    public class DESEncrypt
    {
        public string EncryptKey { get; set; } = "TorvoBex";

        public string Encrypt(string text)
        {
            // Null text is treated as empty. Even empty text yields one padded block, so the
            // result is never an empty string.
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(text ?? "")));
        }

        public string Decrypt(string text)
        {
            // Null or empty input returns empty without touching DES or Base64 decoding.
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            using (var des = CreateDes())
            {
                var data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        public byte[] Encrypt(byte[] data)
        {
            using (var des = CreateDes())
            {
                return des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
            }
        }

        public Stream Decrypt(Stream stream)
        {
            // The caller reads decrypted bytes from the returned CryptoStream and disposes it.
            return new CryptoStream(stream, CreateDes().CreateDecryptor(), CryptoStreamMode.Read);
        }

        private DES CreateDes()
        {
            // The key is the first 8 UTF-8 bytes of EncryptKey, zero-padded when shorter. For
            // example, a 5-byte key fills bytes 0–4 and leaves bytes 5–7 as zero, and bytes beyond
            // the eighth are ignored.
            var key = new byte[8];
            var bytes = Encoding.UTF8.GetBytes(EncryptKey ?? "");
            Array.Copy(bytes, key, Math.Min(8, bytes.Length));
            var des = DES.Create();
            des.Key = key;
            // The IV is the same 8 bytes as the key, so both directions agree as long as
            // EncryptKey is unchanged.
            des.IV = key;
            return des;
        }
    }
}
