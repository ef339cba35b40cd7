// Stand-in for the WeChat web servers: the in-memory state the endpoints answer from (accounts with their self
// user, contacts and group, pending QR logins, sessions, queued received messages and contact changes, what the
// client sent, uploaded and downloadable media, the CRM file server's stored files), the JSON shapes the client
// reads (WXAccountService.initWx / syncContact / processModContactList, WXMsgUtil.createMsgByJson) and the
// generated pictures (QR code, avatars, message images).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace WechatServerStub
{
    /// <summary>
    /// A WeChat user: the self user, a friend ("@..."), a group ("@@...", with Members) or a group member who is
    /// no friend.
    /// </summary>
    public class Contact
    {
        public string UserName;
        public string NickName = "";
        public string Alias = "";
        public string RemarkName = "";
        public string PYQuanPin = "";
        public string Signature = "";
        public string Province = "";
        public string City = "";
        public long Uin;
        public int Sex;
        public int ContactFlag = 3;
        public int VerifyFlag;
        public int Statues = 1;
        public int IsOwner;
        public long AttrStatus;
        public string EncryChatRoomId = "";
        public List<Contact> Members;
        public int seq = 1;

        public bool isGroup
        {
            get { return Members != null; }
        }
    }

    /// <summary>
    /// Bytes the server can serve: a received message's image/voice/video/file, an upload, a sent image.
    /// </summary>
    public class Media
    {
        public byte[] data;
        public byte[] thumb;
        public string type = "application/octet-stream";
        public string name = "";
    }

    public class Session
    {
        public string sid;
        public string skey;
        public string pass_ticket;
        public string data_ticket;
        public Account account;
    }

    public class PendingLogin
    {
        public const int WAITING = 0, SCANNED = 1, CONFIRMING = 2, DONE = 3;
        public string uuid;
        public string uin;
        public string ticket;
        public int state;
    }

    public class CrmFile
    {
        public int id;
        public string name;
        public byte[] data;
        public JObject fields;
    }

    public class Account
    {
        public string uin;
        public Contact self;
        public List<Contact> contacts = new List<Contact>();
        public List<JObject> inbox = new List<JObject>();
        public List<Contact> modified = new List<Contact>();
        public List<string> deleted = new List<string>();
        public List<JObject> sent = new List<JObject>();
        // Friend requests not yet accepted: the asker's UserName and ticket.
        public Dictionary<string, string> requests = new Dictionary<string, string>();
        public bool logout;
        public int sync_val = 1;
        public Session session;

        public bool hasNews
        {
            get { return logout || inbox.Count > 0 || modified.Count > 0 || deleted.Count > 0; }
        }

        /// <summary>
        /// A friend or group of this account by UserName, NickName, RemarkName or Alias; null when none.
        /// </summary>
        public Contact find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            foreach (Contact c in contacts)
                if (c.UserName == name)
                    return c;
            foreach (Contact c in contacts)
                if (c.NickName == name || c.RemarkName == name || c.Alias == name)
                    return c;
            return null;
        }

        public void touch(Contact c)
        {
            if (!modified.Contains(c))
                modified.Add(c);
        }
    }

    public static class State
    {
        public static readonly object S = new object();
        public static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        public static readonly Dictionary<string, Contact> users = new Dictionary<string, Contact>();
        public static readonly List<PendingLogin> logins = new List<PendingLogin>();
        public static readonly List<Session> sessions = new List<Session>();
        public static readonly Dictionary<string, Media> msg_media = new Dictionary<string, Media>();
        public static readonly Dictionary<string, Media> uploads = new Dictionary<string, Media>();
        public static readonly Dictionary<string, byte[]> icons = new Dictionary<string, byte[]>();
        public static readonly SortedDictionary<int, CrmFile> crm_files = new SortedDictionary<int, CrmFile>();
        private static readonly Random rnd = new Random();
        private static long last_msg_id = 1000000000000000000L + DateTime.UtcNow.Ticks % 1000000000000L * 1000;

        public static string hex(int n)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < n; i++)
                sb.Append("0123456789abcdef"[rnd.Next(16)]);
            return sb.ToString();
        }

        public static string alnum(int n)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < n; i++)
                sb.Append(chars[rnd.Next(chars.Length)]);
            return sb.ToString();
        }

        public static long randomUin()
        {
            return 1000000000L + rnd.Next(1, 1000000000);
        }

        public static string nextMsgId()
        {
            last_msg_id += 1 + rnd.Next(1000);
            return last_msg_id.ToString();
        }

        public static long unixTime()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        public static Contact newUser(string nick, string py, string alias, int sex, string province, string city, string signature)
        {
            Contact c = new Contact();
            c.UserName = "@" + hex(32);
            c.NickName = nick;
            c.PYQuanPin = py;
            c.Alias = alias ?? "";
            c.Sex = sex;
            c.Province = province;
            c.City = city;
            c.Signature = signature;
            c.Uin = randomUin();
            c.AttrStatus = 33554432 + rnd.Next(1 << 20);
            users[c.UserName] = c;
            return c;
        }

        public static Contact newGroup(string nick, List<Contact> members)
        {
            Contact g = new Contact();
            g.UserName = "@@" + hex(64);
            g.NickName = nick;
            g.EncryChatRoomId = "@" + hex(32);
            g.Members = members;
            users[g.UserName] = g;
            return g;
        }

        /// <summary>
        /// Pinyin of an ASCII nick name (its letters, lower case); "" for other names.
        /// </summary>
        public static string pinyin(string nick)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in nick)
                if (ch < 128 && char.IsLetter(ch))
                    sb.Append(char.ToLowerInvariant(ch));
            return sb.ToString();
        }

        /// <summary>
        /// The account of a first scan: a self user, three friends and a group of the self user, two friends and a
        /// member who is no friend.
        /// </summary>
        public static Account createAccount(string uin, string nick)
        {
            Account a = new Account();
            a.uin = uin;
            a.self = newUser(nick ?? "客服" + uin, "kefu" + uin, "", 1, "广东", "广州", "");
            long n;
            if (long.TryParse(uin, out n))
                a.self.Uin = n;
            Contact f1 = newUser("张三", "zhangsan", "zhangsan_2018", 1, "广东", "深圳", "做事认真");
            Contact f2 = newUser("李四", "lisi", "lisi-88", 2, "北京", "海淀", "");
            Contact f3 = newUser("王五", "wangwu", "", 1, "上海", "浦东", "");
            Contact stranger = newUser("赵六", "zhaoliu", "", 2, "", "", "");
            Contact g = newGroup("客户交流群", new List<Contact>() { a.self, f1, f2, stranger });
            a.contacts.AddRange(new Contact[] { f1, f2, f3, g });
            accounts[uin] = a;
            return a;
        }

        // ---- JSON shapes ----

        public static string headImgUrl(Contact c, Session s)
        {
            string page = c.isGroup ? "webwxgetheadimg" : "webwxgeticon";
            return "/cgi-bin/mmwebwx-bin/" + page + "?seq=" + c.seq + "&username=" + c.UserName + "&skey=" + (s == null ? "" : s.skey);
        }

        public static JObject memberJson(Contact m, Contact group)
        {
            JObject j = new JObject();
            j["Uin"] = m.Uin;
            j["UserName"] = m.UserName;
            j["NickName"] = m.NickName;
            j["AttrStatus"] = m.AttrStatus;
            j["PYInitial"] = "";
            j["PYQuanPin"] = m.PYQuanPin;
            j["RemarkPYInitial"] = "";
            j["RemarkPYQuanPin"] = "";
            j["MemberStatus"] = 0;
            j["DisplayName"] = "";
            j["KeyWord"] = "";
            // Ends in "&skey=": WXProtocol.getGroupInfo appends the session skey.
            j["HeadImgUrl"] = "/cgi-bin/mmwebwx-bin/webwxgeticon?seq=0&username=" + m.UserName + "&chatroomid=" + group.EncryChatRoomId + "&skey=";
            j["Alias"] = m.Alias;
            j["City"] = m.City;
            j["Province"] = m.Province;
            j["Signature"] = m.Signature;
            j["RemarkName"] = "";
            return j;
        }

        public static JObject contactJson(Contact c, Session s)
        {
            JObject j = new JObject();
            j["Uin"] = c.Uin;
            j["UserName"] = c.UserName;
            j["NickName"] = c.NickName;
            j["HeadImgUrl"] = headImgUrl(c, s);
            j["ContactFlag"] = c.ContactFlag;
            JArray members = new JArray();
            if (c.Members != null)
                foreach (Contact m in c.Members)
                    members.Add(memberJson(m, c));
            j["MemberCount"] = members.Count;
            j["MemberList"] = members;
            j["RemarkName"] = c.RemarkName;
            j["HideInputBarFlag"] = 0;
            j["Sex"] = c.Sex;
            j["Signature"] = c.Signature;
            j["VerifyFlag"] = c.VerifyFlag;
            j["OwnerUin"] = 0;
            j["PYInitial"] = "";
            j["PYQuanPin"] = c.PYQuanPin;
            j["RemarkPYInitial"] = "";
            j["RemarkPYQuanPin"] = "";
            j["StarFriend"] = 0;
            j["AppAccountFlag"] = 0;
            j["Statues"] = c.Statues;
            j["AttrStatus"] = c.AttrStatus;
            j["Province"] = c.Province;
            j["City"] = c.City;
            j["Alias"] = c.Alias;
            j["SnsFlag"] = 0;
            j["UniFriend"] = 0;
            j["DisplayName"] = "";
            j["ChatRoomId"] = 0;
            j["KeyWord"] = "";
            j["EncryChatRoomId"] = c.EncryChatRoomId;
            j["IsOwner"] = c.IsOwner;
            return j;
        }

        public static JObject syncKey(Account a)
        {
            JArray list = new JArray();
            foreach (int key in new int[] { 1, 2, 3, 1000 })
            {
                JObject k = new JObject();
                k["Key"] = key;
                k["Val"] = 650000000 + a.sync_val * 10 + (key == 1000 ? 0 : key);
                list.Add(k);
            }
            JObject j = new JObject();
            j["Count"] = list.Count;
            j["List"] = list;
            return j;
        }

        public static JObject baseResponse(int ret)
        {
            JObject j = new JObject();
            j["Ret"] = ret;
            j["ErrMsg"] = "";
            return j;
        }

        /// <summary>
        /// A received message as webwxsync lists it in AddMsgList.
        /// </summary>
        public static JObject newMessage(string from, string to, int type, string content)
        {
            string id = nextMsgId();
            JObject m = new JObject();
            m["MsgId"] = id;
            m["FromUserName"] = from;
            m["ToUserName"] = to;
            m["MsgType"] = type;
            m["Content"] = content;
            m["Status"] = 3;
            m["ImgStatus"] = type == 3 ? 2 : 1;
            m["CreateTime"] = unixTime();
            m["VoiceLength"] = 0;
            m["PlayLength"] = 0;
            m["FileName"] = "";
            m["FileSize"] = "";
            m["MediaId"] = "";
            m["Url"] = "";
            m["AppMsgType"] = 0;
            m["StatusNotifyCode"] = 0;
            m["StatusNotifyUserName"] = "";
            JObject rec = new JObject();
            foreach (string k in new string[] { "UserName", "NickName", "Province", "City", "Content", "Signature", "Alias", "Ticket" })
                rec[k] = "";
            foreach (string k in new string[] { "QQNum", "Scene", "VerifyFlag", "AttrStatus", "Sex", "OpCode" })
                rec[k] = 0;
            m["RecommendInfo"] = rec;
            m["ForwardFlag"] = 0;
            JObject app = new JObject();
            app["AppID"] = "";
            app["Type"] = 0;
            m["AppInfo"] = app;
            m["HasProductId"] = 0;
            m["Ticket"] = "";
            m["ImgHeight"] = 0;
            m["ImgWidth"] = 0;
            m["SubMsgType"] = 0;
            m["NewMsgId"] = long.Parse(id);
            m["OriContent"] = "";
            m["EncryFileName"] = "";
            return m;
        }

        /// <summary>
        /// The XML of a media message as the web client receives it: angle brackets escaped, quotes kept.
        /// </summary>
        public static string escapedXml(string xml)
        {
            return xml.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        public static string md5(byte[] b)
        {
            using (MD5 m = MD5.Create())
                return BitConverter.ToString(m.ComputeHash(b)).Replace("-", "").ToLowerInvariant();
        }

        // ---- pictures ----

        private static Color colorOf(string key)
        {
            byte[] h;
            using (MD5 m = MD5.Create())
                h = m.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
            return Color.FromArgb(40 + h[0] % 160, 40 + h[1] % 160, 40 + h[2] % 160);
        }

        private static byte[] encode(Bitmap bmp, ImageFormat fmt)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, fmt);
                return ms.ToArray();
            }
        }

        private static void drawLabel(Graphics g, string text, RectangleF box, float size)
        {
            if (string.IsNullOrEmpty(text))
                return;
            try
            {
                using (Font f = new Font(FontFamily.GenericSansSerif, size, FontStyle.Bold, GraphicsUnit.Pixel))
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    g.DrawString(text, f, Brushes.White, box, sf);
                }
            }
            catch (Exception)
            {
                // No usable font: the picture keeps its colour alone.
            }
        }

        /// <summary>
        /// The login QR picture: the bits of the uuid's MD5 as black and white squares on a 21x21 grid with the three
        /// corner marks; it is not a scannable QR code.
        /// </summary>
        public static byte[] qrPng(string uuid)
        {
            byte[] bits;
            using (MD5 m = MD5.Create())
                bits = m.ComputeHash(Encoding.ASCII.GetBytes(uuid));
            const int n = 21, cell = 8, quiet = 4;
            int size = (n + 2 * quiet) * cell;
            using (Bitmap bmp = new Bitmap(size, size))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                int bit = 0;
                for (int y = 0; y < n; y++)
                    for (int x = 0; x < n; x++)
                    {
                        bool black;
                        int fx = x < 7 ? x : x >= n - 7 ? x - (n - 7) : -1;
                        int fy = y < 7 ? y : y >= n - 7 ? y - (n - 7) : -1;
                        if (fx >= 0 && fy >= 0 && !(x >= n - 7 && y >= n - 7))
                        {
                            int d = Math.Min(Math.Min(fx, fy), Math.Min(6 - fx, 6 - fy));
                            black = d != 1;
                        }
                        else
                        {
                            black = ((bits[(bit / 8) % bits.Length] >> (bit % 8)) & 1) == 1;
                            bit++;
                        }
                        if (black)
                            g.FillRectangle(Brushes.Black, (quiet + x) * cell, (quiet + y) * cell, cell, cell);
                    }
                return encode(bmp, ImageFormat.Png);
            }
        }

        /// <summary>
        /// An avatar: a square in a colour of the user name with the nick name's first letter.
        /// </summary>
        public static byte[] avatarPng(Contact c)
        {
            byte[] png;
            if (icons.TryGetValue(c.UserName, out png))
                return png;
            using (Bitmap bmp = new Bitmap(132, 132))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(colorOf(c.UserName));
                string nick = c.NickName ?? "";
                drawLabel(g, nick.Length > 0 ? nick.Substring(0, 1) : "", new RectangleF(0, 0, 132, 132), 64);
                png = encode(bmp, ImageFormat.Png);
            }
            icons[c.UserName] = png;
            return png;
        }

        /// <summary>
        /// A received picture (JPEG, width x height) showing the message text.
        /// </summary>
        public static byte[] pictureJpeg(string text, int width, int height)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                using (LinearGradientBrush b = new LinearGradientBrush(new Rectangle(0, 0, width, height), colorOf(text), Color.White, 45f))
                    g.FillRectangle(b, 0, 0, width, height);
                drawLabel(g, text, new RectangleF(0, 0, width, height), height / 8f);
                return encode(bmp, ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// A JPEG thumbnail of given image bytes no wider than 120 pixels; null when the bytes are no picture.
        /// </summary>
        public static byte[] thumbnail(byte[] data, out int width, out int height)
        {
            width = height = 0;
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                using (Image img = Image.FromStream(ms))
                {
                    width = Math.Min(120, img.Width);
                    height = Math.Max(1, img.Height * width / img.Width);
                    using (Bitmap bmp = new Bitmap(width, height))
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.DrawImage(img, 0, 0, width, height);
                        return encode(bmp, ImageFormat.Jpeg);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
