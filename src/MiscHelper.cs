using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GALVOTRO
{
    public static class MiscHelper
    {
        /// <summary>
        /// The text as a Label with mnemonics shows it: each '&amp;' is dropped but for the second
        /// of a pair, so "&amp;Yes" gives "Yes" and "A &amp;&amp; B" gives "A &amp; B". Null gives
        /// an empty string.
        /// </summary>
        public static string GetDisplayText(string text)
        {
            return text == null ? string.Empty : Regex.Replace(text, "&(&?)", "$1");
        }

        /// <summary>
        /// Places the text horizontally and vertically as the alignment says. NoPrefix, since the
        /// text has already been through GetDisplayText.
        /// </summary>
        public static TextFormatFlags GetTextFormat(ContentAlignment alignment)
        {
            var flags = TextFormatFlags.NoPrefix;
            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                flags |= TextFormatFlags.HorizontalCenter;
            }
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                flags |= TextFormatFlags.Right;
            }

            if ((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                flags |= TextFormatFlags.VerticalCenter;
            }
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                flags |= TextFormatFlags.Bottom;
            }
            return flags;
        }
    }
}
