/*
 * Builds a string by repeating another a given number of times.
 */
using System.Text;

namespace Client.Pub.Tools
{
    public class ClientTools
    {
        /// <summary>
        /// 字符串s重复count次
        /// </summary>
        public static string GetString(int count, string s)
        {
            // A count of zero or less skips the loop and gives an empty string.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                sb.Append(s);
            }
            return sb.ToString();
        }
    }
}
