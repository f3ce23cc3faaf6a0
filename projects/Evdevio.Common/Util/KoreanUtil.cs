using System.Text;

namespace Evdevio.Util
{
    public class KoreanUtil
    {
        private static readonly char[] INITIAL_CONSONANTS =
            "ㄱㄲㄴㄷㄸㄹㅁㅂㅃㅅㅆㅇㅈㅉㅊㅋㅌㅍㅎ".ToCharArray();

        /// <summary>
        /// The initial consonant of each Hangul syllable; other characters as they are.
        /// For example "홍길동" gives "ㅎㄱㄷ".
        /// </summary>
        public static string GetInitialChars(string text)
        {
            StringBuilder sb = new StringBuilder();
            if (text == null) return string.Empty;
            foreach (char ch in text) sb.Append(ch >= '\uAC00' && ch <= '\uD7A3' ? INITIAL_CONSONANTS[(ch - 0xAC00) / (21 * 28)] : ch);
            return sb.ToString();
        }
    }
}
