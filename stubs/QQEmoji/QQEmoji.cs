// Stand-in for QQEmojiCollection, the WeChat smiley library. genHtmlFromTextString turns the 58 WeChat
// smiley codes in a message text ("/::)" or "[微笑]") into <img> tags of the smiley pictures beside the
// program (image/smiley/smiley_N.PNG, the files the program's emoji table loads too). The callers
// hand over text that is already HTML (encoded, with <br/> and masked numbers put in), so the codes
// are also found in their HTML-encoded form ("/::&lt;", "[&#24494;&#31505;]" under Mono), and the
// rest of the text is kept as it is.
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace QQEmojiCollection
{
    public class QQEmoji
    {
        // Code and name of each smiley, in the order of their pictures smiley_0 … smiley_57.
        private static readonly string[] SMILEYS =
        {
            "/::)", "微笑", "/::~", "撇嘴", "/::B", "色", "/::|", "发呆", "/:8-)", "得意", "/::<", "流泪",
            "/::$", "害羞", "/::X", "闭嘴", "/::Z", "睡", "/::'(", "大哭", "/::-|", "尴尬", "/::@", "发怒",
            "/::P", "调皮", "/::D", "呲牙", "/::O", "惊讶", "/::(", "难过", "/::+", "酷", "/:--b", "冷汗",
            "/::Q", "抓狂", "/::T", "吐", "/:,@P", "偷笑", "/:,@-D", "可爱", "/::d", "白眼", "/:,@o", "傲慢",
            "/::g", "饥饿", "/:|-)", "困", "/::!", "惊恐", "/::L", "流汗", "/::>", "憨笑", "/::,@", "大兵",
            "/:,@f", "奋斗", "/::-S", "咒骂", "/:?", "疑问", "/:,@x", "嘘...", "/:,@@", "晕", "/::8", "折磨",
            "/:,@!", "衰", "/:!!!", "骷髅", "/:xx", "敲打", "/:bye", "再见", "/:wipe", "察汗", "/:dig", "抠鼻",
            "/:handclap", "鼓掌", "/:&-(", "糟大了", "/:B-)", "坏笑", "/:<@", "左哼哼", "/:@>", "右哼哼",
            "/::-O", "哈欠", "/:>-|", "鄙视", "/:P-(", "委屈", "/::'|", "快哭了", "/:X-)", "阴险", "/::*", "亲亲",
            "/:@x", "吓", "/:8*", "可怜", "/:pd", "菜刀", "/:<W>", "西瓜", "/:beer", "啤酒",
        };

        // Every written form of a code with its smiley number, longest first, so that a code that
        // begins another ("/::-" in "/::-|") never cuts the longer one short.
        private static readonly List<KeyValuePair<string, int>> FORMS = forms();

        private static List<KeyValuePair<string, int>> forms()
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            for (int n = 0; n < SMILEYS.Length / 2; n++)
            {
                foreach (string form in new[] { SMILEYS[2 * n], "[" + SMILEYS[2 * n + 1].TrimEnd('.') + "]" })
                {
                    list.Add(new KeyValuePair<string, int>(form, n));
                    if (WebUtility.HtmlEncode(form) != form)
                        list.Add(new KeyValuePair<string, int>(WebUtility.HtmlEncode(form), n));
                }
            }
            list.Sort((a, b) => b.Key.Length - a.Key.Length);
            return list;
        }

        public static string genHtmlFromTextString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            StringBuilder html = new StringBuilder();
            for (int i = 0; i < text.Length; )
            {
                int found = -1;
                string form = null;
                if (text[i] == '/' || text[i] == '[')
                {
                    foreach (KeyValuePair<string, int> f in FORMS)
                    {
                        if (string.CompareOrdinal(text, i, f.Key, 0, f.Key.Length) == 0)
                        {
                            found = f.Value;
                            form = f.Key;
                            break;
                        }
                    }
                }
                if (found < 0)
                {
                    html.Append(text[i]);
                    i++;
                    continue;
                }
                html.Append("<img class=\"qqemoji qqemoji").Append(found).Append("\" src=\"image/smiley/smiley_").Append(found)
                    .Append(".PNG\" title=\"").Append(SMILEYS[2 * found + 1]).Append("\" alt=\"")
                    .Append(WebUtility.HtmlEncode(SMILEYS[2 * found])).Append("\" />");
                i += form.Length;
            }
            return html.ToString();
        }
    }
}
