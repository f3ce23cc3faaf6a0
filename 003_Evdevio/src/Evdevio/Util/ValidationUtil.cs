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
        /// 8 to 20 characters with at least one letter, one digit and one special character.
        /// </summary>
        public static bool IsValidLoginPassword(string password)
        {
            return password != null
                && Regex.IsMatch(password, "^[\\x21-\\x7E]{8,20}$")
                && Regex.IsMatch(password, "[A-Za-z]")
                && Regex.IsMatch(password, "[0-9]")
                && Regex.IsMatch(password, "[^A-Za-z0-9]");
        }
    }
}
