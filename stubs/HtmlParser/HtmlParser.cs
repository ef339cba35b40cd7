// Stand-in for Winista.Text.HtmlParser (not served by any registry): the lexer, parser and
// text-extracting visitor that Tools.removeHtml calls, handing the parsing on to HtmlAgilityPack.
using System.Net;
using System.Text;
using HtmlAgilityPack;

namespace Winista.Text.HtmlParser.Lex
{
    public class Lexer
    {
        public Lexer(string html)
        {
            Html = html;
        }

        public string Html { get; private set; }
    }
}

namespace Winista.Text.HtmlParser.Visitors
{
    public class TextExtractingVisitor
    {
        public TextExtractingVisitor()
        {
            ExtractedText = new StringBuilder();
        }

        public StringBuilder ExtractedText { get; private set; }

        public void VisitNode(HtmlNode node)
        {
            if (node.NodeType == HtmlNodeType.Text)
            {
                ExtractedText.Append(WebUtility.HtmlDecode(((HtmlTextNode)node).Text));
                return;
            }
            if (node.Name == "script" || node.Name == "style" || node.NodeType == HtmlNodeType.Comment)
                return;
            foreach (HtmlNode child in node.ChildNodes)
                VisitNode(child);
        }
    }
}

namespace Winista.Text.HtmlParser
{
    public class Parser
    {
        private Lex.Lexer lexer;

        public Parser(Lex.Lexer lexer)
        {
            this.lexer = lexer;
        }

        public void VisitAllNodesWith(Visitors.TextExtractingVisitor visitor)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(lexer.Html);
            visitor.VisitNode(doc.DocumentNode);
        }
    }
}
