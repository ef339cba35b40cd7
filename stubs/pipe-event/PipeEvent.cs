// Stand-in for the companion programs (phone exchange, SMS gateway, notice and stop-word services, importer,
// settings tool) that write the client's named pipes, and (listen mode) for the outside dialler that reads the
// pre-dial pipe the client writes. It writes one event frame, a 4-byte little-endian length
// followed by the body fields in the order the client's listener thread (src/com/solvetec/
// crm/util/*CheckThread.cs) reads them: ints 4 bytes LE, strings int length + bytes (UTF-8 where the listener
// uses getCSharpUtf8String).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace PipeEventStub
{
    public enum FieldKind
    {
        Int,
        Utf8,
        Ascii
    }

    public class Field
    {
        public string name;
        public FieldKind kind;
        public string note;
        // "now" stands for the current time as yyyy-MM-dd HH:mm:ss
        public string default_value;

        public Field(string name, FieldKind kind, string note, string default_value)
        {
            this.name = name;
            this.kind = kind;
            this.note = note;
            this.default_value = default_value;
        }
    }

    public class EventKind
    {
        public string name;
        public string pipe;
        public string listener;
        public string note;
        public Field[] fields;
        public Dictionary<string, string> aliases = new Dictionary<string, string>();

        public EventKind(string name, string pipe, string listener, string note, params Field[] fields)
        {
            this.name = name;
            this.pipe = pipe;
            this.listener = listener;
            this.note = note;
            this.fields = fields;
        }
    }

    public class Program
    {
        private const int CONNECT_TIMEOUT = 5000;
        // The listeners drop a length outside 0..4096.
        private const int MAX_BODY = 4096;

        private static Field I(string name, string note)
        {
            return new Field(name, FieldKind.Int, note, "0");
        }

        private static Field S(string name, string note)
        {
            return new Field(name, FieldKind.Utf8, note, "");
        }

        private static Field D(string name, string note)
        {
            return new Field(name, FieldKind.Utf8, note, "now");
        }

        private static List<EventKind> events()
        {
            List<EventKind> l = new List<EventKind>();
            EventKind dail = new EventKind("dail", "dail_pipe", "PbxCheckThread", "incoming call: opens CustomerCallForm",
                I("customer_id", "0 = unknown caller (may auto-create a customer when fax's extension is in Config.NEW_CUSTOMER_AUTO_CREATE_TELEPHONES)"),
                S("telephone", "caller number"),
                S("fax", "the line/extension the call came in on (alias ext)"));
            dail.aliases["ext"] = "fax";
            l.Add(dail);
            EventKind busy = new EventKind("busy", "busy_pipe", "TelephoneBusyCheckThread", "busy call: opens the busy-call window",
                I("customer_id", "0 = unknown caller"),
                S("telephone", "caller number"),
                S("fax", "the line/extension (alias ext)"));
            busy.aliases["ext"] = "fax";
            l.Add(busy);
            l.Add(new EventKind("sms", "sms_pipe", "SmsCheckThread", "internal message: opens NewSmsForm (same body as SMS_EVENT 1004 without its length field)",
                I("from_user_id", ""),
                I("to_user_id", ""),
                S("org_file_name", ""),
                S("attach", ""),
                S("bill_sn", "")));
            l.Add(new EventKind("smssend", "smssend_pipe", "SmsSendCheckThread", "mobile SMS send result: AttributeInfo for SendMobileSmsAlertForm",
                I("val", "send status: 0 = sent (发送成功), 2 = not sent, other = failed"),
                S("name", "text shown beside the status")));
            l.Add(new EventKind("smsrecv", "smsrecv_pipe", "SmsRecvCheckThread", "mobile SMS received: MobileRecvSmsInfo for NewMobileRecvSmslForm",
                S("org_telephone", ""),
                S("telephone", ""),
                S("content", ""),
                I("customer_id", ""),
                I("user_id", ""),
                D("recv_date", "default now"),
                I("sms_id", "")));
            l.Add(new EventKind("notice", "notice_pipe", "NoticeCheckThread", "notice: opens NewNoticeForm",
                S("title", ""),
                D("pdate", "default now"),
                I("notice_id", "read and skipped by the listener (it sets notice_id 0)")));
            l.Add(new EventKind("stopword", "weixin_stopword_request_pipe", "StopWordCheckThread", "WeChat stop-word hit: WarnMessageNotifyInfo for WarnMessageCheckForm",
                I("send_user_id", ""),
                I("reciver_user_id", ""),
                I("msg_id", ""),
                S("content", ""),
                S("warn_content", "the flagged words"),
                S("uin", "")));
            l.Add(new EventKind("stopword_answer", "weixin_stopword_answer_pipe", "StopWordReciverCheckThread",
                "the reviewer's answer to a held WeChat message (WarnMessageAnswerInfo): opens StopWordNotifyForm in the WeChat window",
                I("send_user_id", "the reviewer"),
                I("reciver_user_id", "the user who asked"),
                I("msg_id", "the held message's id"),
                I("is_agree", "1 = agreed, other = refused"),
                S("advice_content", ""),
                S("uin", "the WeChat account that sent the message")));
            l.Add(new EventKind("import", "import_pipe", "CustomerImportCheckThread", "opens CustomerImportForm (the list forms write this pipe themselves)",
                D("date_time", "default now")));
            l.Add(new EventKind("prepare", "prepare_pipe", "outside dialler",
                "pre-dial list: the list forms (加入预呼列表) write one frame per customer; serve it with: pipe-event listen prepare",
                I("customer_id", ""),
                S("telephone", ""),
                S("customer_name", "")));
            l.Add(new EventKind("telephone_status", "telephone_status_change", "TelephoneStatusCheckThread",
                "line status changed; the listener reads only the 4-byte length and takes the statuses from LoginServlet, so one/two are carried but not read",
                I("one", "status of line one (1 = off-hook)"),
                I("two", "status of line two")));
            l.Add(new EventKind("system_setting", "system_setting", "SystemSettingCheckThread",
                "settings changed: reloads Config from the settings table; the listener reads only the 4-byte length (0)"));
            return l;
        }

        private static void usage(List<EventKind> all)
        {
            Console.WriteLine("usage: pipe-event <event> [field=value ...] [pipe=NAME]");
            Console.WriteLine("  writes one frame (4-byte LE length + body) into \\\\.\\pipe\\<pipe> and exits 0, or 1 on failure.");
            Console.WriteLine("       pipe-event listen <event> [count=N] [pipe=NAME]");
            Console.WriteLine("  serves \\\\.\\pipe\\<pipe> in place of the program that reads it and prints the fields of each frame");
            Console.WriteLine("  written into it (\"received <event> field=value ...\"); exits after N frames, or runs until killed.");
            Console.WriteLine("  fields not given are 0 / empty (date fields: the current time); pipe=NAME overrides the pipe name.");
            Console.WriteLine("  int = 4 bytes LE; utf8 = int length + UTF-8 bytes. Fields are written in the order shown.");
            Console.WriteLine();
            foreach (EventKind e in all)
            {
                Console.WriteLine(e.name + "  -> \\\\.\\pipe\\" + e.pipe + "  (" + e.listener + ")  " + e.note);
                if (e.fields.Length == 0)
                    Console.WriteLine("    (no fields)");
                foreach (Field f in e.fields)
                {
                    string kind = f.kind == FieldKind.Int ? "int" : f.kind == FieldKind.Utf8 ? "utf8" : "ascii";
                    Console.WriteLine("    " + f.name.PadRight(16) + kind.PadRight(6) + (f.note.Length > 0 ? f.note : ""));
                }
            }
            Console.WriteLine();
            Console.WriteLine("examples:");
            Console.WriteLine("  pipe-event dail telephone=13912345678 customer_id=0 ext=801");
            Console.WriteLine("  pipe-event sms from_user_id=1 to_user_id=1 bill_sn=20240101");
            Console.WriteLine("  pipe-event notice title=hello pdate=\"2024-01-01 10:00:00\"");
            Console.WriteLine("  pipe-event system_setting");
            Console.WriteLine("  pipe-event telephone_status one=1 two=0");
            Console.WriteLine("  pipe-event listen prepare");
        }

        private static EventKind find(List<EventKind> all, string name)
        {
            foreach (EventKind e in all)
            {
                if (string.Equals(e.name, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(e.pipe, name, StringComparison.OrdinalIgnoreCase))
                    return e;
            }
            return null;
        }

        /// <summary>
        /// Serves the pipe as the client's own listeners do: one frame per connection (4-byte length, then
        /// that many bytes; what the writer sends after it is dropped with the connection); prints the
        /// fields of every frame in the event's order. Stops after count frames (0 = never).
        /// </summary>
        private static int listen(EventKind ev, string pipe, int count)
        {
            Console.WriteLine("listening on \\\\.\\pipe\\" + pipe + " for " + ev.name);
            int received = 0;
            NamedPipeServerStream next = null;
            while (count <= 0 || received < count)
            {
                try
                {
                    if (next == null)
                        next = new NamedPipeServerStream(pipe, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                    using (NamedPipeServerStream server = next)
                    {
                        server.WaitForConnection();
                        // the next instance listens before this one closes, so a writer that connects
                        // meanwhile is not lost
                        next = new NamedPipeServerStream(pipe, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                        byte[] head = read(server, 4);
                        if (head == null)
                            continue;
                        int size = BitConverter.ToInt32(head, 0);
                        if (size < 0 || size > MAX_BODY)
                        {
                            Console.WriteLine("dropped a frame of length " + size);
                            continue;
                        }
                        byte[] body = read(server, size);
                        if (body == null)
                        {
                            Console.WriteLine("frame cut short: length " + size);
                            continue;
                        }
                        Console.WriteLine("received " + ev.name + decode(ev, body));
                        received++;
                    }
                }
                catch (IOException ex)
                {
                    Console.Error.WriteLine("pipe-event: \\\\.\\pipe\\" + pipe + ": " + ex.Message);
                    return 1;
                }
            }
            if (next != null)
                next.Dispose();
            return 0;
        }

        /// <summary>Reads exactly n bytes, or returns null at the end of the connection.</summary>
        private static byte[] read(Stream stream, int n)
        {
            byte[] b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = stream.Read(b, got, n - got);
                if (r <= 0)
                    return null;
                got += r;
            }
            return b;
        }

        private static string decode(EventKind ev, byte[] body)
        {
            StringBuilder shown = new StringBuilder();
            int pos = 0;
            foreach (Field f in ev.fields)
            {
                if (pos + 4 > body.Length)
                {
                    shown.Append(" (").Append(f.name).Append(" missing)");
                    return shown.ToString();
                }
                int n = BitConverter.ToInt32(body, pos);
                pos += 4;
                if (f.kind == FieldKind.Int)
                {
                    shown.Append(' ').Append(f.name).Append('=').Append(n);
                    continue;
                }
                if (n < 0 || pos + n > body.Length)
                {
                    shown.Append(" (").Append(f.name).Append(" cut short)");
                    return shown.ToString();
                }
                string v = (f.kind == FieldKind.Utf8 ? Encoding.UTF8 : Encoding.ASCII).GetString(body, pos, n);
                pos += n;
                shown.Append(' ').Append(f.name).Append("=\"").Append(v).Append('"');
            }
            if (pos < body.Length)
                shown.Append(" (").Append(body.Length - pos).Append(" bytes more)");
            return shown.ToString();
        }

        public static int Main(string[] args)
        {
            StreamWriter stdout = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false));
            stdout.AutoFlush = true;
            Console.SetOut(stdout);
            StreamWriter stderr = new StreamWriter(Console.OpenStandardError(), new UTF8Encoding(false));
            stderr.AutoFlush = true;
            Console.SetError(stderr);

            List<EventKind> all = events();
            if (args.Length == 0 || args[0] == "-h" || args[0] == "--help" || args[0] == "/?")
            {
                usage(all);
                return 0;
            }

            bool listening = args[0] == "listen";
            if (listening)
            {
                if (args.Length < 2)
                {
                    Console.Error.WriteLine("pipe-event: listen needs an event (run without arguments for the list)");
                    return 1;
                }
                string[] rest = new string[args.Length - 1];
                Array.Copy(args, 1, rest, 0, rest.Length);
                args = rest;
            }

            EventKind ev = find(all, args[0]);
            if (ev == null)
            {
                Console.Error.WriteLine("pipe-event: unknown event '" + args[0] + "' (run without arguments for the list)");
                return 1;
            }

            string pipe = ev.pipe;
            int count = 0;
            Dictionary<string, string> values = new Dictionary<string, string>();
            for (int i = 1; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                if (eq <= 0)
                {
                    Console.Error.WriteLine("pipe-event: expected field=value, got '" + args[i] + "'");
                    return 1;
                }
                string key = args[i].Substring(0, eq);
                string val = args[i].Substring(eq + 1);
                if (key == "pipe")
                {
                    pipe = val;
                    continue;
                }
                if (listening && key == "count")
                {
                    if (!int.TryParse(val, out count))
                    {
                        Console.Error.WriteLine("pipe-event: count needs an int, got '" + val + "'");
                        return 1;
                    }
                    continue;
                }
                string real;
                if (ev.aliases.TryGetValue(key, out real))
                    key = real;
                bool known = false;
                foreach (Field f in ev.fields)
                    known |= f.name == key;
                if (!known)
                {
                    Console.Error.WriteLine("pipe-event: event " + ev.name + " has no field '" + key + "' (run without arguments for the list)");
                    return 1;
                }
                values[key] = val;
            }

            if (listening)
                return listen(ev, pipe, count);

            MemoryStream body = new MemoryStream();
            StringBuilder shown = new StringBuilder();
            foreach (Field f in ev.fields)
            {
                string v;
                if (!values.TryGetValue(f.name, out v))
                    v = f.default_value == "now" ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : f.default_value;
                if (f.kind == FieldKind.Int)
                {
                    int n;
                    if (!int.TryParse(v, out n))
                    {
                        Console.Error.WriteLine("pipe-event: field " + f.name + " needs an int, got '" + v + "'");
                        return 1;
                    }
                    body.Write(BitConverter.GetBytes(n), 0, 4);
                    shown.Append(' ').Append(f.name).Append('=').Append(n);
                }
                else
                {
                    byte[] b = (f.kind == FieldKind.Utf8 ? Encoding.UTF8 : Encoding.ASCII).GetBytes(v);
                    body.Write(BitConverter.GetBytes(b.Length), 0, 4);
                    body.Write(b, 0, b.Length);
                    shown.Append(' ').Append(f.name).Append("=\"").Append(v).Append('"');
                }
            }
            if (body.Length > MAX_BODY)
            {
                Console.Error.WriteLine("pipe-event: body of " + body.Length + " bytes is over the listener's limit of " + MAX_BODY);
                return 1;
            }

            byte[] frame = new byte[4 + body.Length];
            Buffer.BlockCopy(BitConverter.GetBytes((int)body.Length), 0, frame, 0, 4);
            Buffer.BlockCopy(body.ToArray(), 0, frame, 4, (int)body.Length);

            try
            {
                using (NamedPipeClientStream client = new NamedPipeClientStream(".", pipe, PipeDirection.InOut))
                {
                    client.Connect(CONNECT_TIMEOUT);
                    client.Write(frame, 0, frame.Length);
                    client.Flush();
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("pipe-event: cannot write \\\\.\\pipe\\" + pipe + ": " + ex.GetType().Name + ": " + ex.Message);
                return 1;
            }
            Console.WriteLine("sent " + ev.name + " to \\\\.\\pipe\\" + pipe + " (" + frame.Length + " bytes):" + shown);
            return 0;
        }
    }
}
