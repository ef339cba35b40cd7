// Stand-in for the WeChat web servers that WXLoginService, WXProtocol and WXSyncObject call (login.weixin.qq.com,
// wx.qq.com, webpush.wx.qq.com, file.wx.qq.com: QR login, init, contacts, sync check and sync, sending, media
// upload and download) and for the CRM media file server (/model/uploadimg3.action, /readweixin.php?id=).
// Plain HTTP on 127.0.0.1; the client sends each request here with its original path and query, so endpoints are
// told apart by path alone (the Host header, which the client sets to the real host names, is ignored).
// Every answer comes from the in-memory state (WechatState.cs); control requests under /control/ play the
// phone's part (scan, confirm), the friends' part (send messages, add contacts) and the server's (log out).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WechatServerStub
{
    public class HttpReq
    {
        public string method;
        public string path;
        public string query = "";
        public NameValueCollection q = new NameValueCollection();
        public Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] body = new byte[0];
        public JObject json;

        public string header(string name)
        {
            string v;
            return headers.TryGetValue(name, out v) ? v : "";
        }

        public string cookie(string name)
        {
            foreach (string part in header("Cookie").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim() == name)
                    return part.Substring(eq + 1).Trim();
            }
            return null;
        }
    }

    public class HttpResp
    {
        public int status = 200;
        public string type = "text/plain; charset=utf-8";
        public byte[] body = new byte[0];
        public List<string> cookies = new List<string>();
        public string file_name;
        public string note = "";

        public static HttpResp text(string s, string note)
        {
            HttpResp r = new HttpResp();
            r.body = Encoding.UTF8.GetBytes(s);
            r.note = note ?? "";
            return r;
        }

        public static HttpResp json(JToken j, string note)
        {
            HttpResp r = text(j.ToString(Formatting.None), note);
            r.type = "application/json; charset=utf-8";
            return r;
        }

        public static HttpResp bytes(byte[] b, string type, string note)
        {
            HttpResp r = new HttpResp();
            r.body = b;
            r.type = type;
            r.note = note ?? "";
            return r;
        }

        public static HttpResp error(int status, string message)
        {
            HttpResp r = text(message, message);
            r.status = status;
            return r;
        }
    }

    public static class WechatServer
    {
        private const int LOGIN_WAIT_MS = 1000;
        private const int SYNCCHECK_WAIT_MS = 1500;
        private static readonly object out_lock = new object();
        private static readonly object S = State.S;

        public static int Main(string[] args)
        {
            StreamWriter stdout = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false));
            stdout.AutoFlush = true;
            Console.SetOut(stdout);
            // every port given serves the same state: the first the WeChat hosts, a second (90) the CRM file server
            // that the program's downloads name (http://<host>:90/readweixin.php?id=)
            List<int> ports = new List<int>();
            foreach (string a in args)
            {
                int port;
                if (a == "-h" || a == "--help" || !int.TryParse(a, out port))
                {
                    Console.WriteLine("usage: wechat-server [port ...]   (default 9801; serves http://127.0.0.1:<port>/ on each port)");
                    return a.StartsWith("-") ? 0 : 1;
                }
                ports.Add(port);
            }
            if (ports.Count == 0)
                ports.Add(9801);
            List<TcpListener> listeners = new List<TcpListener>();
            foreach (int port in ports)
            {
                try
                {
                    TcpListener listener = new TcpListener(IPAddress.Loopback, port);
                    listener.Start();
                    listeners.Add(listener);
                }
                catch (Exception ex)
                {
                    say("cannot listen on 127.0.0.1:" + port + ": " + ex.Message);
                    return 1;
                }
                say("wechat-server listening on http://127.0.0.1:" + port + "/");
            }
            for (int i = 1; i < listeners.Count; i++)
            {
                TcpListener l = listeners[i];
                Thread t = new Thread(() => accept(l));
                t.IsBackground = true;
                t.Start();
            }
            accept(listeners[0]);
            return 0;
        }

        private static void accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient c = listener.AcceptTcpClient();
                Thread t = new Thread(() => serve(c));
                t.IsBackground = true;
                t.Start();
            }
        }

        private static void say(string line)
        {
            lock (out_lock)
            {
                Console.WriteLine(line);
            }
        }

        // ---- HTTP/1.1 over a socket (keep-alive, Content-Length or chunked bodies, Expect: 100-continue) ----

        private static void serve(TcpClient c)
        {
            using (c)
            {
                try
                {
                    NetworkStream ns = c.GetStream();
                    BufferedStream input = new BufferedStream(ns);
                    while (true)
                    {
                        HttpReq req = readRequest(input, ns);
                        if (req == null)
                            return;
                        HttpResp resp;
                        try
                        {
                            resp = handle(req);
                        }
                        catch (Exception ex)
                        {
                            resp = HttpResp.error(500, "error: " + ex.GetType().Name + ": " + ex.Message);
                        }
                        bool close = req.header("Connection").Equals("close", StringComparison.OrdinalIgnoreCase);
                        writeResponse(ns, resp, close);
                        say(req.method + " " + req.path + describe(req) + " -> " + resp.status + (resp.note.Length > 0 ? " " + resp.note : ""));
                        if (close)
                            return;
                    }
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        private static string readLine(Stream s)
        {
            MemoryStream line = new MemoryStream();
            int b;
            while ((b = s.ReadByte()) >= 0)
            {
                if (b == '\n')
                    return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
                line.WriteByte((byte)b);
            }
            return line.Length > 0 ? Encoding.UTF8.GetString(line.ToArray()) : null;
        }

        private static byte[] readExactly(Stream s, int n)
        {
            byte[] b = new byte[n];
            int off = 0;
            while (off < n)
            {
                int got = s.Read(b, off, n - off);
                if (got <= 0)
                    throw new IOException("connection closed inside a body");
                off += got;
            }
            return b;
        }

        private static HttpReq readRequest(Stream input, Stream output)
        {
            string first = readLine(input);
            while (first != null && first.Length == 0)
                first = readLine(input);
            if (first == null)
                return null;
            string[] parts = first.Split(' ');
            if (parts.Length < 2)
                return null;
            HttpReq r = new HttpReq();
            r.method = parts[0].ToUpperInvariant();
            string target = parts[1];
            if (target.StartsWith("http://") || target.StartsWith("https://"))
            {
                int slash = target.IndexOf('/', target.IndexOf("//") + 2);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            int qm = target.IndexOf('?');
            r.path = qm < 0 ? target : target.Substring(0, qm);
            r.query = qm < 0 ? "" : target.Substring(qm + 1);
            r.q = parseQuery(r.query);
            string line;
            while ((line = readLine(input)) != null && line.Length > 0)
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                    r.headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            if (r.header("Expect").Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                output.Write(cont, 0, cont.Length);
            }
            if (r.header("Transfer-Encoding").IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                MemoryStream body = new MemoryStream();
                while (true)
                {
                    string size = readLine(input) ?? "0";
                    int n = Convert.ToInt32(size.Split(';')[0].Trim(), 16);
                    if (n == 0)
                        break;
                    body.Write(readExactly(input, n), 0, n);
                    readLine(input);
                }
                while ((line = readLine(input)) != null && line.Length > 0)
                {
                }
                r.body = body.ToArray();
            }
            else
            {
                int len;
                if (int.TryParse(r.header("Content-Length"), out len) && len > 0)
                    r.body = readExactly(input, len);
            }
            if (r.body.Length > 0 && r.body[0] == '{')
            {
                try
                {
                    r.json = JObject.Parse(Encoding.UTF8.GetString(r.body));
                }
                catch (Exception)
                {
                    r.json = null;
                }
            }
            return r;
        }

        private static void writeResponse(Stream s, HttpResp resp, bool close)
        {
            StringBuilder h = new StringBuilder();
            h.Append("HTTP/1.1 ").Append(resp.status).Append(' ').Append(reason(resp.status)).Append("\r\n");
            h.Append("Content-Type: ").Append(resp.type).Append("\r\n");
            h.Append("Content-Length: ").Append(resp.body.Length).Append("\r\n");
            foreach (string c in resp.cookies)
                h.Append("Set-Cookie: ").Append(c).Append("\r\n");
            if (resp.file_name != null)
                h.Append("Content-Disposition: attachment; filename=\"").Append(Uri.EscapeDataString(resp.file_name)).Append("\"\r\n");
            h.Append("Connection: ").Append(close ? "close" : "keep-alive").Append("\r\n\r\n");
            byte[] head = Encoding.UTF8.GetBytes(h.ToString());
            s.Write(head, 0, head.Length);
            s.Write(resp.body, 0, resp.body.Length);
            s.Flush();
        }

        private static string reason(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 400: return "Bad Request";
                case 404: return "Not Found";
                default: return "Error";
            }
        }

        /// <summary>
        /// Query pairs (names matched without regard to case, as MsgID / msgid) decoded as UTF-8 ("+" is a space); a key without "=" gets an empty value.
        /// </summary>
        private static NameValueCollection parseQuery(string query)
        {
            NameValueCollection q = new NameValueCollection();
            foreach (string pair in query.Split('&'))
            {
                if (pair.Length == 0)
                    continue;
                int eq = pair.IndexOf('=');
                string k = eq < 0 ? pair : pair.Substring(0, eq);
                string v = eq < 0 ? "" : pair.Substring(eq + 1);
                q[unescape(k)] = unescape(v);
            }
            return q;
        }

        private static string unescape(string s)
        {
            try
            {
                return Uri.UnescapeDataString(s.Replace('+', ' '));
            }
            catch (Exception)
            {
                return s;
            }
        }

        /// <summary>
        /// The main fields of a request for the log line.
        /// </summary>
        private static string describe(HttpReq r)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string k in new string[] { "uuid", "ticket", "uin", "username", "MsgID", "mediaid", "fun", "type", "id", "from", "member", "text", "nick", "alias", "del" })
                if (r.q[k] != null)
                    sb.Append(' ').Append(k).Append('=').Append(clip(r.q[k]));
            if (r.json != null)
            {
                JObject br = baseRequestOf(r.json);
                if (br != null && br["Uin"] != null)
                    sb.Append(" Uin=").Append(br["Uin"]);
                JObject msg = r.json["Msg"] as JObject;
                JObject o = msg ?? r.json;
                foreach (string k in new string[] { "Type", "ToUserName", "Content", "MediaId", "Code", "CmdId", "Opcode", "ChatRoomName", "Count" })
                    if (o[k] != null && o[k].Type != JTokenType.Object && o[k].Type != JTokenType.Array)
                        sb.Append(' ').Append(k).Append('=').Append(clip(o[k].ToString()));
            }
            else if (r.body.Length > 0)
            {
                sb.Append(" (").Append(r.body.Length).Append(" bytes ").Append(r.header("Content-Type").Split(';')[0]).Append(')');
            }
            return sb.ToString();
        }

        private static string clip(string s)
        {
            s = s.Replace("\r", " ").Replace("\n", " ");
            return s.Length > 60 ? s.Substring(0, 60) + "..." : s;
        }

        // ---- routing ----

        private static HttpResp handle(HttpReq r)
        {
            string p = r.path;
            const string cgi = "/cgi-bin/mmwebwx-bin/";
            if (p == "/jslogin")
                return jslogin();
            if (p.StartsWith("/qrcode/"))
                return qrcode(p.Substring("/qrcode/".Length));
            if (p.StartsWith("/control/"))
                return control(p.Substring("/control/".Length), r);
            if (p == "/model/uploadimg3.action")
                return crmUpload(r);
            if (p == "/readweixin.php")
                return crmRead(r);
            if (p.StartsWith("/mmhead/"))
                return requesterIcon(p);
            if (!p.StartsWith(cgi))
                return HttpResp.error(404, "not served");
            switch (p.Substring(cgi.Length))
            {
                case "login": return loginPoll(r);
                case "webwxnewloginpage": return newLoginPage(r);
                case "webwxinit": return init(r);
                case "webwxgetcontact": return getContact(r);
                case "webwxbatchgetcontact": return batchGetContact(r);
                case "synccheck": return syncCheck(r);
                case "webwxsync": return sync(r);
                case "webwxstatusnotify": return statusNotify(r);
                case "webwxuploadmedia": return uploadMedia(r);
                case "webwxsendmsg":
                case "webwxsendmsgimg":
                case "webwxsendappmsg":
                case "webwxsendemoticon":
                case "webwxsendvideomsg":
                case "webwxverifyuser":
                case "webwxoplog":
                case "webwxupdatechatroom":
                case "webwxcreatechatroom":
                case "webwxrevokemsg":
                    return send(p.Substring(cgi.Length), r);
                case "webwxgeticon":
                case "webwxgetheadimg":
                    return icon(r);
                case "webwxgetmsgimg":
                case "webwxgetvoice":
                case "webwxgetvideo":
                    return msgMedia(p.Substring(cgi.Length), r);
                case "webwxgetmedia":
                    return getMedia(r);
            }
            return HttpResp.error(404, "not served");
        }

        private static JObject baseRequestOf(JObject body)
        {
            if (body == null)
                return null;
            JToken br = body["BaseRequest"];
            if (br is JObject)
                return (JObject)br;
            // WXProtocol.changeRemark sends BaseRequest as a JSON string.
            if (br != null && br.Type == JTokenType.String)
            {
                try
                {
                    return JObject.Parse(br.ToString());
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// The session of a request: by sid, skey or pass_ticket in the query, BaseRequest's Sid or Uin in the
        /// body, or the wxsid/wxuin cookies. Null when none matches (a stale or unknown session).
        /// </summary>
        private static Session sessionOf(HttpReq r)
        {
            JObject br = baseRequestOf(r.json);
            string[][] keys = new string[][] {
                new string[] { "sid", r.q["sid"] },
                new string[] { "sid", br == null ? null : (string)br["Sid"] },
                new string[] { "skey", r.q["skey"] },
                new string[] { "pass_ticket", r.q["pass_ticket"] },
                new string[] { "sid", r.cookie("wxsid") } };
            foreach (string[] k in keys)
            {
                if (string.IsNullOrEmpty(k[1]))
                    continue;
                foreach (Session s in State.sessions)
                    if ((k[0] == "sid" ? s.sid : k[0] == "skey" ? s.skey : s.pass_ticket) == k[1])
                        return s;
            }
            string uin = br == null || br["Uin"] == null ? r.cookie("wxuin") : br["Uin"].ToString();
            Account a;
            if (uin != null && State.accounts.TryGetValue(uin, out a))
                return a.session;
            return null;
        }

        // ---- login ----

        private static HttpResp jslogin()
        {
            PendingLogin p = new PendingLogin();
            p.uuid = State.alnum(10) + "==";
            lock (S)
                State.logins.Add(p);
            return HttpResp.text("window.QRLogin.code = 200; window.QRLogin.uuid = \"" + p.uuid + "\";", "uuid=" + p.uuid);
        }

        private static PendingLogin pendingOf(string uuid)
        {
            foreach (PendingLogin p in State.logins)
                if (p.uuid == uuid)
                    return p;
            return null;
        }

        private static HttpResp qrcode(string uuid)
        {
            lock (S)
                if (pendingOf(uuid) == null)
                    return HttpResp.error(404, "unknown uuid");
            return HttpResp.bytes(State.qrPng(uuid), "image/png", "");
        }

        /// <summary>
        /// Waits up to a second for a scan: 408 while none, 201 with the avatar once after the scan, then 200
        /// with the redirect; 400 for an unknown or finished uuid.
        /// </summary>
        private static HttpResp loginPoll(HttpReq r)
        {
            lock (S)
            {
                PendingLogin p = pendingOf(r.q["uuid"] ?? "");
                if (p == null || p.state == PendingLogin.DONE)
                {
                    // The client polls without pausing: an expired uuid is answered after the same wait.
                    Monitor.Wait(S, LOGIN_WAIT_MS);
                    return HttpResp.text("window.code=400;", "no such login");
                }
                if (p.state == PendingLogin.WAITING)
                    Monitor.Wait(S, LOGIN_WAIT_MS);
                if (p.state == PendingLogin.SCANNED)
                {
                    p.state = PendingLogin.CONFIRMING;
                    string b64 = Convert.ToBase64String(State.avatarPng(State.accounts[p.uin].self));
                    return HttpResp.text("window.code=201;window.userAvatar = 'data:img/jpg;base64," + b64 + "';", "scanned by uin=" + p.uin);
                }
                if (p.state == PendingLogin.CONFIRMING)
                {
                    p.state = PendingLogin.DONE;
                    p.ticket = State.alnum(24);
                    string url = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxnewloginpage?ticket=" + p.ticket + "&uuid=" + p.uuid
                        + "&lang=zh_CN&scan=" + State.unixTime();
                    return HttpResp.text("window.code=200;\nwindow.redirect_uri=\"" + url + "\";", "confirmed uin=" + p.uin);
                }
                return HttpResp.text("window.code=408;", "");
            }
        }

        /// <summary>
        /// Trades a login ticket (once) for a new session of the scanning account: the XML keys and the cookies.
        /// </summary>
        private static HttpResp newLoginPage(HttpReq r)
        {
            lock (S)
            {
                PendingLogin p = null;
                foreach (PendingLogin x in State.logins)
                    if (x.ticket != null && x.ticket == r.q["ticket"])
                        p = x;
                if (p == null)
                    return HttpResp.text("<error><ret>1203</ret><message>ticket invalid</message></error>", "unknown ticket");
                State.logins.Remove(p);
                Account a = State.accounts[p.uin];
                State.sessions.RemoveAll(s => s.account == a);
                Session ses = new Session();
                ses.account = a;
                ses.sid = State.alnum(16);
                ses.skey = "@crypt_" + State.hex(8) + "_" + State.hex(32);
                ses.pass_ticket = State.alnum(48);
                ses.data_ticket = State.alnum(40);
                State.sessions.Add(ses);
                a.session = ses;
                a.logout = false;
                HttpResp resp = HttpResp.text("<error><ret>0</ret><message></message><skey>" + ses.skey + "</skey><wxsid>" + ses.sid
                    + "</wxsid><wxuin>" + a.uin + "</wxuin><pass_ticket>" + ses.pass_ticket + "</pass_ticket><isgrayscale>1</isgrayscale></error>",
                    "session uin=" + a.uin + " sid=" + ses.sid);
                resp.type = "text/xml; charset=utf-8";
                resp.cookies.Add("wxuin=" + a.uin + "; Path=/");
                resp.cookies.Add("wxsid=" + ses.sid + "; Path=/");
                resp.cookies.Add("webwx_data_ticket=" + ses.data_ticket + "; Path=/");
                resp.cookies.Add("webwxuvid=" + State.hex(32) + "; Path=/");
                resp.cookies.Add("webwx_auth_ticket=" + State.alnum(32) + "; Path=/");
                resp.cookies.Add("mm_lang=zh_CN; Path=/");
                return resp;
            }
        }

        // ---- init, contacts, sync ----

        private static HttpResp noSession()
        {
            JObject j = new JObject();
            j["BaseResponse"] = State.baseResponse(1101);
            return HttpResp.json(j, "no session");
        }

        private static HttpResp init(HttpReq r)
        {
            lock (S)
            {
                Session s = sessionOf(r);
                if (s == null)
                    return noSession();
                Account a = s.account;
                a.modified.Clear();
                a.deleted.Clear();
                JObject user = State.contactJson(a.self, s);
                user.Remove("MemberList");
                JArray list = new JArray();
                foreach (Contact c in a.contacts)
                    list.Add(State.contactJson(c, s));
                JObject j = new JObject();
                j["BaseResponse"] = State.baseResponse(0);
                j["Count"] = list.Count;
                j["ContactList"] = list;
                j["SyncKey"] = State.syncKey(a);
                j["User"] = user;
                j["ChatSet"] = "";
                j["SKey"] = s.skey;
                j["ClientVersion"] = 637929729;
                j["SystemTime"] = State.unixTime();
                j["GrayScale"] = 1;
                j["InviteStartCount"] = 40;
                j["MPSubscribeMsgCount"] = 0;
                j["MPSubscribeMsgList"] = new JArray();
                j["ClickReportInterval"] = 600000;
                return HttpResp.json(j, "self=" + a.self.NickName + " contacts=" + list.Count);
            }
        }

        private static HttpResp getContact(HttpReq r)
        {
            lock (S)
            {
                Session s = sessionOf(r);
                if (s == null)
                    return noSession();
                JArray list = new JArray();
                foreach (Contact c in s.account.contacts)
                    list.Add(State.contactJson(c, s));
                JObject j = new JObject();
                j["BaseResponse"] = State.baseResponse(0);
                j["MemberCount"] = list.Count;
                j["MemberList"] = list;
                j["Seq"] = 0;
                return HttpResp.json(j, "contacts=" + list.Count);
            }
        }

        private static HttpResp batchGetContact(HttpReq r)
        {
            lock (S)
            {
                Session s = sessionOf(r);
                if (s == null)
                    return noSession();
                JArray list = new JArray();
                JArray asked = r.json == null ? null : r.json["List"] as JArray;
                if (asked != null)
                    foreach (JToken e in asked)
                    {
                        Contact c;
                        if (State.users.TryGetValue((string)e["UserName"] ?? "", out c))
                            list.Add(State.contactJson(c, s));
                    }
                JObject j = new JObject();
                j["BaseResponse"] = State.baseResponse(0);
                j["Count"] = list.Count;
                j["ContactList"] = list;
                return HttpResp.json(j, "found=" + list.Count);
            }
        }

        /// <summary>
        /// Waits up to 1.5 s for news of the session's account: selector 2 when messages or contact changes are
        /// queued or a logout is due, else 0; retcode 1101 for an unknown session.
        /// </summary>
        private static HttpResp syncCheck(HttpReq r)
        {
            lock (S)
            {
                Session s = sessionOf(r);
                if (s == null || s.sid != r.q["sid"])
                    return HttpResp.text("window.synccheck={retcode:\"1101\",selector:\"0\"}", "no session");
                DateTime end = DateTime.UtcNow.AddMilliseconds(SYNCCHECK_WAIT_MS);
                while (!s.account.hasNews && s.account.session == s)
                {
                    int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0)
                        break;
                    Monitor.Wait(S, left);
                }
                string selector = s.account.hasNews ? "2" : "0";
                return HttpResp.text("window.synccheck={retcode:\"0\",selector:\"" + selector + "\"}", selector == "2" ? "news" : "");
            }
        }

        /// <summary>
        /// Hands over the queued messages and contact changes with a new sync key, or Ret 1101 (ending the session)
        /// once a logout was asked for.
        /// </summary>
        private static HttpResp sync(HttpReq r)
        {
            lock (S)
            {
                Session s = sessionOf(r);
                if (s == null)
                    return noSession();
                Account a = s.account;
                JObject j = new JObject();
                if (a.logout)
                {
                    a.logout = false;
                    a.session = null;
                    State.sessions.Remove(s);
                    j["BaseResponse"] = State.baseResponse(1101);
                    JObject empty = new JObject();
                    empty["Count"] = 0;
                    empty["List"] = new JArray();
                    j["SyncKey"] = empty;
                    j["SyncCheckKey"] = empty;
                    return HttpResp.json(j, "logged out uin=" + a.uin);
                }
                bool news = a.hasNews;
                JArray msgs = new JArray(a.inbox.ToArray());
                JArray mods = new JArray();
                foreach (Contact c in a.modified)
                    mods.Add(State.contactJson(c, s));
                JArray dels = new JArray();
                foreach (string u in a.deleted)
                {
                    JObject d = new JObject();
                    d["UserName"] = u;
                    d["ContactFlag"] = 0;
                    dels.Add(d);
                }
                a.inbox.Clear();
                a.modified.Clear();
                a.deleted.Clear();
                if (news)
                    a.sync_val++;
                j["BaseResponse"] = State.baseResponse(0);
                j["AddMsgCount"] = msgs.Count;
                j["AddMsgList"] = msgs;
                j["ModContactCount"] = mods.Count;
                j["ModContactList"] = mods;
                j["DelContactCount"] = dels.Count;
                j["DelContactList"] = dels;
                j["ModChatRoomMemberCount"] = 0;
                j["ModChatRoomMemberList"] = new JArray();
                j["ContinueFlag"] = 0;
                j["SyncKey"] = State.syncKey(a);
                j["SyncCheckKey"] = State.syncKey(a);
                j["SKey"] = "";
                return HttpResp.json(j, "msgs=" + msgs.Count + " mod=" + mods.Count + " del=" + dels.Count);
            }
        }

        private static HttpResp statusNotify(HttpReq r)
        {
            lock (S)
            {
                if (sessionOf(r) == null)
                    return noSession();
                JObject j = new JObject();
                j["BaseResponse"] = State.baseResponse(0);
                j["MsgID"] = State.nextMsgId();
                return HttpResp.json(j, "");
            }
        }

        // ---- sending ----

        /// <summary>
        /// Records what the client sent (the body without BaseRequest, plus the endpoint, the new MsgID and the
        /// addressee's nick name), applies the contact and group operations to the state, and answers Ret 0.
        /// </summary>
        private static HttpResp send(string endpoint, HttpReq r)
        {
            lock (S)
            {
                Session s = sessionOf(r);
                if (s == null)
                    return noSession();
                if (r.json == null)
                    return HttpResp.error(400, "no JSON body");
                Account a = s.account;
                JObject rec = (JObject)r.json.DeepClone();
                rec.Remove("BaseRequest");
                JObject msg = rec["Msg"] as JObject;
                string fun = r.q["fun"];
                if (fun != null && endpoint == "webwxupdatechatroom")
                    endpoint += "?fun=" + fun;
                string id = State.nextMsgId();
                JObject j = new JObject();
                j["BaseResponse"] = State.baseResponse(0);
                j["MsgID"] = id;
                j["LocalID"] = msg == null || msg["LocalID"] == null ? "" : msg["LocalID"].ToString();
                JArray verify = r.json["VerifyUserList"] as JArray;
                string to = msg != null ? (string)msg["ToUserName"]
                    : verify != null && verify.Count > 0 ? (string)verify[0]["Value"]
                    : (string)(r.json["ToUserName"] ?? r.json["ChatRoomName"] ?? r.json["UserName"]);
                Contact target = a.find(to);
                if (endpoint == "webwxoplog" && target != null)
                {
                    if ((int?)r.json["CmdId"] == 2)
                        target.RemarkName = (string)r.json["RemarkName"] ?? "";
                    else if ((int?)r.json["CmdId"] == 3)
                        target.ContactFlag = (int?)r.json["OP"] == 1 ? target.ContactFlag | 2048 : target.ContactFlag & ~2048;
                    a.touch(target);
                }
                else if (endpoint == "webwxverifyuser" && (int?)r.json["Opcode"] == 3)
                {
                    string ticket;
                    if (verify == null || to == null || !a.requests.TryGetValue(to, out ticket) || ticket != (string)verify[0]["VerifyUserTicket"])
                    {
                        j["BaseResponse"] = State.baseResponse(1);
                        return HttpResp.json(j, "no such friend request");
                    }
                    a.requests.Remove(to);
                    Contact asker = State.users[to];
                    a.contacts.Add(asker);
                    a.touch(asker);
                    a.inbox.Add(State.newMessage(asker.UserName, a.self.UserName, 10000, "你已添加了" + asker.NickName + "，现在可以开始聊天了。"));
                    target = asker;
                }
                else if (endpoint.StartsWith("webwxupdatechatroom") && target != null && target.isGroup)
                {
                    if (fun == "modtopic")
                        target.NickName = (string)r.json["NewTopic"] ?? "";
                    foreach (string u in ((string)(r.json["AddMemberList"] ?? "")).Split(','))
                    {
                        Contact m = a.find(u);
                        if (m != null && !m.isGroup && !target.Members.Contains(m))
                            target.Members.Add(m);
                    }
                    foreach (string u in ((string)(r.json["DelMemberList"] ?? "")).Split(','))
                        target.Members.RemoveAll(m => m.UserName == u);
                    target.seq++;
                    a.touch(target);
                }
                else if (endpoint == "webwxcreatechatroom")
                {
                    List<Contact> members = new List<Contact>() { a.self };
                    JArray asked = r.json["MemberList"] as JArray;
                    if (asked != null)
                        foreach (JToken e in asked)
                        {
                            Contact m = a.find((string)e["UserName"]);
                            if (m != null && !m.isGroup)
                                members.Add(m);
                        }
                    Contact g = State.newGroup((string)r.json["Topic"] ?? "", members);
                    g.IsOwner = 1;
                    a.contacts.Add(g);
                    a.touch(g);
                    target = g;
                    j["ChatRoomName"] = g.UserName;
                    j["Topic"] = g.NickName;
                    j["MemberCount"] = members.Count;
                    JArray ml = new JArray();
                    foreach (Contact m in members)
                        ml.Add(State.memberJson(m, g));
                    j["MemberList"] = ml;
                    rec["ChatRoomName"] = g.UserName;
                }
                // A sent picture, emoticon or file can be fetched again under its MsgID.
                string media_id = msg == null ? null : (string)msg["MediaId"];
                Media media;
                if (!string.IsNullOrEmpty(media_id) && State.uploads.TryGetValue(media_id, out media))
                    State.msg_media[id] = media;
                rec["endpoint"] = endpoint;
                rec["MsgID"] = id;
                rec["ToNickName"] = target == null ? "" : target.NickName;
                rec["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                a.sent.Add(rec);
                Monitor.PulseAll(S);
                return HttpResp.json(j, "MsgID=" + id + (target == null ? "" : " to=" + target.NickName));
            }
        }

        // ---- media ----

        private static List<MultipartPart> multipart(HttpReq r)
        {
            Match m = Regex.Match(r.header("Content-Type"), "boundary=\"?([^\";]+)\"?");
            return m.Success ? MultipartPart.parse(r.body, m.Groups[1].Value) : new List<MultipartPart>();
        }

        /// <summary>
        /// Stores an uploaded file under a new MediaId; refused (Ret 1) when webwx_data_ticket is no session's.
        /// </summary>
        private static HttpResp uploadMedia(HttpReq r)
        {
            List<MultipartPart> parts = multipart(r);
            MultipartPart file = null;
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (MultipartPart p in parts)
            {
                if (p.file_name != null)
                    file = p;
                else
                    fields[p.name] = Encoding.UTF8.GetString(p.data);
            }
            lock (S)
            {
                string ticket;
                fields.TryGetValue("webwx_data_ticket", out ticket);
                JObject j = new JObject();
                if (State.sessions.Find(x => x.data_ticket == ticket) == null || file == null)
                {
                    j["BaseResponse"] = State.baseResponse(1);
                    j["MediaId"] = "";
                    j["StartPos"] = 0;
                    return HttpResp.json(j, file == null ? "no file part" : "unknown webwx_data_ticket");
                }
                Media media = new Media();
                media.data = file.data;
                media.name = file.file_name;
                media.type = file.content_type ?? "application/octet-stream";
                string id = "@crypt_" + State.hex(8) + "_" + State.hex(64);
                State.uploads[id] = media;
                j["BaseResponse"] = State.baseResponse(0);
                j["MediaId"] = id;
                j["StartPos"] = file.data.Length;
                j["CDNThumbImgHeight"] = 0;
                j["CDNThumbImgWidth"] = 0;
                return HttpResp.json(j, "stored " + media.name + " (" + media.data.Length + " bytes) MediaId=" + id.Substring(0, 20) + "...");
            }
        }

        private static HttpResp icon(HttpReq r)
        {
            lock (S)
            {
                Contact c;
                if (!State.users.TryGetValue(r.q["username"] ?? "", out c))
                    return HttpResp.error(404, "unknown username");
                return HttpResp.bytes(State.avatarPng(c), "image/png", c.NickName);
            }
        }

        /// <summary>
        /// webwxgetmsgimg (type=slave: the thumbnail; also a video's thumbnail), webwxgetvoice, webwxgetvideo.
        /// </summary>
        private static HttpResp msgMedia(string endpoint, HttpReq r)
        {
            lock (S)
            {
                Media m;
                if (!State.msg_media.TryGetValue(r.q["MsgID"] ?? "", out m))
                    return HttpResp.error(404, "no media for this MsgID");
                bool thumb = endpoint == "webwxgetmsgimg" && (r.q["type"] == "slave" || m.type.StartsWith("video/"));
                if (thumb && m.thumb != null)
                    return HttpResp.bytes(m.thumb, "image/jpeg", "thumbnail");
                return HttpResp.bytes(m.data, m.type, m.name);
            }
        }

        private static HttpResp getMedia(HttpReq r)
        {
            lock (S)
            {
                Media m;
                if (!State.uploads.TryGetValue(r.q["mediaid"] ?? "", out m))
                    return HttpResp.error(404, "unknown mediaid");
                HttpResp resp = HttpResp.bytes(m.data, "application/octet-stream", m.name);
                resp.file_name = m.name;
                return resp;
            }
        }

        // ---- CRM file server ----

        /// <summary>
        /// Stores the file of a multipart form (the part with a file name) or the raw body, with the other form
        /// fields and query values; its id is the form's or query's numeric "id" when given, else the next free one.
        /// </summary>
        private static HttpResp crmUpload(HttpReq r)
        {
            CrmFile f = new CrmFile();
            f.fields = new JObject();
            foreach (string k in r.q.AllKeys)
                f.fields[k] = r.q[k];
            List<MultipartPart> parts = multipart(r);
            foreach (MultipartPart p in parts)
            {
                if (p.file_name != null && f.data == null)
                {
                    f.data = p.data;
                    f.name = p.file_name;
                }
                else
                    f.fields[p.name] = Encoding.UTF8.GetString(p.data);
            }
            if (parts.Count == 0)
                f.data = r.body;
            if (f.data == null || f.data.Length == 0)
                return HttpResp.error(400, "no file");
            if (f.name == null)
                f.name = (string)f.fields["file_name"] ?? (string)f.fields["name"] ?? "file";
            lock (S)
            {
                int id;
                if (!int.TryParse((string)f.fields["id"], out id) || id <= 0)
                {
                    id = 1;
                    foreach (int k in State.crm_files.Keys)
                        id = Math.Max(id, k + 1);
                }
                f.id = id;
                State.crm_files[id] = f;
                JObject j = new JObject();
                j["ret"] = 0;
                j["id"] = id;
                j["file_name"] = f.name;
                j["size"] = f.data.Length;
                j["url"] = "/readweixin.php?id=" + id;
                return HttpResp.json(j, "stored id=" + id + " " + f.name + " (" + f.data.Length + " bytes)");
            }
        }

        private static HttpResp crmRead(HttpReq r)
        {
            lock (S)
            {
                int id;
                CrmFile f;
                if (!int.TryParse(r.q["id"], out id) || !State.crm_files.TryGetValue(id, out f))
                    return HttpResp.error(404, "no such file");
                HttpResp resp = HttpResp.bytes(f.data, "application/octet-stream", f.name);
                resp.file_name = f.name;
                return resp;
            }
        }

        // ---- control requests (the phone, the friends, the server) ----

        private static HttpResp control(string what, HttpReq r)
        {
            lock (S)
            {
                HttpResp resp = controlLocked(what, r);
                Monitor.PulseAll(S);
                return resp;
            }
        }

        private static HttpResp controlError(string message)
        {
            JObject j = new JObject();
            j["ret"] = -1;
            j["error"] = message;
            HttpResp resp = HttpResp.json(j, message);
            resp.status = 400;
            return resp;
        }

        private static HttpResp controlLocked(string what, HttpReq r)
        {
            if (what == "state")
                return HttpResp.json(dumpState(), "");
            string uin = r.q["uin"];
            Account a = null;
            if (!string.IsNullOrEmpty(uin))
                State.accounts.TryGetValue(uin, out a);
            if (what == "scan")
            {
                if (string.IsNullOrEmpty(uin))
                    return controlError("uin missing");
                PendingLogin p = null;
                foreach (PendingLogin x in State.logins)
                    if (x.state == PendingLogin.WAITING && (r.q["uuid"] == null || x.uuid == r.q["uuid"]))
                        p = x;
                if (p == null)
                    return controlError("no login waiting for a scan");
                if (a == null)
                    a = State.createAccount(uin, r.q["nick"]);
                p.uin = uin;
                p.state = PendingLogin.SCANNED;
                JObject j = new JObject();
                j["ret"] = 0;
                j["uuid"] = p.uuid;
                j["uin"] = uin;
                j["UserName"] = a.self.UserName;
                return HttpResp.json(j, "uuid=" + p.uuid + " scanned");
            }
            if (a == null)
                return controlError("unknown uin");
            if (what == "contact")
                return controlContact(a, r);
            if (what == "send")
                return controlSend(a, r);
            if (what == "sent")
                return HttpResp.json(new JArray(a.sent.ToArray()), a.sent.Count + " sent");
            if (what == "logout")
            {
                a.logout = a.session != null;
                JObject j = new JObject();
                j["ret"] = a.logout ? 0 : -1;
                return HttpResp.json(j, a.logout ? "next webwxsync answers 1101" : "not logged in");
            }
            return HttpResp.error(404, "unknown control request");
        }

        /// <summary>
        /// Adds a friend (nick, optional alias), or with del=1 removes the friend named by nick; the change reaches
        /// the client by the next webwxsync.
        /// </summary>
        private static HttpResp controlContact(Account a, HttpReq r)
        {
            string nick = r.q["nick"];
            if (string.IsNullOrEmpty(nick))
                return controlError("nick missing");
            if (r.q["del"] == "1")
            {
                Contact old = a.find(nick);
                if (old == null)
                    return controlError("no such contact");
                a.contacts.Remove(old);
                a.modified.Remove(old);
                a.deleted.Add(old.UserName);
                return HttpResp.json(State.contactJson(old, a.session), "deleted " + old.UserName);
            }
            Contact c = State.newUser(nick, State.pinyin(nick), r.q["alias"], 1, "", "", "");
            a.contacts.Add(c);
            a.touch(c);
            return HttpResp.json(State.contactJson(c, a.session), "added " + c.UserName);
        }

        /// <summary>
        /// Queues a message from a friend or group (group: from the member given by member=, else the first
        /// member who is not the self user), or with to= in place of from= one the account sent to them from its
        /// phone: text (default), image (a drawn picture, or the POST body), voice, video or file (the POST body,
        /// or the text as a .txt file), money (a transfer of fee=; paysubtype=3&amp;transferid= its collection),
        /// card (the card of card=) or sys (a system notice of the text, as for a red packet).
        /// </summary>
        private static HttpResp controlSend(Account a, HttpReq r)
        {
            if (r.q["type"] == "verify")
                return controlVerify(a, r);
            bool sent = r.q["to"] != null;
            Contact friend = a.find(sent ? r.q["to"] : r.q["from"]);
            if (friend == null)
                return controlError("no such friend or group");
            // the direction: from the friend to the account, or from the account's phone to the friend
            string sender = sent ? a.self.UserName : friend.UserName, receiver = sent ? friend.UserName : a.self.UserName;
            string text = r.q["text"] ?? "";
            string type = r.q["type"] ?? "text";
            string prefix = "";
            if (friend.isGroup && !sent)
            {
                Contact member = null;
                foreach (Contact m in friend.Members)
                    if (m != a.self && (r.q["member"] == null || m.UserName == r.q["member"] || m.NickName == r.q["member"]))
                    {
                        member = m;
                        break;
                    }
                if (member == null)
                    return controlError("no such group member");
                prefix = member.UserName + ":<br/>";
            }
            byte[] body = r.body.Length > 0 ? r.body : null;
            JObject m2;
            string transferid = null;
            Media media = new Media();
            if (type == "text")
            {
                m2 = State.newMessage(sender, receiver, 1, prefix + text.Replace("\n", "<br/>"));
                media = null;
            }
            else if (type == "image")
            {
                media.data = body ?? State.pictureJpeg(text, 400, 300);
                media.type = "image/jpeg";
                int w, h;
                media.thumb = State.thumbnail(media.data, out w, out h);
                if (media.thumb == null)
                    return controlError("the body is no picture");
                m2 = State.newMessage(sender, receiver, 3, prefix + State.escapedXml("<msg><img length=\"" + media.data.Length
                    + "\" cdnthumbwidth=\"" + w + "\" cdnthumbheight=\"" + h + "\" md5=\"" + State.md5(media.data) + "\"/></msg>"));
                m2["ImgWidth"] = w;
                m2["ImgHeight"] = h;
            }
            else if (type == "voice" || type == "video")
            {
                if (body == null)
                    return controlError(type + " needs the file as POST body");
                media.data = body;
                int seconds = 0;
                int.TryParse(r.q["seconds"] ?? "3", out seconds);
                if (type == "voice")
                {
                    media.type = "audio/mpeg";
                    m2 = State.newMessage(sender, receiver, 34, prefix + State.escapedXml("<msg><voicemsg length=\""
                        + body.Length + "\" voicelength=\"" + seconds * 1000 + "\"/></msg>"));
                    m2["VoiceLength"] = seconds * 1000;
                }
                else
                {
                    media.type = "video/mp4";
                    media.thumb = State.pictureJpeg(text.Length > 0 ? text : "video", 120, 90);
                    m2 = State.newMessage(sender, receiver, 43, prefix + State.escapedXml("<msg><videomsg length=\""
                        + body.Length + "\" playlength=\"" + seconds + "\" cdnthumbwidth=\"120\" cdnthumbheight=\"90\"/></msg>"));
                    m2["PlayLength"] = seconds;
                    m2["ImgWidth"] = 120;
                    m2["ImgHeight"] = 90;
                }
            }
            else if (type == "file")
            {
                media.data = body ?? Encoding.UTF8.GetBytes(text);
                media.name = r.q["name"] ?? "message.txt";
                string media_id = "@crypt_" + State.hex(8) + "_" + State.hex(64);
                State.uploads[media_id] = media;
                string ext = Path.GetExtension(media.name).TrimStart('.');
                m2 = State.newMessage(sender, receiver, 49, prefix + State.escapedXml("<msg><appmsg appid=\"\" sdkver=\"0\"><title>"
                    + SecurityElementEscape(media.name) + "</title><des></des><type>6</type><appattach><totallen>" + media.data.Length
                    + "</totallen><attachid>" + media_id + "</attachid><fileext>" + ext + "</fileext></appattach></appmsg></msg>"));
                m2["AppMsgType"] = 6;
                m2["FileName"] = media.name;
                m2["FileSize"] = media.data.Length.ToString();
                m2["MediaId"] = media_id;
            }
            else if (type == "money")
            {
                // a transfer (AppMsgType 2000; paysubtype 1: a transfer made, feedesc the amount; 3: the transfer of
                // transferid= collected), its transfer and transaction ids, begin and end as Unix seconds
                string fee = SecurityElementEscape(r.q["fee"] ?? "0.00");
                string paysubtype = r.q["paysubtype"] ?? "1";
                transferid = r.q["transferid"] ?? "1000050001" + State.hex(8);
                long now = State.unixTime();
                m2 = State.newMessage(sender, receiver, 49, prefix + State.escapedXml("<msg><appmsg appid=\"\" sdkver=\"\"><title>微信转账</title><des>"
                    + (paysubtype == "3" ? "已收钱" : "收到转账") + fee + "元</des><type>2000</type><wcpayinfo><paysubtype>" + SecurityElementEscape(paysubtype)
                    + "</paysubtype><feedesc>￥" + fee + "</feedesc><transcationid>" + State.hex(28) + "</transcationid><transferid>" + SecurityElementEscape(transferid)
                    + "</transferid><invalidtime>" + (now + 86400) + "</invalidtime><begintransfertime>" + now + "</begintransfertime><pay_memo>"
                    + SecurityElementEscape(text) + "</pay_memo></wcpayinfo></appmsg></msg>"));
                m2["AppMsgType"] = 2000;
                m2["FileName"] = "微信转账";
                media = null;
            }
            else if (type == "sys")
            {
                m2 = State.newMessage(sender, receiver, 10000, text);
                media = null;
            }
            else if (type == "card")
            {
                // the card of the person named by card= (a contact of the account, or a new person); RecommendInfo is that person
                string nick = r.q["card"];
                if (string.IsNullOrEmpty(nick))
                    return controlError("card missing");
                Contact c = a.find(nick) ?? State.newUser(nick, State.pinyin(nick), r.q["alias"], 1, "广东", "广州", "");
                m2 = State.newMessage(sender, receiver, 42, prefix + State.escapedXml("<msg username=\"" + c.UserName + "\" nickname=\""
                    + SecurityElementEscape(nick) + "\" alias=\"" + c.Alias + "\" province=\"" + c.Province + "\" city=\"" + c.City + "\" sex=\"" + c.Sex + "\" />"));
                JObject rec = (JObject)m2["RecommendInfo"];
                rec["UserName"] = c.UserName;
                rec["NickName"] = nick;
                rec["Alias"] = c.Alias;
                rec["Province"] = c.Province;
                rec["City"] = c.City;
                rec["Sex"] = c.Sex;
                media = null;
            }
            else
                return controlError("type is text, image, voice, video, file, money, card or verify");
            if (media != null)
                State.msg_media[(string)m2["MsgId"]] = media;
            a.inbox.Add(m2);
            JObject j = new JObject();
            j["ret"] = 0;
            j["MsgId"] = m2["MsgId"];
            j["FromUserName"] = sender;
            if (transferid != null)
                j["transferid"] = transferid;
            return HttpResp.json(j, "queued MsgId=" + m2["MsgId"] + (sent ? " to " : " from ") + friend.NickName);
        }

        /// <summary>
        /// A friend request from a new person named by from= (text= is the greeting, alias= optional): MsgType 37
        /// from "fmessage" with RecommendInfo and the avatar URLs; webwxverifyuser Opcode 3 with its ticket accepts it.
        /// </summary>
        private static HttpResp controlVerify(Account a, HttpReq r)
        {
            string nick = r.q["from"];
            if (string.IsNullOrEmpty(nick))
                return controlError("from missing");
            if (a.find(nick) != null)
                return controlError("already a contact");
            Contact c = State.newUser(nick, State.pinyin(nick), r.q["alias"], 1, "广东", "深圳", "");
            string ticket = "v2_" + State.hex(40) + "@stranger";
            a.requests[c.UserName] = ticket;
            string text = r.q["text"] ?? "";
            string head = "http://wx.qlogo.cn/mmhead/" + c.UserName.Substring(1);
            string xml = "<msg fromusername=\"" + c.UserName + "\" encryptusername=\"" + c.UserName + "\" fromnickname=\"" + SecurityElementEscape(nick)
                + "\" content=\"" + SecurityElementEscape(text) + "\" shortpy=\"" + c.PYQuanPin + "\" scene=\"30\" province=\"" + c.Province
                + "\" city=\"" + c.City + "\" sex=\"" + c.Sex + "\" alias=\"" + c.Alias + "\" bigheadimgurl=\"" + head + "/0\" smallheadimgurl=\""
                + head + "/132\" ticket=\"" + ticket + "\" opcode=\"2\"/>";
            JObject m = State.newMessage("fmessage", a.self.UserName, 37, State.escapedXml(xml));
            JObject rec = (JObject)m["RecommendInfo"];
            rec["UserName"] = c.UserName;
            rec["NickName"] = nick;
            rec["Province"] = c.Province;
            rec["City"] = c.City;
            rec["Content"] = text;
            rec["Alias"] = c.Alias;
            rec["Ticket"] = ticket;
            rec["Scene"] = 30;
            rec["AttrStatus"] = c.AttrStatus;
            rec["Sex"] = c.Sex;
            rec["OpCode"] = 2;
            m["Ticket"] = ticket;
            a.inbox.Add(m);
            JObject j = new JObject();
            j["ret"] = 0;
            j["MsgId"] = m["MsgId"];
            j["UserName"] = c.UserName;
            j["Ticket"] = ticket;
            return HttpResp.json(j, "queued friend request from " + nick);
        }

        /// <summary>
        /// The avatar URLs of a friend request (http://wx.qlogo.cn/mmhead/&lt;UserName without @&gt;/0 or /132).
        /// </summary>
        private static HttpResp requesterIcon(string path)
        {
            string[] seg = path.Split('/');
            lock (S)
            {
                Contact c;
                if (seg.Length < 3 || !State.users.TryGetValue("@" + seg[2], out c))
                    return HttpResp.error(404, "unknown head image");
                return HttpResp.bytes(State.avatarPng(c), "image/png", c.NickName);
            }
        }

        private static string SecurityElementEscape(string s)
        {
            return System.Security.SecurityElement.Escape(s);
        }

        private static JObject dumpState()
        {
            JObject j = new JObject();
            JArray logins = new JArray();
            foreach (PendingLogin p in State.logins)
                logins.Add(new JObject(new JProperty("uuid", p.uuid), new JProperty("state",
                    new string[] { "waiting", "scanned", "confirming", "done" }[p.state]), new JProperty("uin", p.uin)));
            j["logins"] = logins;
            JArray accounts = new JArray();
            foreach (Account a in State.accounts.Values)
            {
                JObject o = new JObject();
                o["uin"] = a.uin;
                o["logged_in"] = a.session != null;
                if (a.session != null)
                    o["sid"] = a.session.sid;
                o["self"] = State.contactJson(a.self, a.session);
                JArray contacts = new JArray();
                foreach (Contact c in a.contacts)
                    contacts.Add(State.contactJson(c, a.session));
                o["contacts"] = contacts;
                o["queued_messages"] = new JArray(a.inbox.ToArray());
                o["queued_contact_changes"] = a.modified.Count + a.deleted.Count;
                o["logout_due"] = a.logout;
                o["sent"] = new JArray(a.sent.ToArray());
                accounts.Add(o);
            }
            j["accounts"] = accounts;
            j["media_messages"] = State.msg_media.Count;
            j["uploads"] = State.uploads.Count;
            JArray files = new JArray();
            foreach (CrmFile f in State.crm_files.Values)
                files.Add(new JObject(new JProperty("id", f.id), new JProperty("file_name", f.name), new JProperty("size", f.data.Length),
                    new JProperty("fields", f.fields)));
            j["crm_files"] = files;
            return j;
        }
    }

    /// <summary>
    /// One part of a multipart/form-data body. The client's uploads end with "--boundary\r\n" rather than
    /// "--boundary--", so a part ends at the next delimiter however the body closes.
    /// </summary>
    public class MultipartPart
    {
        public string name = "";
        public string file_name;
        public string content_type;
        public byte[] data;

        private static int indexOf(byte[] hay, byte[] needle, int from)
        {
            for (int i = Math.Max(0, from); i <= hay.Length - needle.Length; i++)
            {
                int k = 0;
                while (k < needle.Length && hay[i + k] == needle[k])
                    k++;
                if (k == needle.Length)
                    return i;
            }
            return -1;
        }

        public static List<MultipartPart> parse(byte[] body, string boundary)
        {
            List<MultipartPart> parts = new List<MultipartPart>();
            byte[] delim = Encoding.ASCII.GetBytes("--" + boundary);
            byte[] blank = Encoding.ASCII.GetBytes("\r\n\r\n");
            int pos = indexOf(body, delim, 0);
            while (pos >= 0)
            {
                int start = pos + delim.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-')
                    break;
                if (start + 1 < body.Length && body[start] == '\r' && body[start + 1] == '\n')
                    start += 2;
                int next = indexOf(body, delim, start);
                if (next < 0)
                    break;
                int end = next >= 2 && body[next - 2] == '\r' && body[next - 1] == '\n' ? next - 2 : next;
                int head_end = indexOf(body, blank, start);
                if (head_end >= 0 && head_end <= end)
                {
                    MultipartPart p = new MultipartPart();
                    string head = Encoding.UTF8.GetString(body, start, head_end - start);
                    Match m = Regex.Match(head, "\\bname=\"([^\"]*)\"");
                    if (m.Success)
                        p.name = m.Groups[1].Value;
                    m = Regex.Match(head, "filename=\"([^\"]*)\"");
                    if (m.Success)
                        p.file_name = m.Groups[1].Value;
                    m = Regex.Match(head, "Content-Type:\\s*([^\r\n]+)", RegexOptions.IgnoreCase);
                    if (m.Success)
                        p.content_type = m.Groups[1].Value.Trim();
                    p.data = new byte[Math.Max(0, end - head_end - 4)];
                    Array.Copy(body, head_end + 4, p.data, 0, p.data.Length);
                    parts.Add(p);
                }
                pos = next;
            }
            return parts;
        }
    }
}
