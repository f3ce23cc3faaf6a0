/*
 * Turns a string into a fixed-length text key: its UTF-8 bytes are hashed with SHA-256 and the
 * 32-byte digest is returned as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Evdevio.Encrypt
{
    public class HashKeyGenerator
    {
        public static String KEYFORENCRYPT = "CHANGE_ME_ENCRYPTION_KEY_PLACEHOLDER";

        /// <summary>
        /// SHA256 Hash Key 생성
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String GenerateSHA256HashKey(String value)
        {
            Encoding encoding = Encoding.GetEncoding("UTF-8");
            Byte[] hashKeyAsBytes = null;

            try
            {
                // If creating or running the CryptoServiceProvider throws, the catch block
                // computes the same SHA-256 digest with SHA256Managed, so callers get identical
                // output either way.
                SHA256CryptoServiceProvider crypto = new SHA256CryptoServiceProvider();
                hashKeyAsBytes = crypto.ComputeHash(encoding.GetBytes(value));
            }
            catch
            {
                SHA256Managed crypto = new SHA256Managed();
                hashKeyAsBytes = crypto.ComputeHash(encoding.GetBytes(value));
            }

            // A 32-byte digest always encodes to a 44-character Base64 string ending in one "=".
            return Convert.ToBase64String(hashKeyAsBytes);
        }
    }
}
