// Stand-in for the WebKit .NET browser control (WebKit.WebKitBrowser and its event types). It renders
// nothing and runs no script. It keeps the page: the text loaded from a file: URI, a path or
// DocumentText, its title and the elements found in it by id (Document), and records every script
// evaluated on it, every script method invoked and every element text set, in order, as the lines of
// script that would do the same (ScriptCalls). Of the page's script it does what the program needs:
// getRequestCommand answers the commands the page queued, window.location.reload() (also inside a page
// function the script calls) loads the page again, and the page side (PageSendCommand, PageSetTitle)
// acts as the page's script does when the user clicks in it. A load completes on the control's thread
// once it has a window, raising DocumentCompleted, as the real control does.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WebKit
{
    public delegate void NewWindowRequestEventHandler(object sender, NewWindowRequestEventArgs e);

    public class NewWindowRequestEventArgs : CancelEventArgs
    {
        public NewWindowRequestEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }

    public delegate void WebKitBrowserErrorEventHandler(object sender, WebKitBrowserErrorEventArgs e);

    public class WebKitBrowserErrorEventArgs : EventArgs
    {
        public WebKitBrowserErrorEventArgs(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }

    public class WebKitBrowser : UserControl
    {
        private DOM.Document document;
        private Uri url;
        private string title = "";
        // A load not yet completed; a newer one replaces it, as a new navigation stops the last.
        private Uri pendingUrl;
        private string pendingText;
        private int loadSerial;
        private readonly Queue<string> requestCommands = new Queue<string>();
        private readonly List<string> scriptCalls = new List<string>();

        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;
        public event EventHandler DocumentTitleChanged;
        public event WebKitBrowserErrorEventHandler Error;
        public event NewWindowRequestEventHandler NewWindowRequest;

        public WebKitBrowser()
        {
            document = new DOM.Document(this, "");
        }

        public bool AllowDownloads { get; set; }

        public Uri Url
        {
            get { return url; }
            set
            {
                if (value != null)
                    Navigate(value.AbsoluteUri);
            }
        }

        public string DocumentText
        {
            get { return document.Text; }
            set { load(new Uri("about:blank"), value ?? ""); }
        }

        public string DocumentTitle
        {
            get { return title; }
        }

        public DOM.Document Document
        {
            get { return document; }
        }

        /// <summary>What was done to the page, oldest first, each as the line of script that does it
        /// (the latest 1000 to 2000 lines).</summary>
        public List<string> ScriptCalls
        {
            get
            {
                lock (scriptCalls)
                    return new List<string>(scriptCalls);
            }
        }

        public void Navigate(string uri)
        {
            Uri target;
            if (!Uri.TryCreate(uri, UriKind.Absolute, out target))
                target = new Uri(Path.GetFullPath(uri));
            string text;
            try
            {
                text = read(target);
            }
            catch (Exception e)
            {
                if (Error != null)
                    Error(this, new WebKitBrowserErrorEventArgs(uri + ": " + e.Message));
                return;
            }
            load(target, text);
        }

        public string StringByEvaluatingJavaScriptFromString(string script)
        {
            record(script);
            if (script != null && reloads(script) && url != null)
            {
                if (url.IsFile)
                    Navigate(url.AbsoluteUri);
                else
                    load(url, document.Text);
            }
            return "";
        }

        /// <summary>
        /// The page's script when the user clicks a command in ff.html: it queues the command JSON for
        /// getRequestCommand and asks for a new window. Returns whether the host cancelled the request.
        /// </summary>
        public bool PageSendCommand(string commandJson)
        {
            lock (requestCommands)
                requestCommands.Enqueue(commandJson);
            NewWindowRequestEventArgs args = new NewWindowRequestEventArgs("about:blank");
            if (NewWindowRequest != null)
                NewWindowRequest(this, args);
            return args.Cancel;
        }

        /// <summary>The page's script setting document.title, as Favorites.html does to call the host.</summary>
        public void PageSetTitle(string newTitle)
        {
            setTitle(newTitle ?? "");
        }

        internal object invoke(string method, object[] args)
        {
            string[] shown = new string[args == null ? 0 : args.Length];
            for (int i = 0; i < shown.Length; i++)
                shown[i] = args[i] is string ? quote((string)args[i]) : Convert.ToString(args[i]);
            record(method + "(" + string.Join(", ", shown) + ")");
            if (method != "getRequestCommand" || !document.defines(method))
                return null;
            lock (requestCommands)
                return requestCommands.Count > 0 ? requestCommands.Dequeue() : "";
        }

        // Only the latest lines are kept, so a chat window left open does not grow without end.
        internal void record(string line)
        {
            lock (scriptCalls)
            {
                if (scriptCalls.Count >= 2000)
                    scriptCalls.RemoveRange(0, 1000);
                scriptCalls.Add(line);
            }
        }

        internal static string quote(string s)
        {
            if (s == null)
                return "null";
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (pendingUrl != null)
            {
                int serial = loadSerial;
                BeginInvoke(new Action(() => complete(serial)));
            }
        }

        private static string read(Uri target)
        {
            if (target.AbsoluteUri == "about:blank")
                return "";
            if (!target.IsFile)
                throw new NotSupportedException("only file pages can be loaded");
            string path = target.LocalPath;
            if (Path.DirectorySeparatorChar != '\\')
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            return File.ReadAllText(path);
        }

        private void load(Uri target, string text)
        {
            pendingUrl = target;
            pendingText = text;
            int serial = ++loadSerial;
            if (IsHandleCreated)
                BeginInvoke(new Action(() => complete(serial)));
        }

        private void complete(int serial)
        {
            if (serial != loadSerial || pendingUrl == null)
                return;
            url = pendingUrl;
            document = new DOM.Document(this, pendingText);
            pendingUrl = null;
            pendingText = null;
            lock (requestCommands)
                requestCommands.Clear();
            setTitle(document.Title);
            if (DocumentCompleted != null)
                DocumentCompleted(this, new WebBrowserDocumentCompletedEventArgs(url));
        }

        private void setTitle(string newTitle)
        {
            if (newTitle == title)
                return;
            title = newTitle;
            if (DocumentTitleChanged != null)
                DocumentTitleChanged(this, EventArgs.Empty);
        }

        // The script reloads the page itself, or calls a page function whose body does.
        private bool reloads(string script)
        {
            if (script.Contains("location.reload("))
                return true;
            foreach (Match call in Regex.Matches(script, @"([A-Za-z_$][\w$]*)\s*\("))
            {
                string body = document.functionBody(call.Groups[1].Value);
                if (body != null && body.Contains("location.reload("))
                    return true;
            }
            return false;
        }
    }
}
