// Stand-in for EmojiLable, which draws a WeChat nick name. Nick names carry their emoji as markup
// (<span class="emoji emoji1f604"></span>); the label turns each such span into the character it
// names, drops any other tag, decodes entities, and draws the text with Graphics.DrawString.
using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace EmojiLable
{
    public interface IEmojiNameLable : IDisposable
    {
        string Text { get; set; }

        void draw(Graphics g, Font font, Brush brush, PointF point);
    }

    public class EmojiLableApp
    {
        public static IEmojiNameLable emojLable()
        {
            return new EmojiNameLable();
        }
    }

    internal class EmojiNameLable : IEmojiNameLable
    {
        private static readonly Regex EMOJI = new Regex(@"<span\b[^>]*\bclass\s*=\s*[""'][^""']*\bemoji([0-9a-fA-F]+)\b[^""']*[""'][^>]*>\s*</span>", RegexOptions.IgnoreCase);
        private static readonly Regex TAG = new Regex(@"<[^>]*>");

        public string Text { get; set; }

        public void draw(Graphics g, Font font, Brush brush, PointF point)
        {
            if (string.IsNullOrEmpty(Text))
                return;
            string shown = EMOJI.Replace(Text, m => character(m.Groups[1].Value));
            shown = WebUtility.HtmlDecode(TAG.Replace(shown, ""));
            g.DrawString(shown, font, brush, point);
        }

        // The code points of an emoji class name such as "1f604", or "1f1e81f1f3" for a pair: those
        // from the U+1Fxxx planes have five hex digits, the others four.
        private static string character(string hex)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < hex.Length; )
            {
                int len = hex.Length - i >= 5 && hex.Substring(i, 2).ToLowerInvariant() == "1f" ? 5 : Math.Min(4, hex.Length - i);
                int cp = Convert.ToInt32(hex.Substring(i, len), 16);
                if (cp > 0x10FFFF || (cp >= 0xD800 && cp <= 0xDFFF))
                    return "";
                s.Append(char.ConvertFromUtf32(cp));
                i += len;
            }
            return s.ToString();
        }

        public void Dispose()
        {
        }
    }
}
