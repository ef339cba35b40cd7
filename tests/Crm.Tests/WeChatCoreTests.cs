using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using com.solvetec.crm.WeixinApp;
using Newtonsoft.Json.Linq;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// The WeChat web server stand-in (stubs/wechat-server) on its own port (and on 90) for the WeChat core tests;
    /// wx_server in the session's Config.cfg points the client at it.
    /// </summary>
    public class WechatServerFixture : IDisposable
    {
        public const int Port = 9811;
        public readonly Process server;
        public readonly List<string> log = new List<string>();

        public WechatServerFixture()
        {
            string exe = Path.Combine(Session.Root, "stubs/wechat-server/bin/Debug/net48/wechat-server.exe");
            if (!File.Exists(exe))
            {
                Process.Start("dotnet", "build \"" + Path.Combine(Session.Root, "stubs/wechat-server/wechat-server.csproj") + "\" -nologo -v q").WaitForExit();
            }
            // 90: the CRM file server that the program's downloads name
            server = Session.StartStub("wechat-server", Port + " 90");
            // Its request log is read off, so the stand-in never blocks on a full pipe.
            server.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (log) log.Add(e.Data); };
            server.BeginOutputReadLine();
            for (int i = 0; i < 100 && WeChatStandIn.Control("state") == null; i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            try
            {
                server.Kill();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Listens to an account as WeixinChatForm does: it adds the account to the manager once the self
    /// user is known, refuses the login when the uin is not the CRM user's (the check ErrorAlertForm
    /// makes) and records the logout as the form does.
    /// </summary>
    public class WeChatCoreListener : IWXAccountListener
    {
        public readonly WXAccountManager mgr = new WXAccountManager();
        public readonly ManualResetEvent qr = new ManualResetEvent(false);
        public readonly ManualResetEvent loginDone = new ManualResetEvent(false);
        public readonly ManualResetEvent loggedOut = new ManualResetEvent(false);
        public readonly ManualResetEvent selfInfo = new ManualResetEvent(false);
        public int loginError = 1;
        public readonly List<WXMsg> messages = new List<WXMsg>();

        public void onGetQRCode(Image qrCodeImage, IWXAccountService was) { if (qrCodeImage != null) qr.Set(); }
        public void onUserScanQRCode(Image img, IWXAccountService was) { }

        public void onGetSelfInfo(WXUser me, IWXAccountService was)
        {
            mgr.add((WXAccountService)was);
            selfInfo.Set();
        }

        public void onLoginResult(int nError, IWXAccountService was)
        {
            loginError = nError;
            loginDone.Set();
            if (nError != 0)
                was.removeListener(this);
        }

        public void onGetLatestContract(List<WXUser> latest, IWXAccountService was) { }
        public void onGetAllContract(List<object> lst, IWXAccountService was) { }

        public void onNewMessage(WXMsg msg, IWXAccountService was)
        {
            lock (messages)
                messages.Add(msg);
        }

        public void onWXLogOut(IWXAccountService was)
        {
            was.saveLoginInfo(was.me, 1, 1, was.getLogOutInt());
            mgr.remove(was.me.UserName);
            was.removeListener(this);
            was.stop();
            loggedOut.Set();
        }

        public void onGetNewUser(WXUser newUser, IWXAccountService was) { }
        public void onLogMessage(string strModule, string msg) { }

        public int onWeixinInitComplete(IWXAccountService was)
        {
            UserWeixinInfo info = new UserWeixinInfo();
            int owner = new UserWeixinDB().getUserIdAndNumberByUin(was.me.Uin, info);
            return owner != 0 && owner == was.me.User_id ? 0 : -1;
        }

        public void onGetSelfWeixinAlias(WXUser me) { }
        public void onGetBackFriendList(List<WXUser> latest, IWXAccountService was) { }
        public void onCheckQRCode(WXMsgImage msg) { }
    }

    public static class WeChatStandIn
    {
        /// <summary>
        /// A control request to the stand-in; its answer, or null when it refused or is not up.
        /// </summary>
        public static string Control(string what)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = System.Text.Encoding.UTF8;
                    return wc.DownloadString("http://127.0.0.1:" + WechatServerFixture.Port + "/control/" + what);
                }
            }
            catch (WebException)
            {
                return null;
            }
        }

        /// <summary>
        /// Whether the stand-in's CRM file server holds a file uploaded for this message id.
        /// </summary>
        public static bool Filed(string msgId)
        {
            foreach (JToken f in (JArray)JObject.Parse(Control("state"))["crm_files"])
                if ((string)f["fields"]["msg_id"] == msgId)
                    return true;
            return false;
        }

        public static bool WaitFor(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (done())
                    return true;
                Thread.Sleep(100);
            }
            return done();
        }

        public static void Clean(string uin)
        {
            foreach (string t in new string[] { "weixin_message", "user_weixin", "weixin_login_history", "weixin_last_contact", "weixin_document", "weixin_group_members" })
                Session.Scalar("delete from " + t + " where uin='" + uin + "'");
            Session.Scalar("delete from customer where owner_uin='" + uin + "'");
            Session.Scalar("delete from weixin_rcontact where owner_uin='" + uin + "'");
        }

        /// <summary>
        /// Logs the CRM user in, assigns the uin to owner_user_id in 员工微信号, points Config.cfg at
        /// the stand-in and starts an account service as WeixinChatForm.onAddNewWx does; the QR is
        /// scanned as the phone would.
        /// </summary>
        public static WXAccountService Start(string uin, int owner_user_id, WeChatCoreListener l)
        {
            Clean(uin);
            Assert.Null(Session.Login("admin", "admin"));
            Session.Scalar("insert into user_weixin(uin,nick_name,user_id,group_id) values('" + uin + "','客服" + uin + "'," + owner_user_id + ",1)");
            ClientConfig cfg = new ClientConfig();
            cfg.wx_server = "http://127.0.0.1:" + WechatServerFixture.Port;
            // the CRM file server that media are copied to (the stand-in answers for it too)
            if (cfg.host.Length == 0)
                cfg.host = "localhost";
            cfg.writeConfig();

            WXAccountService was = new WXAccountService();
            was.user_id = RunContext.getInstance().user.user_id;
            was.group_id = RunContext.getInstance().user.group_id;
            was.addListener(l);
            was.start();
            Assert.True(l.qr.WaitOne(10000), "no QR code");
            Assert.NotNull(Control("scan?uin=" + uin));
            Assert.True(l.loginDone.WaitOne(20000), "no login result");
            // The self user comes after the login result, once the account's state is loaded.
            if (l.loginError == 0)
                Assert.True(l.selfInfo.WaitOne(20000), "no self user");
            return was;
        }

        public static int RcontactId(string uin, string nick)
        {
            object o = Session.Scalar("select id from weixin_rcontact where owner_uin='" + uin + "' and nick_name='" + nick + "'");
            return o == null ? 0 : Convert.ToInt32(o);
        }
    }

    /// <summary>
    /// The WeChat core driven through WXAccountService with a listener as the
    /// WeChat window drives it, against the stand-in WeChat web server.
    /// </summary>
    [Collection("program")]
    public class WeChatCoreTests : IClassFixture<WechatServerFixture>, IDisposable
    {
        public void Dispose()
        {
            Session.AssertNoThreadFault();
        }

        private static WXUser friend(WXAccountService was, string nick)
        {
            List<object> all = new List<object>();
            was.getAll("", all);
            foreach (object o in all)
            {
                WXUser u = o as WXUser;
                if (u != null && u.NickName == nick)
                    return u;
            }
            return null;
        }

        [Fact]
        public void WeChatLoginByQrSavesTheAccountAndItsContacts()
        {
            WeChatCoreListener l = new WeChatCoreListener();
            WXAccountService was = WeChatStandIn.Start("880001", 1, l);
            try
            {
                Assert.Equal(0, l.loginError);

                Assert.Equal("880001", was.me.Uin);
                Assert.Same(was, l.mgr.findByUin("880001"));
                Assert.True(WeChatStandIn.WaitFor(() => friend(was, "张三") != null && friend(was, "张三").id > 0, 20), "contacts not saved");
                Assert.Equal(WeChatStandIn.RcontactId("880001", "张三"), friend(was, "张三").id);
                Assert.Equal("zhangsan_2018", Session.Scalar("select alias from weixin_rcontact where owner_uin='880001' and nick_name='张三'"));
                Assert.Equal(1, Convert.ToInt32(Session.Scalar("select is_online from user_weixin where uin='880001'")));
            }
            finally
            {
                was.stop();
                WeChatStandIn.Clean("880001");
            }
        }

        [Fact]
        public void WeChatLoginIsRefusedWhenTheUinIsAnotherUsers()
        {
            WeChatCoreListener l = new WeChatCoreListener();
            WXAccountService was = WeChatStandIn.Start("880002", 2, l);
            try
            {
                Assert.Equal(-1, l.loginError);
                Assert.False(l.selfInfo.WaitOne(1000));
                Assert.Null(l.mgr.findByUin("880002"));
                Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from weixin_rcontact where owner_uin='880002'")));
            }
            finally
            {
                was.stop();
                WeChatStandIn.Clean("880002");
            }
        }

        [Fact]
        public void WeChatReceivedMessageIsSavedAndListed()
        {
            WeChatCoreListener l = new WeChatCoreListener();
            WXAccountService was = WeChatStandIn.Start("880003", 1, l);
            MessageListForm form = null;
            try
            {
                Assert.Equal(0, l.loginError);
                Assert.True(WeChatStandIn.WaitFor(() => friend(was, "张三") != null && friend(was, "张三").id > 0, 20), "contacts not saved");
                Assert.NotNull(WeChatStandIn.Control("send?uin=880003&from=" + Uri.EscapeDataString("张三") + "&text=" + Uri.EscapeDataString("I8请问价格")));
                Assert.True(WeChatStandIn.WaitFor(() => Convert.ToInt64(Session.Scalar("select count(*) from weixin_message where uin='880003' and content='I8请问价格'")) == 1, 20), "message not saved");
                Assert.Equal(WeChatStandIn.RcontactId("880003", "张三"), Convert.ToInt32(Session.Scalar("select rcontact_id from weixin_message where uin='880003' and content='I8请问价格'")));
                Assert.Equal(1, Convert.ToInt32(Session.Scalar("select directs from weixin_message where uin='880003' and content='I8请问价格'")));
                lock (l.messages)
                    Assert.Contains(l.messages, m => m.Msg == "I8请问价格" && m.From == friend(was, "张三").UserName);

                form = Sms.Show(() => new MessageListForm());
                Sms.Search(form, "searchBox", "I8请问价格");
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_Message");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("张三", grid.Rows[0].Cells["customer_nick_name"].Value);

                // a picture in a later sync: fetched, saved and its file put on the CRM file server
                string queued = WeChatStandIn.Control("send?uin=880003&type=image&from=" + Uri.EscapeDataString("张三") + "&text=I8");
                string msgId = JObject.Parse(queued)["MsgId"].ToString();
                Assert.True(WeChatStandIn.WaitFor(() => Convert.ToInt64(Session.Scalar("select count(*) from weixin_message where uin='880003' and msg_type=3 and msg_id='" + msgId + "'")) == 1, 20), "picture not saved");
                Assert.True(WeChatStandIn.WaitFor(() => WeChatStandIn.Filed(msgId) && Session.Scalar("select id from weixin_document where uin='880003' and msg_id='" + msgId + "'") != null, 20), "picture not filed");
            }
            finally
            {
                if (form != null)
                    form.Close();
                was.stop();
                WeChatStandIn.Clean("880003");
            }
        }

        [Fact]
        public void WeChatReceivedPictureIsDownloadedFromTheMessageList()
        {
            WeChatCoreListener l = new WeChatCoreListener();
            WXAccountService was = WeChatStandIn.Start("880008", 1, l);
            MessageListForm form = null;
            try
            {
                Assert.Equal(0, l.loginError);
                Assert.True(WeChatStandIn.WaitFor(() => friend(was, "张三") != null && friend(was, "张三").id > 0, 20), "contacts not saved");
                string msgId = JObject.Parse(WeChatStandIn.Control("send?uin=880008&type=image&from=" + Uri.EscapeDataString("张三") + "&text=I3"))["MsgId"].ToString();
                string doc = "select id from weixin_document where uin='880008' and msg_id='" + msgId + "'";
                Assert.True(WeChatStandIn.WaitFor(() => WeChatStandIn.Filed(msgId) && Session.Scalar(doc) != null, 20), "picture not filed");
                byte[] uploaded;
                using (WebClient wc = new WebClient())
                    uploaded = wc.DownloadData("http://127.0.0.1:" + WechatServerFixture.Port + "/readweixin.php?id=" + Session.Scalar(doc));
                string file = Path.Combine(RunContext.getInstance().CurrentDirectory, "document", "" + Session.Scalar("select file_name from weixin_document where id=(" + doc + ")"));
                File.Delete(file);

                // 微信聊天记录: 下载 on the picture's row fetches it from the CRM file server (port 90 of the document's server_ip)
                form = Sms.Show(() => new MessageListForm());
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_Message");
                int row = -1;
                for (int i = 0; i < grid.Rows.Count; i++)
                    if (((WeixinMessageInfo)grid.Rows[i].DataBoundItem).msg_id == msgId)
                        row = i;
                Assert.True(row >= 0, "the picture is not listed");
                Sms.Select(grid, row);
                ((ToolStripMenuItem)Admin.Field(form, "DownToolStripMenuItem")).PerformClick();
                Assert.True(WeChatStandIn.WaitFor(() => File.Exists(file) && new FileInfo(file).Length == uploaded.Length, 20), "not downloaded");
                Assert.Equal(uploaded, File.ReadAllBytes(file));
                // the download thread says where the file is
                Form said = null;
                Assert.True(WeChatSession.Pump(() => (said = WeChatSession.OpenForm("CrmMessageBoxForm")) != null, 10));
                WeChatSession.OnFormThread(said, () => said.DialogResult = DialogResult.OK);
            }
            finally
            {
                if (form != null)
                    form.Close();
                was.stop();
                WeChatStandIn.Clean("880008");
            }
        }

        [Fact]
        public void WeChatSentTextReachesTheServerAndIsSaved()
        {
            WeChatCoreListener l = new WeChatCoreListener();
            WXAccountService was = WeChatStandIn.Start("880004", 1, l);
            try
            {
                Assert.Equal(0, l.loginError);
                Assert.True(WeChatStandIn.WaitFor(() => friend(was, "李四") != null && friend(was, "李四").id > 0, 20), "contacts not saved");
                WXUser li = friend(was, "李四");
                WXMsg msg = new WXMsg();
                msg.Type = WXMsgDefine.WX_M_TEXXT;
                msg.From = was.me.UserName;
                msg.To = li.UserName;
                msg.Msg = "I8明天见";
                msg.clientId = DateTime.Now.Ticks;
                msg.directs = WXMsg.WX_MD_SEND;
                msg.UIN = was.me.Uin;
                msg.Time = DateTime.Now;
                Assert.Equal(0, was.onSendMsg(was.me, li, msg));
                Assert.False(string.IsNullOrEmpty(msg.MsgId));
                Assert.Contains("I8明天见", WeChatStandIn.Control("sent?uin=880004"));
                Assert.True(WeChatStandIn.WaitFor(() => Convert.ToInt64(Session.Scalar("select count(*) from weixin_message where uin='880004' and content='I8明天见'")) == 1, 20), "sent message not saved");
                Assert.Equal(msg.MsgId, Session.Scalar("select msg_id from weixin_message where uin='880004' and content='I8明天见'"));
                Assert.Equal(0, Convert.ToInt32(Session.Scalar("select directs from weixin_message where uin='880004' and content='I8明天见'")));
                Assert.Equal(li.id, Convert.ToInt32(Session.Scalar("select rcontact_id from weixin_message where uin='880004' and content='I8明天见'")));
            }
            finally
            {
                was.stop();
                WeChatStandIn.Clean("880004");
            }
        }

        [Fact]
        public void WeChatSentImageIsSavedAndFiledOnTheCrmServer()
        {
            WeChatCoreListener l = new WeChatCoreListener();
            WXAccountService was = WeChatStandIn.Start("880007", 1, l);
            string png = Path.Combine(Path.GetTempPath(), "i8_picture.png");
            try
            {
                Assert.Equal(0, l.loginError);
                Assert.True(WeChatStandIn.WaitFor(() => friend(was, "张三") != null && friend(was, "张三").id > 0, 20), "contacts not saved");
                WXUser zhang = friend(was, "张三");
                using (Bitmap bmp = new Bitmap(200, 150))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                        g.Clear(Color.SteelBlue);
                    using (FileStream fs = File.Create(png))
                        bmp.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                }
                WXMsgImage msg = new WXMsgImage();
                msg.FileName = png;
                msg.orgImageFileName = png;
                msg.From = was.me.UserName;
                msg.To = zhang.UserName;
                msg.clientId = DateTime.Now.Ticks;
                msg.directs = WXMsg.WX_MD_SEND;
                msg.UIN = was.me.Uin;
                msg.Time = DateTime.Now;
                Assert.Equal(0, was.onSendMsg(was.me, zhang, msg));

                // uploaded to WeChat, sent as a picture, saved, and its file put on the CRM file server
                string sent = WeChatStandIn.Control("sent?uin=880007");
                Assert.Contains("webwxsendmsgimg", sent);
                Assert.Contains(msg.MsgId, sent);
                Assert.True(WeChatStandIn.WaitFor(() => Convert.ToInt64(Session.Scalar("select count(*) from weixin_message where uin='880007' and msg_type=3 and msg_id='" + msg.MsgId + "'")) == 1, 20), "image not saved");
                // the row is written before the upload ends
                Assert.True(WeChatStandIn.WaitFor(() => WeChatStandIn.Filed(msg.MsgId) && Session.Scalar("select id from weixin_document where uin='880007' and msg_id='" + msg.MsgId + "'") != null, 20), "image not filed");
                int doc = Convert.ToInt32(Session.Scalar("select id from weixin_document where uin='880007' and msg_id='" + msg.MsgId + "'"));
                using (WebClient wc = new WebClient())
                {
                    byte[] stored = wc.DownloadData("http://127.0.0.1:" + WechatServerFixture.Port + "/readweixin.php?id=" + doc);
                    Assert.Equal(File.ReadAllBytes(png), stored);
                }
            }
            finally
            {
                was.stop();
                WeChatStandIn.Clean("880007");
            }
        }

        [Fact]
        public void WeChatSessionEndsOnRet1101()
        {
            WeChatCoreListener l = new WeChatCoreListener();
            WXAccountService was = WeChatStandIn.Start("880005", 1, l);
            try
            {
                Assert.Equal(0, l.loginError);
                Assert.NotNull(l.mgr.findByUin("880005"));
                Assert.NotNull(WeChatStandIn.Control("logout?uin=880005"));
                Assert.True(l.loggedOut.WaitOne(40000), "no logout");
                Assert.Equal(1101, was.getLogOutInt());
                Assert.Null(l.mgr.findByUin("880005"));
                Assert.Equal(0, Convert.ToInt32(Session.Scalar("select is_online from user_weixin where uin='880005'")));
                Assert.Equal(1101, Convert.ToInt32(Session.Scalar("select sync_number from weixin_login_history where uin='880005' and directs=1")));
            }
            finally
            {
                was.stop();
                WeChatStandIn.Clean("880005");
            }
        }

        [Fact]
        public void WeChatFriendChatIsFoundFromTheCustomer()
        {
            WeChatCoreListener l = new WeChatCoreListener();
            WXAccountService was = WeChatStandIn.Start("880006", 1, l);
            int customer = 0;
            try
            {
                Assert.Equal(0, l.loginError);
                Assert.True(WeChatStandIn.WaitFor(() => friend(was, "王五") != null && friend(was, "王五").id > 0, 20), "contacts not saved");
                Session.Scalar("insert into customer(customer_name,owner_uin,group_id,current_user_id,reg_date) values('I8王五','880006',1,1,NOW())");
                customer = Convert.ToInt32(Session.Scalar("select max(customer_id) from customer where customer_name='I8王五'"));
                Session.Scalar("update weixin_rcontact set customer_id=" + customer + " where id=" + friend(was, "王五").id);

                // WeixinChatForm.gotoSpecialFriendChat: customer → contact → logged-in account → friend
                WeixinRcontactInfo rcontact = WeChatDB.WeChatDBApp.getRContact().getRcontactInfoByCustomerId(customer);
                Assert.NotNull(rcontact);
                WXAccountService acc = l.mgr.findByUin(rcontact.owner_uin);
                Assert.Same(was, acc);
                Assert.Same(friend(was, "王五"), acc.findFriendById(rcontact.id));

                // …ByRcontactId: the contact id leads to the same friend; an account not logged in to nothing
                WeixinRcontactInfo byId = new WeixinRcontactInfo();
                Assert.Equal(0, WeChatDB.WeChatDBApp.getRContact().get(rcontact.id, byId));
                Assert.Same(friend(was, "王五"), l.mgr.findByUin(byId.owner_uin).findFriendById(byId.id));
                Assert.Null(l.mgr.findByUin("889999"));
                Assert.Null(WeChatDB.WeChatDBApp.getRContact().getRcontactInfoByCustomerId(customer + 1000));
            }
            finally
            {
                was.stop();
                WeChatStandIn.Clean("880006");
            }
        }
    }
}
