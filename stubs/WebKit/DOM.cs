// Stand-in for WebKit.DOM of the WebKit .NET browser control: the loaded page as text, its title, the
// functions its scripts define, and its elements with an id, whose text can be read and set.
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace WebKit.DOM
{
    public class Node
    {
        private readonly WebKitBrowser owner;
        private readonly string id;
        private string textContent;

        internal Node(WebKitBrowser owner, string id, string textContent)
        {
            this.owner = owner;
            this.id = id;
            this.textContent = textContent;
        }

        public string TextContent
        {
            get { return textContent; }
            set
            {
                owner.record("document.getElementById(" + WebKitBrowser.quote(id) + ").textContent = " + WebKitBrowser.quote(value));
                textContent = value ?? "";
            }
        }
    }

    public class Element : Node
    {
        internal Element(WebKitBrowser owner, string id, string textContent) : base(owner, id, textContent)
        {
        }
    }

    public class Document
    {
        private static readonly Regex SCRIPT = new Regex(@"<script\b[^>]*>(.*?)</script\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex HIDDEN = new Regex(@"<!--.*?-->|<(script|style)\b[^>]*>.*?</\1\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex TAG = new Regex(@"<(/?)([A-Za-z][\w-]*)([^>]*)>");
        private static readonly Regex ID = new Regex(@"\bid\s*=\s*(?:""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
        private static readonly Regex TITLE = new Regex(@"<title\b[^>]*>(.*?)</title\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly HashSet<string> VOID = new HashSet<string> { "area", "br", "col", "embed", "hr", "img", "input", "link", "meta", "source", "wbr" };

        private readonly WebKitBrowser owner;
        private readonly Dictionary<string, Element> elements = new Dictionary<string, Element>();
        private readonly string scripts;

        internal Document(WebKitBrowser owner, string text)
        {
            this.owner = owner;
            Text = text;
            StringBuilder code = new StringBuilder();
            foreach (Match m in SCRIPT.Matches(text))
                code.Append(m.Groups[1].Value).Append('\n');
            scripts = code.ToString();
            Match t = TITLE.Match(text);
            Title = t.Success ? WebUtility.HtmlDecode(t.Groups[1].Value).Trim() : "";
            findElements(HIDDEN.Replace(text, ""));
        }

        internal string Text { get; private set; }

        internal string Title { get; private set; }

        /// <summary>The element with this id, the first one in the page, or null.</summary>
        public Element GetElementById(string id)
        {
            Element e;
            return id != null && elements.TryGetValue(id, out e) ? e : null;
        }

        public object InvokeScriptMethod(string method, params object[] args)
        {
            return owner.invoke(method, args);
        }

        internal bool defines(string function)
        {
            return functionBody(function) != null;
        }

        /// <summary>The body of a function the page's scripts define by name, or null.</summary>
        internal string functionBody(string function)
        {
            Match m = Regex.Match(scripts, @"\bfunction\s+" + Regex.Escape(function) + @"\s*\([^)]*\)\s*\{");
            if (!m.Success)
                return null;
            int depth = 1, i = m.Index + m.Length;
            for (int j = i; j < scripts.Length; j++)
            {
                if (scripts[j] == '{')
                    depth++;
                else if (scripts[j] == '}' && --depth == 0)
                    return scripts.Substring(i, j - i);
            }
            return scripts.Substring(i);
        }

        private void findElements(string html)
        {
            foreach (Match tag in TAG.Matches(html))
            {
                if (tag.Groups[1].Value == "/")
                    continue;
                Match id = ID.Match(tag.Groups[3].Value);
                if (!id.Success)
                    continue;
                string key = id.Groups[1].Success ? id.Groups[1].Value : id.Groups[2].Value;
                if (elements.ContainsKey(key))
                    continue;
                elements[key] = new Element(owner, key, innerText(html, tag));
            }
        }

        // The text between a tag and its closing tag, without markup.
        private static string innerText(string html, Match open)
        {
            string name = open.Groups[2].Value.ToLowerInvariant();
            if (VOID.Contains(name) || open.Groups[3].Value.TrimEnd().EndsWith("/"))
                return "";
            int start = open.Index + open.Length, depth = 1;
            Regex same = new Regex(@"<(/?)" + Regex.Escape(name) + @"\b[^>]*>", RegexOptions.IgnoreCase);
            for (Match m = same.Match(html, start); m.Success; m = m.NextMatch())
            {
                depth += m.Groups[1].Value == "/" ? -1 : 1;
                if (depth == 0)
                    return WebUtility.HtmlDecode(TAG.Replace(html.Substring(start, m.Index - start), ""));
            }
            return "";
        }
    }
}
