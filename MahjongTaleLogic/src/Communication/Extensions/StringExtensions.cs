/*
 * Encodes text as UTF-8 Base64 with the padding escaped as %3D, and reverses that.
 */
using System;
using System.Text;

namespace MahjongTaleLogic.Communication.Extensions
{
    public static class StringExtensions
    {
        public static string ToEscapedBase64(this string text)
        {
            var textBytes = Encoding.UTF8.GetBytes(text);
            var textBase64 = Convert.ToBase64String(textBytes);
            // Only '=' is escaped; '+' and '/' pass through. For example, "a" gives "YQ==" and
            // then "YQ%3D%3D".
            return textBase64.Replace("=", "%3D");
        }

        public static string FromEscapedBase64(this string base64Text)
        {
            var base64TextSafe = base64Text.Replace("%3D", "=");
            var textBytes = Convert.FromBase64String(base64TextSafe);
            return Encoding.UTF8.GetString(textBytes);
        }
    }
}
