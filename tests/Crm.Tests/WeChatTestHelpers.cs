using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using com.solvetec.crm.WeixinApp;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// The WeChat window (WeixinChatForm) opened as the program opens it, logged into one WeChat account of the
    /// stand-in WeChat web server (stubs/wechat-server on WeChatSession.Port, started once for the test run and ended with it):
    /// the uin is assigned to admin in 员工微信号, admin logs in, 微信 → 微信客服 opens the window, 添加微信号
    /// shows the QR code, the phone's scan is confirmed at the stand-in, and Open returns once the contacts are in
    /// the 联系人 pane. Dispose logs the account out, closes the window and deletes what the uin left in crmdb.
    /// </summary>
    public sealed class WeChatSession : IDisposable
    {
        /// <summary>The stand-in's port: a free one, so a stand-in left by another run is never answered.</summary>
        public static readonly int Port = freePort();
        private static Process server = null;

        public MainForm main;
        public WeixinChatForm window;
        public WXAccountService account;
        public string uin;

        /// <summary>
        /// A control request to the stand-in (scan?uin=, send?uin=&amp;from=&amp;text=, sent?uin=, …), with a body
        /// POSTed (a picture); its answer, or null.
        /// </summary>
        public static string Control(string what, byte[] body = null)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = System.Text.Encoding.UTF8;
                    string url = "http://127.0.0.1:" + Port + "/control/" + what;
                    return body == null ? wc.DownloadString(url) : System.Text.Encoding.UTF8.GetString(wc.UploadData(url, body));
                }
            }
            catch (WebException)
            {
                return null;
            }
        }

        /// <summary>Runs the window's message loop until done() holds or the seconds pass; returns done().</summary>
        public static bool Pump(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (done())
                    return true;
                Thread.Sleep(20);
            }
            Application.DoEvents();
            return done();
        }

        /// <summary>
        /// The window loads its pages (ff.html, Favorites.html, image/…) from Application.StartupPath, which in a
        /// test run is the test host's folder: the pages the program ships beside crm.exe are copied there (again when they changed).
        /// </summary>
        private static void copyPages()
        {
            string from = Path.Combine(Session.Root, "res/WeChat");
            string to = Application.StartupPath.Replace('\\', '/');
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, f.Substring(from.Length + 1));
                if (File.Exists(target) && File.GetLastWriteTimeUtc(target) >= File.GetLastWriteTimeUtc(f))
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(f, target, true);
            }
        }

        private static int freePort()
        {
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static void startServer()
        {
            copyPages();
            if (server != null && !server.HasExited && Control("state") != null)
                return;
            string exe = Path.Combine(Session.Root, "stubs/wechat-server/bin/Debug/net48/wechat-server.exe");
            if (!File.Exists(exe))
                Process.Start("dotnet", "build \"" + Path.Combine(Session.Root, "stubs/wechat-server/wechat-server.csproj") + "\" -nologo -v q").WaitForExit();
            // the stand-in ends with the test run: a shell watches this process and stops it when the run is gone
            int run = Process.GetCurrentProcess().Id;
            ProcessStartInfo info = new ProcessStartInfo("bash", "-c \"mono '" + exe + "' " + Port + " & p=$!; while kill -0 " + run
                + " 2>/dev/null && kill -0 $p 2>/dev/null; do sleep 1; done; kill $p 2>/dev/null\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            server = Process.Start(info);
            // its request log is read off, so the stand-in never blocks on a full pipe
            server.OutputDataReceived += delegate { };
            server.BeginOutputReadLine();
            for (int i = 0; i < 100 && Control("state") == null; i++)
                Thread.Sleep(100);
        }

        /// <summary>Deletes the rows the account uin left (messages, contacts, their customers, login history…).</summary>
        public static void Clean(string uin)
        {
            foreach (string t in new string[] { "weixin_message", "user_weixin", "weixin_login_history", "weixin_last_contact", "weixin_document", "weixin_group_members", "wx_add_quest_history" })
                Session.Scalar("delete from " + t + " where uin='" + uin + "'");
            Session.Scalar("delete from customer where owner_uin='" + uin + "'");
            Session.Scalar("delete from weixin_rcontact where owner_uin='" + uin + "'");
            Session.Scalar("delete from weixin_money where owner_uin='" + uin + "'");
        }

        /// <summary>
        /// Logs admin into the CRM with uin assigned to owner_user_id (admin is user 1; 0: to nobody) and opens the WeChat window
        /// from the main window's menu, with wx_server pointing at the stand-in. No WeChat login yet.
        /// </summary>
        public static WeChatSession OpenWindow(string uin, int owner_user_id)
        {
            startServer();
            Clean(uin);
            if (owner_user_id > 0)
                Session.Scalar("insert into user_weixin(uin,nick_name,user_id,group_id) values('" + uin + "','客服" + uin + "'," + owner_user_id + ",1)");
            Assert.Null(Session.Login("admin", "admin"));
            ClientConfig cfg = new ClientConfig();
            cfg.wx_server = "http://127.0.0.1:" + Port;
            // the CRM file server that media are copied to (the stand-in answers for it too)
            if (cfg.host.Length == 0)
                cfg.host = "localhost";
            cfg.writeConfig();

            WeChatSession s = new WeChatSession();
            s.uin = uin;
            s.main = new MainForm();
            RunContext.getInstance().application = s.main;
            s.main.Show();
            ToolStripItem item = MenuItem(s.main, "微信客服");
            Assert.NotNull(item);
            item.PerformClick();
            s.window = WeChatRunContext.getInstance().main_form;
            Assert.NotNull(s.window);
            Application.DoEvents();
            return s;
        }

        /// <summary>
        /// The whole entry: the window as OpenWindow opens it, then 添加微信号, the QR code shown in the login
        /// window, the scan confirmed at the stand-in, and the contacts loaded into the 联系人 pane.
        /// </summary>
        public static WeChatSession Open(string uin)
        {
            WeChatSession s = OpenWindow(uin, 1);
            s.account = s.login();
            Assert.NotNull(s.account);
            ListBox friends = (ListBox)s.find("FriendUserListForm", "listFriend");
            Assert.True(Pump(() => s.account.friendCount > 0 && friends.Items.Count > 0, 30),
                "contacts not loaded: synced " + s.account.bSyncContactOK + ", " + s.account.friendCount + " friends, " + friends.Items.Count + " listed");
            // the contacts are saved to weixin_rcontact (their ids) on the account's thread
            Assert.True(Pump(() => s.friend("张三") != null && s.friend("张三").id > 0 && s.friend("客户交流群") != null && s.friend("客户交流群").id > 0, 30), "contacts not saved");
            return s;
        }

        /// <summary>
        /// 添加微信号 → QR code in frmLogin → scan confirmed at the stand-in; returns the account once the
        /// window's account list holds it, or null when it is not there within 30 s.
        /// </summary>
        public WXAccountService login()
        {
            ((Button)find("ScanWeixinForm", "buttonAddWeixin")).PerformClick();
            Form login = null;
            Assert.True(Pump(() =>
            {
                login = OpenForm("frmLogin");
                return login != null && ((PictureBox)login.Controls.Find("pictureBoxQRCode", true)[0]).Image != null;
            }, 15), "no QR code shown");
            Assert.NotNull(Control("scan?uin=" + uin));
            Pump(() => accountOf(uin) != null, 30);
            return accountOf(uin);
        }

        /// <summary>The logged-in account of the window with this uin, or null.</summary>
        public WXAccountService accountOf(string uin)
        {
            foreach (WXAccountService a in window.GetUserList().Values)
                if (a.me != null && a.me.Uin == uin)
                    return a;
            return null;
        }

        /// <summary>A control by name inside the window's pane of the given class (ScanWeixinForm, FriendUserListForm…).</summary>
        public Control find(string paneClass, string name)
        {
            foreach (Control c in window.Controls.Find(name, true))
            {
                for (Control p = c.Parent; p != null; p = p.Parent)
                    if (p.GetType().Name == paneClass)
                        return c;
            }
            return null;
        }

        /// <summary>A friend or group of the account by nick name.</summary>
        public WXUser friend(string nick)
        {
            List<object> all = new List<object>();
            account.getAll("", all);
            foreach (object o in all)
            {
                WXUser u = o as WXUser;
                if (u != null && u.NickName == nick)
                    return u;
            }
            return null;
        }

        public static ToolStripItem MenuItem(MainForm main, string title)
        {
            foreach (ToolStripMenuItem menu in ((MenuStrip)main.Controls.Find("menuStripMain", true)[0]).Items)
                foreach (ToolStripItem item in menu.DropDownItems)
                    if (item.Text == title)
                        return item;
            return null;
        }

        /// <summary>An open top-level form of the given class name (a shown one first), or null.</summary>
        public static Form OpenForm(string className)
        {
            Form hidden = null;
            foreach (Form f in Application.OpenForms)
                if (f.GetType().Name == className && !f.IsDisposed)
                {
                    if (f.Visible)
                        return f;
                    hidden = hidden ?? f;
                }
            return hidden;
        }

        /// <summary>
        /// Runs an action on the thread of a form that another thread shows modally (an alert of the account's
        /// thread); fails when that thread does not answer within 10 s.
        /// </summary>
        public static void OnFormThread(Form f, Action a)
        {
            if (!f.InvokeRequired)
            {
                a();
                return;
            }
            IAsyncResult r = f.BeginInvoke(a);
            Assert.True(Pump(() => r.IsCompleted, 10), f.GetType().Name + "'s thread does not answer");
            f.EndInvoke(r);
        }

        /// <summary>A private field of the program's object (the window's panes, flags…).</summary>
        public static object field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return f.GetValue(o);
            }
            throw new ArgumentException(name);
        }

        public void Dispose()
        {
            try
            {
                List<WXAccountService> all = new List<WXAccountService>(window.GetUserList().Values);
                if (account != null && !all.Contains(account))
                    all.Add(account);
                foreach (WXAccountService a in all)
                    a.stop();
                // each account's thread ends its sync and its save and download queues before the rows are deleted,
                // so nothing it still held is written into the next test's data
                foreach (WXAccountService a in all)
                {
                    Thread t = (Thread)field(a, "mMainThread");
                    Pump(() => t == null || !t.IsAlive, 15);
                }
                List<Form> popups = new List<Form>();
                foreach (Form f in Application.OpenForms)
                {
                    string ns = f.GetType().Namespace ?? "";
                    if (ns.StartsWith("Wechat") || ns.StartsWith("WeChat"))
                        popups.Add(f);
                }
                // the alerts that run on threads of their own are closed on those threads
                foreach (Form f in popups)
                {
                    if (f.InvokeRequired)
                        f.BeginInvoke(new Action(f.Close));
                    else
                        f.Close();
                }
                Pump(() => popups.TrueForAll(f => f.IsDisposed || !f.Visible), 5);
                // hidden first: Mono's TabControl fails painting while its last page goes
                main.Hide();
                window.Close();
                main.Close();
                main.Dispose();
            }
            finally
            {
                Clean(uin);
            }
            Session.AssertNoThreadFault();
        }
    }
}
