/*
 * Reversibly encrypts passwords with AES-128 under a key built from a login id and a service id,
 * and also offers a one-shot AES encryption of text for HTTP. EncryptPassword and DecryptPassword
 * both call generateSalt to turn the two ids into the same 16-character string and pass it to
 * AES128Encrypt or AES128Decrypt, converting between UTF-8 text, cipher bytes and Base64. That
 * string alone fixes the AES key and IV, so decryption works only when the login id and service id
 * used at encryption are supplied again.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Evdevio.Encrypt
{
    public class PasswordEncryptor
    {

        /// <summary>
        /// Encryption and decryption must use the same iteration count, or they derive different
        /// keys.
        /// </summary>
        const int Rfc2898KeygenIterations = 100;
        const int AesKeySizeInBits = 128;

        /// <summary>
        /// salt 생성시 각 key의 최종 크기
        /// </summary>
        private const int MIN_SALT_SIZE = 16;
        /// <summary>
        /// salt생성중 key문자열의 길이가 모자라는 경우 padding하기 위한 문자열 정의
        /// </summary>
        private static char[] PADDING_CHARS = new char[] { '!','@','#','$','%','^','&','*','(', ')' };

        /// <summary>
        /// salt정보를 생성한다.
        /// key정보에는 로그인 정보(login id, service id)가 포함된다.
        /// 16Byte size(128bits)를 넘지 않은 경우 잔여 space를 버린다.
        /// </summary>
        /// <param name="key1">로그인 정보</param>
        /// <param name="key2">서비스 ID, App ID등</param>
        /// <returns></returns>
        private static String generateSalt(String key1, String key2)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(key1).Append("+").Append(key2);
            // Cycles PADDING_CHARS until there are 16 chars: key1 "abc" and key2 "x" give "abc+x"
            // plus 11 pad chars, "abc+x!@#$%^&*()!". A null key appends nothing, like an empty
            // one.
            for (int i = 0; sb.Length < MIN_SALT_SIZE; i++)
            {
                sb.Append(PADDING_CHARS[i % PADDING_CHARS.Length]);
            }

            // Longer input is cut to 16 chars: "longloginname1" and "svc" give "longloginname1+s",
            // so ids that differ only after that point produce the same key.
            return sb.ToString().Substring(0, MIN_SALT_SIZE);
        }

        /// <summary>
        /// key 정보를 이용해서 password를 암호화 한다.
        /// </summary>
        /// <param name="loginId">로그인 정보</param>
        /// <param name="serviceId">서비스 ID, App ID등</param>
        /// <param name="plainPassword"></param>
        /// <returns></returns>
        public static string EncryptPassword(String loginId, String serviceId, String plainPassword)
        {
            byte[] encPwd = PasswordEncryptor.AES128Encrypt(generateSalt(loginId, serviceId), Encoding.UTF8.GetBytes(plainPassword));

            return Convert.ToBase64String(encPwd);
        }


        /// <summary>
        /// key정보를 이용해서 암호화된 password를 평문으로 복원한다.
        /// </summary>
        /// <param name="loginId">로그인 정보</param>
        /// <param name="serviceId">서비스 ID, App ID등</param>
        /// <param name="encryptPassword"></param>
        /// <returns></returns>
        public static string DecryptPassword(String loginId, String serviceId, String encryptPassword)
        {
            // FromBase64String throws FormatException for text that is not valid Base64.
            byte[] plainTxt = PasswordEncryptor.AES128Decrypt(generateSalt(loginId, serviceId), Convert.FromBase64String(encryptPassword));

            return Encoding.UTF8.GetString(plainTxt);
        }


        /// <summary>
        /// AES128 암호화
        /// </summary>
        /// <param name="password">via encoding.getbytes</param>
        /// <returns></returns>
        public static byte[] AES128Encrypt(String key, byte[] password)
        {
            // The key string is both the PBKDF2 password and, as UTF-8 bytes, the salt, so Key and
            // IV depend only on it. Rfc2898DeriveBytes rejects salts shorter than 8 bytes, so key
            // must encode to at least 8 bytes; generateSalt always gives 16 chars.
            byte[] saltBytes = System.Text.Encoding.UTF8.GetBytes(key);
            byte[] passwordBytes = password;
            byte[] encrypted = null;

            using (var aes = new AesManaged())
            {
                aes.Padding = PaddingMode.PKCS7;
                aes.KeySize = PasswordEncryptor.AesKeySizeInBits;
                int SALT_SIZE = aes.KeySize / 8;

                var rfc = new Rfc2898DeriveBytes(key, saltBytes, Rfc2898KeygenIterations);
                // Key and IV are consecutive 16-byte outputs of one generator, Key first;
                // AES128Decrypt repeats this order to get the same pair.
                aes.Key = rfc.GetBytes(SALT_SIZE);
                aes.IV = rfc.GetBytes(SALT_SIZE);

                using (var memoryStream = new MemoryStream())
                {   
                    // The CryptoStream is disposed before ToArray, which flushes its final
                    // PKCS7-padded block; output is the input length rounded up to the next
                    // multiple of 16, so 5 bytes become 16 and 16 bytes become 32.
                    using (var cryptoStream = new CryptoStream(memoryStream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(passwordBytes, 0, passwordBytes.Length);
                    }
                    encrypted = memoryStream.ToArray();
                }
            }

            return encrypted;
        }

        /// <summary>
        /// AES128 복호화
        /// </summary>
        /// <param name="encPassword">via encoding.getbytes</param>
        /// <returns></returns>
        public static byte[] AES128Decrypt(String key, byte[] encPassword)
        {
            byte[] saltBytes = System.Text.Encoding.UTF8.GetBytes(key);
            byte[] passwordBytes = encPassword;
            byte[] decrypted = null;

            using (var aes = new AesManaged())
            {
                aes.Padding = PaddingMode.PKCS7;
                aes.KeySize = PasswordEncryptor.AesKeySizeInBits;
                int SALT_SIZE = aes.KeySize / 8;

                var rfc = new Rfc2898DeriveBytes(key, saltBytes, Rfc2898KeygenIterations);
                aes.Key = rfc.GetBytes(SALT_SIZE);
                aes.IV = rfc.GetBytes(SALT_SIZE);

                using (var memoryStream = new MemoryStream())
                {
                    try
                    {
                        // Disposing this stream finishes the last block and strips the padding; a
                        // wrong key or damaged input can throw CryptographicException at that
                        // point.
                        using (var cryptoStream = new CryptoStream(memoryStream,
                                                  aes.CreateDecryptor(),
                                                  CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(passwordBytes, 0, passwordBytes.Length);
                        }
                    }
                    catch (CryptographicException ex)
                    {
                        // After the exception the message goes to the console, and whatever bytes
                        // already reached memoryStream are returned instead of throwing.
                        Console.WriteLine(ex.Message);
                    }
                    decrypted = memoryStream.ToArray();
                }
            }

            return decrypted;
        }

        /// <summary>
        /// http 통신용으로 간단하게 암호화
        /// </summary>
        /// <param name="plainText"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static String SimpleAES128Encrypt(String plainText, String key)
        {
            var cryptKey = string.Empty;

            // convert to byte-array
            // make 128 bit
            byte[] bin = new byte[MIN_SALT_SIZE];
            // Only the first 16 UTF-8 bytes of key become the AES-128 key; a key shorter than 16
            // bytes makes the copy loop throw IndexOutOfRangeException.
            byte[] keyAsBytes = Encoding.UTF8.GetBytes(key);

            for (int i = 0; i < MIN_SALT_SIZE; i++)
            {
                bin[i] = keyAsBytes[i];
            }

            // to encrypt easily
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                rijndael.Key = bin;
                // The IV is a new 16-byte zero array, so equal plainText and key always give equal
                // output, and a receiver decrypts with the same key bytes and a zero IV.
                rijndael.IV = new byte[MIN_SALT_SIZE];

                var encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);

                using (var ms = new MemoryStream())
                using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    using (var sw = new StreamWriter(cs))
                        sw.Write(plainText);

                    // Disposing the StreamWriter has already disposed cs and flushed its final
                    // block; ToArray still works on the closed MemoryStream.
                    cryptKey = Convert.ToBase64String(ms.ToArray());
                }
            }

            return cryptKey;
        }
    }
}
