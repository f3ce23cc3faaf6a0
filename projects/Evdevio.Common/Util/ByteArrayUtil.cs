namespace Evdevio.Util
{
    public class ByteArrayUtil
    {
        /// <summary>
        /// Index of the first occurrence of pattern in source, or -1.
        /// </summary>
        public static int FirstLocate(byte[] source, byte[] pattern)
        {
            if (source == null || pattern == null || pattern.Length == 0) return -1;
            for (int i = 0; i <= source.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && source[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}
