/*
 * Builds a login token: it decrypts the stored password with the login id and service id, joins id
 * and password with a bar in one of two orders, and encrypts that with SimpleAES128Encrypt under
 * one of two fixed salts plus today's date. A random variant from 1 to 4 picks both the order and
 * the salt, and its number goes out as aType.
 */
using Evdevio.Config;
using Evdevio.Encrypt;
using Evdevio.Global;
using System;
using System.Linq;
using System.Text;

namespace Evdevio.Auth
{
    public class LoginAuthTokenManager
    {
        public static AuthToken GenerateAuthToken()
        {
            AuthToken authToken = new AuthToken(1, string.Empty);
            Random rnd = new Random();
            // Next(1, 5) excludes its upper bound, so rndVal is 1 to 4 and the default branch is
            // never reached.
            int rndVal = rnd.Next(1, 5);

            // The id and service id pair must be the one the password was encrypted with, or
            // decryption will not give it back.
            string loginPassword = PasswordEncryptor.DecryptPassword(
                                        HNConfigManager.Instance.GetSubscriptionInfo().LoginId,
                                        HNConfigManager.Instance.GetSubscriptionInfo().ServiceId,
                                        HNConfigManager.Instance.GetSubscriptionInfo().LoginPassword);

            StringBuilder sb = new StringBuilder();
            string salt = string.Empty;

            // Odd types put the login id first and even types the password first; types 1 and 2
            // use the first salt, 3 and 4 the second.
            switch (rndVal)
            {
                case 1:
                    authToken.aType = 1;
                    sb.Append(HNConfigManager.Instance.GetSubscriptionInfo().LoginId).Append("|").Append(loginPassword); ;
                    salt = "<TOKEN_SALT_A>";
                    break;
                case 2:
                    authToken.aType = 2;
                    sb.Append(loginPassword).Append("|").Append(HNConfigManager.Instance.GetSubscriptionInfo().LoginId);
                    salt = "<TOKEN_SALT_A>";
                    break;
                case 3:
                    authToken.aType = 3;
                    sb.Append(HNConfigManager.Instance.GetSubscriptionInfo().LoginId).Append("|").Append(loginPassword); ;
                    salt = "<TOKEN_SALT_B>";
                    break;
                case 4:
                    authToken.aType = 4;
                    sb.Append(loginPassword).Append("|").Append(HNConfigManager.Instance.GetSubscriptionInfo().LoginId);
                    salt = "<TOKEN_SALT_B>";
                    break;
                default :
                    authToken.aType = 1;
                    sb.Append(HNConfigManager.Instance.GetSubscriptionInfo().LoginId).Append("|").Append(loginPassword); ;
                    salt = "<TOKEN_SALT_A>";
                    break;
            }

            // Appending the local date as yyMMdd means the same id, password and variant give a
            // different token each day.
            salt += DateTime.Now.ToString("yyMMdd");

            authToken.aToken = PasswordEncryptor.SimpleAES128Encrypt(sb.ToString(), salt);

            return authToken;
        }
    }
}
