using System.Text;

namespace Evdevio.Util
{
    public class KoreanUtil
    {
        private static readonly char[] INITIAL_CONSONANTS =
            "ㄱㄲㄴㄷㄸㄹㅁㅂㅃㅅㅆㅇㅈㅉㅊㅋㅌㅍㅎ".ToCharArray();

        /// <summary>
        /// Splits a Hangul syllable into its jamo; any other character is kept as it is.
        /// </summary>
        public static HANGUL_INFO Split(char ch)
        {
            HANGUL_INFO info = new HANGUL_INFO();
            info.originalChar = ch;
            if (ch >= '\uAC00' && ch <= '\uD7A3')
            {
                int code = ch - 0xAC00;
                info.isHangul = "Y";
                info.chars = new char[] { INITIAL_CONSONANTS[code / (21 * 28)], (char)(0x314F + (code % (21 * 28)) / 28), (char)(code % 28) };
            }
            else
            {
                info.isHangul = "N";
                info.chars = new char[] { ch };
            }
            return info;
        }

        /// <summary>
        /// The initial consonant of each Hangul syllable; other characters as they are.
        /// For example "홍길동" gives "ㅎㄱㄷ".
        /// </summary>
        public static string GetInitialChars(string text)
        {
            StringBuilder sb = new StringBuilder();
            if (text == null) return string.Empty;
            foreach (char ch in text) sb.Append(Split(ch).chars[0]);
            return sb.ToString();
        }
    }
}
