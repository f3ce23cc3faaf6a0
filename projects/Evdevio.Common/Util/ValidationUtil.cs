/*
 * Input checks for strings of digits only and for login passwords.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace Evdevio.Util
{
    public class ValidationUtil
    {
        public static bool IsAllDigits(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(ch => ch >= '0' && ch <= '9');
        }

        /// <summary>
        /// 6 to 20 half-width letters and digits, alone or combined with signs.
        /// </summary>
        public static bool IsValidLoginPassword(string password)
        {
            // The first pattern allows 6 to 20 printable ASCII characters with no spaces, and the
            // second needs at least one letter or digit, so "!@#$%^" fails.
            return password != null
                && Regex.IsMatch(password, "^[\\x21-\\x7E]{6,20}$")
                && Regex.IsMatch(password, "[A-Za-z0-9]");
        }
    }
}
