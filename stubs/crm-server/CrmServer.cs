// Stand-in for the CRM event server that RunContext.client talks to (ClientConfig host:port), and for the
// Android/USB phone helper that RunContext.connect_adb writes to (port 9999). It reads the client's frames
// (20-byte EventHead + MessageBlock body), prints one line per frame with the decoded fields, and relays the
// internal-message event (SMS_EVENT 1004) into the client's sms_pipe when the addressee's client is connected (its
// heartbeats name the user), so the addressee's pop-up opens.
// It dials no phone and sends no replies.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CrmServerStub
{
    /// <summary>
    /// The 20-byte little-endian frame header: command_id, version_id, err_code, need_response, body_size.
    /// </summary>
    public class FrameHead
    {
        public const int SIZE = 20;
        public int command_id;
        public int version_id;
        public int err_code;
        public int need_response;
        public uint body_size;

        public static FrameHead parse(byte[] b)
        {
            FrameHead h = new FrameHead();
            h.command_id = BitConverter.ToInt32(b, 0);
            h.version_id = BitConverter.ToInt32(b, 4);
            h.err_code = BitConverter.ToInt32(b, 8);
            h.need_response = BitConverter.ToInt32(b, 12);
            h.body_size = BitConverter.ToUInt32(b, 16);
            return h;
        }
    }

    /// <summary>
    /// Reads the fields of a body: ints are 4 bytes LE, strings are int length + bytes.
    /// Throws FormatException when a field runs past the end.
    /// </summary>
    public class BodyReader
    {
        private readonly byte[] _b;
        private int _ptr;

        public BodyReader(byte[] b)
        {
            _b = b;
            _ptr = 0;
        }

        public int remaining()
        {
            return _b.Length - _ptr;
        }

        public int getInt()
        {
            if (remaining() < 4)
                throw new FormatException("int past end at " + _ptr);
            int v = BitConverter.ToInt32(_b, _ptr);
            _ptr += 4;
            return v;
        }

        public byte[] getBytes()
        {
            int len = getInt();
            if (len < 0 || len > remaining())
                throw new FormatException("string length " + len + " at " + (_ptr - 4) + " past end");
            byte[] r = new byte[len];
            Buffer.BlockCopy(_b, _ptr, r, 0, len);
            _ptr += len;
            return r;
        }

        public string getAscii()
        {
            return Encoding.ASCII.GetString(getBytes());
        }

        public string getUtf8()
        {
            return Encoding.UTF8.GetString(getBytes());
        }

        public byte[] rest()
        {
            byte[] r = new byte[remaining()];
            Buffer.BlockCopy(_b, _ptr, r, 0, r.Length);
            _ptr = _b.Length;
            return r;
        }
    }

    /// <summary>
    /// Builds a body: ints 4 bytes LE, strings int length + bytes.
    /// </summary>
    public class BodyWriter
    {
        private readonly MemoryStream _ms = new MemoryStream();

        public void add(int v)
        {
            _ms.Write(BitConverter.GetBytes(v), 0, 4);
        }

        public void addUtf8(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s ?? "");
            add(b.Length);
            _ms.Write(b, 0, b.Length);
        }

        public byte[] toBytes()
        {
            return _ms.ToArray();
        }
    }

    public class Program
    {
        public const int DAIL_EVENT = 1001;
        public const int SMS_EVENT = 1004;
        public const int FILE_DOWNLOAD_EVENT = 1007;
        public const int MOBILE_SMS_SEND_EVENT = 1010;
        public const int FILE_DELETE_EVENT = 1013;
        public const int HEARTBEAT_EVENT = 1017;
        public const int STOP_WORD_ANSWER = 2010;

        // RunContext.sms_pipe_name is "\\.\pipe\sms_pipe"; System.IO.Pipes takes the bare name.
        public const string SMS_PIPE = "sms_pipe";
        private const int PIPE_CONNECT_TIMEOUT = 5000;
        // Larger bodies are taken for a broken stream.
        private const uint MAX_BODY = 16 * 1024 * 1024;

        private static readonly object out_lock = new object();
        private static readonly Queue<byte[]> relay_queue = new Queue<byte[]>();
        // user ids of the connected clients, as their heartbeats name them: the addressees a message reaches
        private static readonly Dictionary<string, int> online_users = new Dictionary<string, int>();

        public static int Main(string[] args)
        {
            StreamWriter stdout = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false));
            stdout.AutoFlush = true;
            Console.SetOut(stdout);

            int port = 9800;
            int adb_port = 9999;
            if (args.Length > 0 && (args[0] == "-h" || args[0] == "--help" || args[0] == "/?"))
            {
                Console.WriteLine("usage: crm-server [port] [adb_port]   (defaults 9800 and 9999)");
                return 0;
            }
            if ((args.Length > 0 && !int.TryParse(args[0], out port)) || (args.Length > 1 && !int.TryParse(args[1], out adb_port)))
            {
                Console.WriteLine("usage: crm-server [port] [adb_port]   (defaults 9800 and 9999)");
                return 1;
            }

            TcpListener crm;
            try
            {
                crm = new TcpListener(IPAddress.Loopback, port);
                crm.Start();
            }
            catch (Exception ex)
            {
                say("cannot listen on 127.0.0.1:" + port + ": " + ex.Message);
                return 1;
            }
            TcpListener adb = null;
            try
            {
                adb = new TcpListener(IPAddress.Loopback, adb_port);
                adb.Start();
            }
            catch (Exception ex)
            {
                say("cannot listen on adb port 127.0.0.1:" + adb_port + ": " + ex.Message);
                adb = null;
            }

            Thread relay = new Thread(relayLoop);
            relay.IsBackground = true;
            relay.Start();

            if (adb != null)
            {
                TcpListener a = adb;
                Thread t = new Thread(() => acceptLoop(a, true));
                t.IsBackground = true;
                t.Start();
            }
            say("crm-server listening on 127.0.0.1:" + port + (adb != null ? " and adb 127.0.0.1:" + adb_port : ""));
            acceptLoop(crm, false);
            return 0;
        }

        private static void say(string line)
        {
            lock (out_lock)
            {
                Console.WriteLine(line);
                Console.Out.Flush();
            }
        }

        private static void acceptLoop(TcpListener listener, bool is_adb)
        {
            while (true)
            {
                TcpClient c;
                try
                {
                    c = listener.AcceptTcpClient();
                }
                catch (Exception ex)
                {
                    say("accept failed: " + ex.Message);
                    Thread.Sleep(500);
                    continue;
                }
                Thread t = new Thread(() => clientLoop(c, is_adb));
                t.IsBackground = true;
                t.Start();
            }
        }

        private static bool readExactly(Stream s, byte[] buf, int len)
        {
            int got = 0;
            while (got < len)
            {
                int n = s.Read(buf, got, len - got);
                if (n <= 0)
                    return false;
                got += n;
            }
            return true;
        }

        private static void clientLoop(TcpClient c, bool is_adb)
        {
            string who = (is_adb ? "adb " : "crm ") + c.Client.RemoteEndPoint;
            say("connect " + who);
            try
            {
                NetworkStream s = c.GetStream();
                byte[] hb = new byte[FrameHead.SIZE];
                while (true)
                {
                    if (!readExactly(s, hb, FrameHead.SIZE))
                        break;
                    FrameHead head = FrameHead.parse(hb);
                    string line = "frame " + head.command_id + " v" + head.version_id + " need_response=" + head.need_response + " body=" + head.body_size;
                    if (head.err_code != 0)
                        line += " err_code=" + head.err_code;
                    if (head.body_size > MAX_BODY)
                    {
                        say(line + " body too large, closing");
                        break;
                    }
                    byte[] body = new byte[head.body_size];
                    if (!readExactly(s, body, body.Length))
                    {
                        say(line + " short body, closing");
                        break;
                    }
                    say(line + " " + (is_adb ? decodeAdb(body) : decode(head, body)));
                    if (!is_adb && head.command_id == HEARTBEAT_EVENT && body.Length >= 8)
                        lock (online_users)
                            online_users[who] = BitConverter.ToInt32(body, 4);
                    if (!is_adb && head.command_id == SMS_EVENT)
                        queueSmsRelay(body);
                }
            }
            catch (Exception ex)
            {
                say("error " + who + ": " + ex.Message);
            }
            finally
            {
                c.Close();
                lock (online_users)
                    online_users.Remove(who);
            }
            say("close " + who);
        }

        // ---- decoding ----

        private static string quote(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char ch in s)
            {
                switch (ch)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (ch < ' ')
                            sb.Append("\\x").Append(((int)ch).ToString("x2"));
                        else
                            sb.Append(ch);
                        break;
                }
            }
            return sb.Append('"').ToString();
        }

        private static string hex(byte[] b)
        {
            const int MAX = 4096;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < b.Length && i < MAX; i++)
                sb.Append(b[i].ToString("x2"));
            if (b.Length > MAX)
                sb.Append("...");
            return sb.ToString();
        }

        /// <summary>
        /// The leading int of every body: the senders set it to body_size - 4 (except 1010, see decode).
        /// </summary>
        private static string lengthNote(int len, byte[] body)
        {
            return len == body.Length - 4 ? "" : " len=" + len + "(body-4=" + (body.Length - 4) + ")";
        }

        private static string tail(BodyReader r)
        {
            if (r.remaining() == 0)
                return "";
            return " trailing=" + hex(r.rest());
        }

        private static string decode(FrameHead head, byte[] body)
        {
            BodyReader r = new BodyReader(body);
            try
            {
                switch (head.command_id)
                {
                    case DAIL_EVENT:
                        {
                            // CustomerDetailForm2 (HistoryAndDial, StatusSmsWeixin), CustomerCallForm, TelephoneBusyCallForm, MobileMyRecvSmsListForm
                            int len = r.getInt();
                            string telephone = r.getAscii();
                            int user_id = r.getInt();
                            int customer_id = r.getInt();
                            int channel_id = r.getInt();
                            int group_id = r.getInt();
                            return "DAIL_EVENT telephone=" + quote(telephone) + " user_id=" + user_id + " customer_id=" + customer_id
                                + " channel_id=" + channel_id + " group_id=" + group_id + lengthNote(len, body) + tail(r);
                        }
                    case SMS_EVENT:
                        {
                            // internal message: the list/realloc/import forms, CustomerCallForm, TelephoneBusyCallForm ...
                            int len = r.getInt();
                            int from_user_id = r.getInt();
                            int to_user_id = r.getInt();
                            string org_file_name = r.getUtf8();
                            string attach = r.getUtf8();
                            string bill_sn = r.getUtf8();
                            return "SMS_EVENT from_user_id=" + from_user_id + " to_user_id=" + to_user_id + " org_file_name=" + quote(org_file_name)
                                + " attach=" + quote(attach) + " bill_sn=" + quote(bill_sn) + lengthNote(len, body) + tail(r);
                        }
                    case FILE_DOWNLOAD_EVENT:
                        {
                            // NewSmsForm: org_file_name + attach; DocumentModifyForm: org_file_name + save_file_name
                            int len = r.getInt();
                            string org_file_name = r.getUtf8();
                            string save_file_name = r.getUtf8();
                            return "FILE_DOWNLOAD_EVENT org_file_name=" + quote(org_file_name) + " save_file_name=" + quote(save_file_name)
                                + lengthNote(len, body) + tail(r);
                        }
                    case MOBILE_SMS_SEND_EVENT:
                        {
                            // MobileSendSmsListForm, MobileSendSmsGroupListForm. Their length field counts 4 bytes more
                            // than the fields, and body_size 4 more again, so 4 zero bytes trail the content.
                            int len = r.getInt();
                            int sms_id = r.getInt();
                            int user_id = r.getInt();
                            string telephone = r.getUtf8();
                            string content = r.getUtf8();
                            string text = urlDecode936(content);
                            return "MOBILE_SMS_SEND_EVENT sms_id=" + sms_id + " user_id=" + user_id + " telephone=" + quote(telephone)
                                + " content=" + quote(content) + (text != null ? " content_text=" + quote(text) : "")
                                + lengthNote(len, body) + tail(r);
                        }
                    case FILE_DELETE_EVENT:
                        {
                            // CustomerDetailForm2.Edit, CallTelphoneMyGroupListForm
                            int len = r.getInt();
                            string file_name = r.getAscii();
                            return "FILE_DELETE_EVENT file_name=" + quote(file_name) + lengthNote(len, body) + tail(r);
                        }
                    case HEARTBEAT_EVENT:
                        {
                            // SocketCheckThread
                            int len = r.getInt();
                            int user_id = r.getInt();
                            return "HEARTBEAT_EVENT user_id=" + user_id + lengthNote(len, body) + tail(r);
                        }
                    case STOP_WORD_ANSWER:
                        {
                            // StopWordSendAnswer
                            int len = r.getInt();
                            int send_user_id = r.getInt();
                            int reciver_user_id = r.getInt();
                            int msg_id = r.getInt();
                            int is_agree = r.getInt();
                            string advice_content = r.getUtf8();
                            string uin = r.getUtf8();
                            return "STOP_WORD_ANSWER send_user_id=" + send_user_id + " reciver_user_id=" + reciver_user_id + " msg_id=" + msg_id
                                + " is_agree=" + is_agree + " advice_content=" + quote(advice_content) + " uin=" + quote(uin)
                                + lengthNote(len, body) + tail(r);
                        }
                    default:
                        return "hex=" + hex(body);
                }
            }
            catch (FormatException ex)
            {
                return "undecodable (" + ex.Message + ") hex=" + hex(body);
            }
        }

        /// <summary>
        /// Phone-helper frames (8001 from CustomerDetailForm2.StatusSmsWeixin, EventType.COMMAND_WEIXIN_ADD_CONTACT_REQ from
        /// CustomerMePersonListForm.Menus) share one layout: len, device_id (ASCII), cmd, then for cmd 2 / 5
        /// customer_id and a UTF-8 vCard / telephone.
        /// </summary>
        private static string decodeAdb(byte[] body)
        {
            BodyReader r = new BodyReader(body);
            try
            {
                int len = r.getInt();
                string device_id = r.getAscii();
                int cmd = r.getInt();
                string line = "ADB device_id=" + quote(device_id) + " cmd=" + cmd;
                if (r.remaining() > 0)
                {
                    int customer_id = r.getInt();
                    string text = r.getUtf8();
                    string name = cmd == 2 ? "vcard" : cmd == 5 ? "telephone" : "text";
                    line += " customer_id=" + customer_id + " " + name + "=" + quote(text);
                }
                return line + lengthNote(len, body) + tail(r);
            }
            catch (FormatException ex)
            {
                return "undecodable (" + ex.Message + ") hex=" + hex(body);
            }
        }

        /// <summary>
        /// The mobile SMS content is URL-encoded from code page 936; shows the text when Mono has that code page.
        /// </summary>
        private static string urlDecode936(string s)
        {
            if (s.IndexOf('%') < 0 && s.IndexOf('+') < 0)
                return null;
            try
            {
                MemoryStream ms = new MemoryStream();
                for (int i = 0; i < s.Length; i++)
                {
                    char ch = s[i];
                    if (ch == '+')
                        ms.WriteByte((byte)' ');
                    else if (ch == '%' && i + 2 < s.Length)
                    {
                        ms.WriteByte(Convert.ToByte(s.Substring(i + 1, 2), 16));
                        i += 2;
                    }
                    else
                        ms.WriteByte((byte)ch);
                }
                return Encoding.GetEncoding(936).GetString(ms.ToArray());
            }
            catch (Exception)
            {
                return null;
            }
        }

        // ---- relay of SMS_EVENT into sms_pipe ----

        private static void queueSmsRelay(byte[] body)
        {
            BodyReader r = new BodyReader(body);
            BodyWriter w = new BodyWriter();
            try
            {
                r.getInt();
                w.add(r.getInt());      // from_user_id
                int to_user_id = r.getInt();
                w.add(to_user_id);
                w.addUtf8(r.getUtf8()); // org_file_name
                w.addUtf8(r.getUtf8()); // attach
                w.addUtf8(r.getUtf8()); // bill_sn
            }
            catch (FormatException)
            {
                say("relay sms skipped: body undecodable");
                return;
            }
            lock (online_users)
            {
                if (!online_users.ContainsValue(BitConverter.ToInt32(w.toBytes(), 4)))
                {
                    say("relay sms skipped: addressee not connected");
                    return;
                }
            }
            lock (relay_queue)
            {
                relay_queue.Enqueue(w.toBytes());
                Monitor.Pulse(relay_queue);
            }
        }

        /// <summary>
        /// One relay at a time, in arrival order: SmsCheckThread serves one client per connection and sleeps
        /// a second between them.
        /// </summary>
        private static void relayLoop()
        {
            while (true)
            {
                byte[] body;
                lock (relay_queue)
                {
                    while (relay_queue.Count == 0)
                        Monitor.Wait(relay_queue);
                    body = relay_queue.Dequeue();
                }
                int to_user_id = BitConverter.ToInt32(body, 4);
                try
                {
                    using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", SMS_PIPE, PipeDirection.InOut))
                    {
                        pipe.Connect(PIPE_CONNECT_TIMEOUT);
                        byte[] frame = new byte[4 + body.Length];
                        Buffer.BlockCopy(BitConverter.GetBytes(body.Length), 0, frame, 0, 4);
                        Buffer.BlockCopy(body, 0, frame, 4, body.Length);
                        pipe.Write(frame, 0, frame.Length);
                        pipe.Flush();
                    }
                    say("relay sms to_user_id=" + to_user_id + " -> \\\\.\\pipe\\" + SMS_PIPE + " ok (" + (4 + body.Length) + " bytes)");
                }
                catch (Exception ex)
                {
                    say("relay sms to_user_id=" + to_user_id + " -> \\\\.\\pipe\\" + SMS_PIPE + " failed: " + ex.Message);
                }
            }
        }
    }
}
