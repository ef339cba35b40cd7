using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using com.solvetec.crm.WeixinApp;
using Newtonsoft.Json.Linq;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// The WeChat window: its account, contact and friend-request panes, the alerts
    /// and the main window's WeChat calls, against the stand-in WeChat web server.
    /// </summary>
    [Collection("program")]
    public class WeChatWindowTests
    {
        private static ListBox list(WeChatSession s, string pane, string name)
        {
            return (ListBox)s.find(pane, name);
        }

        private static List<object> items(ListBox l)
        {
            List<object> r = new List<object>();
            foreach (object o in l.Items)
                r.Add(o);
            return r;
        }

        /// <summary>Clicks a row of a WChatList as the user does (select, then the list reports the choice).</summary>
        private static void click(ListBox l, object item)
        {
            l.SelectedItem = item;
            ((Wechat.WXForm.Controls.WChatList)l).choose();
            Application.DoEvents();
        }

        private static string text(Form f, string name)
        {
            string t = null;
            WeChatSession.OnFormThread(f, () => t = f.Controls.Find(name, true)[0].Text);
            return t;
        }

        /// <summary>A message as the service hands it to its listeners after a sync (WXMsgUtil builds it from the JSON).</summary>
        private static WXMsg message(WeChatSession s, string from, string to, int type, string content, Action<JObject> more)
        {
            JObject m = new JObject();
            m["MsgId"] = DateTime.Now.Ticks.ToString();
            m["FromUserName"] = from;
            m["ToUserName"] = to;
            m["MsgType"] = type;
            m["Content"] = content;
            m["Status"] = 3;
            m["ImgStatus"] = 1;
            m["CreateTime"] = 0;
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
            m["Ticket"] = "";
            m["ImgHeight"] = 0;
            m["ImgWidth"] = 0;
            m["SubMsgType"] = 0;
            m["NewMsgId"] = DateTime.Now.Ticks;
            m["OriContent"] = "";
            if (more != null)
                more(m);
            WXMsg msg = com.solvetec.crm.utils.WXMsgUtil.createMsgByJson(m);
            msg.UIN = s.account.me.Uin;
            msg.directs = from == s.account.me.UserName ? WXMsg.WX_MD_SEND : WXMsg.WX_MD_RECV;
            msg.User_id = s.account.user_id;
            return msg;
        }

        private static object scalar(string sql)
        {
            return Session.Scalar(sql);
        }

        // ---- QR login and accounts ----

        [Fact]
        public void QrLoginListsTheAccountAndItsContacts()
        {
            using (WeChatSession s = WeChatSession.Open("890001"))
            {
                ListBox accounts = list(s, "ScanWeixinForm", "listAccount");
                Assert.Single(accounts.Items);
                Assert.Same(s.account.me, accounts.Items[0]);
                Assert.Null(WeChatSession.OpenForm("frmLogin"));
                Assert.Contains(s.friend("张三"), items(list(s, "FriendUserListForm", "listFriend")));
            }
        }

        [Fact]
        public void LoginIsRefusedWhenTheUinIsAssignedToAnotherUser()
        {
            using (WeChatSession s = WeChatSession.OpenWindow("890002", 2))
            {
                Form alert = null;
                ((Button)s.find("ScanWeixinForm", "buttonAddWeixin")).PerformClick();
                Assert.True(WeChatSession.Pump(() => WeChatSession.OpenForm("frmLogin") != null
                    && ((PictureBox)WeChatSession.OpenForm("frmLogin").Controls.Find("pictureBoxQRCode", true)[0]).Image != null, 15));
                Assert.NotNull(WeChatSession.Control("scan?uin=890002"));
                Assert.True(WeChatSession.Pump(() => (alert = WeChatSession.OpenForm("ErrorAlertForm")) != null, 30), "no refusal shown");
                Assert.Contains("不是分配给你使用的", text(alert, "labelText"));
                WeChatSession.OnFormThread(alert, () => ((Button)alert.Controls.Find("button_OK", true)[0]).PerformClick());
                Assert.True(WeChatSession.Pump(() => (bool)WeChatSession.field(s.window, "mbNewUserLogining") == false, 20));
                Assert.Null(s.accountOf("890002"));
                Assert.Empty(list(s, "ScanWeixinForm", "listAccount").Items);
            }
        }

        [Fact]
        public void UnassignedUinIsGivenToTheUserWithTheNumberTyped()
        {
            using (WeChatSession s = WeChatSession.OpenWindow("890003", 0))
            {
                ((Button)s.find("ScanWeixinForm", "buttonAddWeixin")).PerformClick();
                Assert.True(WeChatSession.Pump(() => WeChatSession.OpenForm("frmLogin") != null
                    && ((PictureBox)WeChatSession.OpenForm("frmLogin").Controls.Find("pictureBoxQRCode", true)[0]).Image != null, 15));
                Assert.NotNull(WeChatSession.Control("scan?uin=890003"));
                Form alert = null;
                Assert.True(WeChatSession.Pump(() => (alert = WeChatSession.OpenForm("ErrorAlertForm")) != null, 30), "no offer shown");
                Assert.Contains("是否自动分配给当前登录帐号", text(alert, "labelText"));
                // an empty number is refused, then the typed one is kept
                string refused = null;
                WeChatSession.OnFormThread(alert, () => refused = Ui.Answer(() => ((Button)alert.Controls.Find("button_OK", true)[0]).PerformClick(), DialogResult.OK));
                Assert.Equal("请输入微信号！", refused);
                WeChatSession.OnFormThread(alert, () =>
                {
                    alert.Controls.Find("textBox_weixin_number", true)[0].Text = "kefu890003";
                    ((Button)alert.Controls.Find("button_OK", true)[0]).PerformClick();
                });
                Assert.True(WeChatSession.Pump(() => s.accountOf("890003") != null, 30), "login did not go on");
                Assert.Equal(1, Convert.ToInt32(scalar("select user_id from user_weixin where uin='890003'")));
                Assert.Equal("kefu890003", scalar("select weixin_number from user_weixin where uin='890003'"));
            }
        }

        [Fact]
        public void SecondAccountIsListedAndF2SwitchesTheContacts()
        {
            try
            {
                using (WeChatSession s = WeChatSession.Open("890004"))
                {
                    WeChatSession.Clean("890005");
                    scalar("insert into user_weixin(uin,nick_name,user_id,group_id) values('890005','客服890005',1,1)");
                    string first = s.uin;
                    s.uin = "890005";
                    WXAccountService second = s.login();
                    s.uin = first;
                    Assert.NotNull(second);
                    ListBox accounts = list(s, "ScanWeixinForm", "listAccount");
                    Assert.Equal(2, accounts.Items.Count);
                    ListBox friends = list(s, "FriendUserListForm", "listFriend");
                    // the first account stays the current one
                    Assert.Same(s.account, ((WXUser)friends.Items[0]).wxService);

                    click(accounts, second.me);
                    Assert.True(WeChatSession.Pump(() => friends.Items.Count > 0 && ((WXUser)friends.Items[0]).wxService == second, 10));

                    MethodInfo keyDown = typeof(WeixinChatForm).GetMethod("WeixinChatForm_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                    keyDown.Invoke(s.window, new object[] { s.window, new KeyEventArgs(Keys.F2) });
                    Assert.True(WeChatSession.Pump(() => friends.Items.Count > 0 && ((WXUser)friends.Items[0]).wxService == s.account, 10));
                }
            }
            finally
            {
                // after the session has ended both accounts' threads
                WeChatSession.Clean("890005");
            }
        }

        // ---- unread messages ----

        [Fact]
        public void ReceivedMessageCountsUnreadUntilTheChatIsOpened()
        {
            using (WeChatSession s = WeChatSession.Open("890006"))
            {
                WXUser zhang = s.friend("张三");
                Assert.NotNull(WeChatSession.Control("send?uin=890006&from=" + Uri.EscapeDataString("张三") + "&text=" + Uri.EscapeDataString("你好")));
                Assert.True(WeChatSession.Pump(() => zhang.unReadMsgCount == 1, 30), "no unread count");
                Assert.Equal(1, s.account.me.unReadMsgCount);
                ListBox latest = list(s, "LastFriendUserListForm", "listFriend");
                Assert.True(WeChatSession.Pump(() => latest.Items.Count > 0 && latest.Items[0] == zhang, 5));

                // opening the chat clears the unread counts
                click(latest, zhang);
                Assert.Equal(0, s.account.me.unReadMsgCount);
                Assert.Equal(0, zhang.unReadMsgCount);
            }
        }

        [Fact]
        public void MessageOfAMutedGroupOfAnotherAccountLeavesTheCurrentAccountsCount()
        {
            using (WeChatSession s = WeChatSession.Open("890007"))
            {
                WXUser group = s.friend("客户交流群");
                WXUser current = new WXUser();
                current.UserName = "@other";
                current.unReadMsgCount = 3;
                // another account is the current one; the group is muted (Statues 0)
                typeof(WeixinChatForm).GetField("mCurrentUser", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(s.window, current);
                typeof(WXUser).GetProperty("Statues").SetValue(group, 0);
                group.unReadMsgCount = 2;
                s.account.me.unReadMsgCount = 2;
                WXMsg m = message(s, group.UserName, s.account.me.UserName, 1, "群消息", null);
                s.account.onNewMessage(m);
                Assert.Equal(3, current.unReadMsgCount);
                Assert.Equal(0, s.account.me.unReadMsgCount);
                Assert.Equal(0, group.unReadMsgCount);
            }
        }

        // ---- friend requests ----

        [Fact]
        public void FriendRequestIsListedAndAcceptedFromTheAlert()
        {
            using (WeChatSession s = WeChatSession.Open("890008"))
            {
                Assert.NotNull(WeChatSession.Control("send?uin=890008&type=verify&from=" + Uri.EscapeDataString("赵六") + "&text=" + Uri.EscapeDataString("我是赵六")));
                // the alert pops up on a thread of its own; its rows are read as they are
                Form alert = null;
                Assert.True(WeChatSession.Pump(() => (alert = WeChatSession.OpenForm("NewAddUserForm")) != null, 30), "no request alert");
                ListView rows = (ListView)alert.Controls.Find("listViewRequest", true)[0];
                Assert.True(WeChatSession.Pump(() => rows.Items.Count == 1, 10));
                Assert.Equal("赵六", rows.Items[0].SubItems[1].Text);
                ListBox requests = list(s, "FriendAddRequestForm", "listRequest");
                Assert.True(WeChatSession.Pump(() => requests.Items.Count == 1, 10));

                // 接受 on the alert, modal on its own thread (it holds the other windows until it closes)
                WeChatSession.OnFormThread(alert, () => ((Button)alert.Controls.Find("buttonAccept", true)[0]).PerformClick());
                Assert.True(WeChatSession.Pump(() => s.friend("赵六") != null, 30), "the friend was not added");
                Assert.Contains("webwxverifyuser", WeChatSession.Control("sent?uin=890008"));
                Assert.True(WeChatSession.Pump(() => alert.IsDisposed || !alert.Visible, 10), "the alert stayed");
                Assert.Equal(1, s.account.verifyMsgs[0].Is_Send);
                // the row under 新朋友 is done too
                PictureBox accept = null;
                foreach (Control c in requests.Controls)
                    if (c is PictureBox)
                        accept = (PictureBox)c;
                Assert.NotNull(accept);
                Assert.True(WeChatSession.Pump(() => !accept.Enabled, 10));
            }
        }

        // ---- auto reply ----

        private static void refreshAutoReply()
        {
            Type t = typeof(WeixinChatForm).Assembly.GetType("Wechat.WXForm.AutoReplyMsg");
            object inst = t.GetMethod("GetInstance").Invoke(null, null);
            t.GetMethod("RefreshConfig").Invoke(inst, null);
        }

        [Fact]
        public void IdleAutoReplyAnswersAFriendButNotAGroupNorWhenBusy()
        {
            using (WeChatSession s = WeChatSession.Open("890009"))
            {
                scalar("delete from wx_setting where user_id=1");
                scalar("insert into wx_setting(user_id,auto_time,auto_text) values(1,0,'我现在不在，稍后回复')");
                try
                {
                    refreshAutoReply();
                    Assert.NotNull(WeChatSession.Control("send?uin=890009&from=" + Uri.EscapeDataString("张三") + "&text=" + Uri.EscapeDataString("在吗")));
                    Assert.True(WeChatSession.Pump(() => (WeChatSession.Control("sent?uin=890009") ?? "").Contains("我现在不在"), 30), "no auto reply");
                    Assert.Contains(s.friend("张三").UserName, WeChatSession.Control("sent?uin=890009"));

                    // a group gets no auto reply
                    int before = JArray.Parse(WeChatSession.Control("sent?uin=890009")).Count;
                    Assert.NotNull(WeChatSession.Control("send?uin=890009&from=" + Uri.EscapeDataString("客户交流群") + "&text=" + Uri.EscapeDataString("大家好")));
                    WeChatSession.Pump(() => false, 6);
                    Assert.Equal(before, JArray.Parse(WeChatSession.Control("sent?uin=890009")).Count);
                    // the user worked a moment ago: five idle minutes are not reached
                    scalar("update wx_setting set auto_time=5 where user_id=1");
                    refreshAutoReply();
                    Assert.NotNull(WeChatSession.Control("send?uin=890009&from=" + Uri.EscapeDataString("李四") + "&text=" + Uri.EscapeDataString("在吗")));
                    WeChatSession.Pump(() => false, 6);
                    Assert.Equal(before, JArray.Parse(WeChatSession.Control("sent?uin=890009")).Count);
                }
                finally
                {
                    scalar("delete from wx_setting where user_id=1");
                    refreshAutoReply();
                }
            }
        }
    
        // ---- customer and stock panes ----

        private static TabControl findTabs(Control parent, string title)
        {
            foreach (Control c in parent.Controls)
            {
                TabControl t = c as TabControl;
                if (t != null)
                    foreach (TabPage p in t.TabPages)
                        if (p.Text == title)
                            return t;
                TabControl r = findTabs(c, title);
                if (r != null)
                    return r;
            }
            return null;
        }

        private static List<string> rows(ListView v, int column)
        {
            List<string> r = new List<string>();
            foreach (ListViewItem i in v.Items)
                r.Add(i.SubItems[column].Text);
            return r;
        }

        [Fact]
        public void CustomerAndStockPanesShowTheCurrentFriendsCustomer()
        {
            using (WeChatSession s = WeChatSession.Open("890012"))
            {
                scalar("insert into customer(customer_name,telephone,owner_uin,current_user_id,content) values('张三客户','13800001234','890012',1,'老客户')");
                int cid = Convert.ToInt32(scalar("select max(customer_id) from customer where owner_uin='890012'"));
                scalar("insert into customer_own_stock(customer_id,stock_code,cost_monet,stock_count,status,is_recommend) values(" + cid + ",'600519',12.5,300,0,1)");
                try
                {
                    WXUser zhang = s.friend("张三");
                    // the friend was matched to the customer (its phone was added from the chat)
                    scalar("update weixin_rcontact set customer_id=" + cid + " where id=" + zhang.id);
                    zhang.Customer_id = cid;

                    click(list(s, "FriendUserListForm", "listFriend"), zhang);
                    ListView detail = (ListView)s.find("CustomerDetailListForm", "listViewDetail");
                    Assert.Contains("张三客户", rows(detail, 1));
                    Assert.Contains("老客户", rows(detail, 1));

                    TabControl tabs = findTabs(s.window, "持股荐股");
                    tabs.SelectedIndex = 1;
                    Application.DoEvents();
                    ListView stock = (ListView)s.find("WXCustomerStockListForm", "listViewStock");
                    Assert.Single(stock.Items);
                    Assert.Equal("600519", stock.Items[0].SubItems[1].Text);
                    Assert.Equal("老师", stock.Items[0].SubItems[5].Text);

                    // a friend who is no customer: the panes say so
                    tabs.SelectedIndex = 0;
                    click(list(s, "FriendUserListForm", "listFriend"), s.friend("李四"));
                    Assert.Empty(detail.Items);
                    Assert.Equal("李四还不是客户", s.find("CustomerDetailListForm", "labelTip").Text);
                }
                finally
                {
                    scalar("delete from customer_own_stock where customer_id=" + cid);
                }
            }
        }

        // ---- alerts: transfers, cards, logout, unread ----

        /// <summary>The transfer alert that shows next: its text, after it is closed.</summary>
        private static string transferAlert()
        {
            Form prompt = null;
            Assert.True(WeChatSession.Pump(() => (prompt = WeChatSession.OpenForm("PromptMessageWindow")) != null, 30), "no transfer alert");
            string info = prompt.Controls.Find("labelInfo", true)[0].Text;
            prompt.Close();
            return info;
        }

        /// <summary>微信转账 searched for the account's own nick name: contact|amount|方向|是否已收款|收取时间 set, newest first.</summary>
        private static List<string> moneyRows(string uin)
        {
            WeixinMoneyListForm form = Sms.Show(() => new WeixinMoneyListForm());
            try
            {
                Sms.Search(form, "textBoxMe", "客服" + uin);
                List<string> r = new List<string>();
                foreach (DataGridViewRow row in WeixinDataRows.Grid(form, "dataGridView_WeixinMoney").Rows)
                    r.Add(row.Cells["rcontact_name"].Value + "|" + row.Cells["feedesc"].Value + "|" + row.Cells["direct_name"].Value + "|"
                        + row.Cells["is_sign_name"].Value + "|" + (Convert.ToString(row.Cells["sign_date"].Value) != "" ? "收取时间" : ""));
                return r;
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void TransferIsAlertedAndListedInWeixinMoneyUntilCollected()
        {
            // the group's money alerts go to the manager as SMS
            scalar("update user_group set transfer_money_alter_to_user_id=1 where group_id=1");
            scalar("delete from sms where content like '收到一个红包%'");
            try
            {
                using (WeChatSession s = WeChatSession.Open("890013"))
                {
                    // a red packet received from a friend
                    Assert.NotNull(WeChatSession.Control("send?uin=890013&type=sys&from=" + Uri.EscapeDataString("张三") + "&text=" + Uri.EscapeDataString("收到红包，请在手机上查看")));
                    Assert.True(WeChatSession.Pump(() => Convert.ToInt32(scalar("select count(*) from sms where to_user_id=1 and content like '收到一个红包%客服890013%'")) == 1, 30), "no red packet SMS");

                    JObject sent = JObject.Parse(WeChatSession.Control("send?uin=890013&type=money&fee=88.50&from=" + Uri.EscapeDataString("张三")));
                    Assert.Equal("张三向你转账￥88.50。请在手机上收款。", transferAlert());
                    Assert.True(WeChatSession.Pump(() => Convert.ToInt32(scalar("select count(*) from weixin_money where owner_uin='890013'")) == 1, 30), "the transfer was not stored");
                    Assert.Equal(new List<string> { "张三|88.50|客户=>|未收款|", "本页合计|88.50|||" }, moneyRows("890013"));

                    // collected on the phone: the transfer of that transferid is marked
                    Assert.NotNull(WeChatSession.Control("send?uin=890013&type=money&fee=88.50&paysubtype=3&transferid=" + sent["transferid"] + "&to=" + Uri.EscapeDataString("张三")));
                    Assert.Equal("你已在手机上收款，收到好友张三转账￥88.50。", transferAlert());
                    Assert.True(WeChatSession.Pump(() => Convert.ToInt32(scalar("select count(*) from weixin_money where owner_uin='890013' and is_sign=1")) == 1, 30), "not collected");
                    Assert.Equal("张三|88.50|客户=>|已收款|收取时间", moneyRows("890013")[0]);

                    // a transfer the account made on its phone
                    Assert.NotNull(WeChatSession.Control("send?uin=890013&type=money&fee=20.00&to=" + Uri.EscapeDataString("李四")));
                    Assert.Equal("我向好友李四转账￥20.00。", transferAlert());
                    Assert.True(WeChatSession.Pump(() => Convert.ToInt32(scalar("select count(*) from weixin_money where owner_uin='890013'")) == 2, 30), "the transfer made was not stored");
                    Assert.Equal("李四|20.00|员工=>|未收款|", moneyRows("890013")[0]);
                }
            }
            finally
            {
                scalar("update user_group set transfer_money_alter_to_user_id=0 where group_id=1");
            }
        }

        [Fact]
        public void SharedCardFromAFriendIsShownButNotFromAGroup()
        {
            using (WeChatSession s = WeChatSession.Open("890014"))
            {
                string card = "&type=card&card=" + Uri.EscapeDataString("钱七") + "&alias=qianqi&from=";
                Assert.NotNull(WeChatSession.Control("send?uin=890014" + card + Uri.EscapeDataString("客户交流群")));
                // the group's card is received (its message is saved) without an alert
                Assert.True(WeChatSession.Pump(() => Convert.ToInt32(scalar("select count(*) from weixin_message where uin='890014' and msg_type=42")) == 1, 30), "the group's card was not received");
                WeChatSession.Pump(() => false, 1);
                Assert.Null(WeChatSession.OpenForm("WeixinCardForm"));
                Assert.NotNull(WeChatSession.Control("send?uin=890014" + card + Uri.EscapeDataString("张三")));
                Form f = null;
                Assert.True(WeChatSession.Pump(() => (f = WeChatSession.OpenForm("WeixinCardForm")) != null, 10), "no card alert");
                Assert.Equal("共享名片提醒", f.Text);
                Assert.Contains("钱七", f.Controls.Find("labelCard", true)[0].Text);
                Assert.Contains("张三", f.Controls.Find("labelFrom", true)[0].Text);
                ((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
                Assert.True(WeChatSession.Pump(() => f.IsDisposed, 5), "card alert stays after 知道了");
            }
        }

        [Fact]
        public void LogoutAtTheServerRemovesTheAccountAndTellsTheUser()
        {
            using (WeChatSession s = WeChatSession.Open("890015"))
            {
                Assert.NotNull(WeChatSession.Control("logout?uin=890015"));
                Form f = null;
                Assert.True(WeChatSession.Pump(() => (f = WeChatSession.OpenForm("LogOutNotifyForm")) != null, 60), "no logout notice");
                Assert.Contains(s.account.me.ShowName, f.Controls.Find("labelText", true)[0].Text);
                Assert.Null(s.accountOf("890015"));
                Assert.Empty(list(s, "ScanWeixinForm", "listAccount").Items);
                Assert.Empty(list(s, "FriendUserListForm", "listFriend").Items);
            }
        }

        [Fact]
        public void UnreadMessagesFlashTheMainWindowUntilRead()
        {
            using (WeChatSession s = WeChatSession.Open("890016"))
            {
                string title = s.main.Text;
                WXUser zhang = s.friend("张三");
                Assert.NotNull(WeChatSession.Control("send?uin=890016&from=" + Uri.EscapeDataString("张三") + "&text=" + Uri.EscapeDataString("看消息")));
                Assert.True(WeChatSession.Pump(() => s.main.Text.StartsWith("【新微信消息】"), 30), "no flash");
                click(list(s, "LastFriendUserListForm", "listFriend"), zhang);
                Assert.True(WeChatSession.Pump(() => s.main.Text == title, 10), "still flashing");
                WeChatSession.Pump(() => false, 2);
                Assert.Equal(title, s.main.Text);
            }
        }

        // ---- CRM screens open the chat ----

        [Fact]
        public void CrmScreensOpenTheFriendsChatThroughTheMainWindow()
        {
            Assert.Null(Session.Login("admin", "admin"));
            MainForm lone = new MainForm();
            WeChatRunContext.getInstance().main_form = null;
            Assert.Equal("您还没有登录微信，请先登录微信！", lone.gotoWechatPage(1));
            Assert.Equal("您还没有登录微信，请先登录微信！", lone.gotoWechatPageByRcontactId(1));
            lone.Dispose();

            using (WeChatSession s = WeChatSession.Open("890017"))
            {
                scalar("insert into customer(customer_name,owner_uin) values('李四客户','890017')");
                int cid = Convert.ToInt32(scalar("select max(customer_id) from customer where owner_uin='890017'"));
                WXUser li = s.friend("李四");
                scalar("update weixin_rcontact set customer_id=" + cid + " where id=" + li.id);
                Wechat.WXForm.Controls.WChatBox box = (Wechat.WXForm.Controls.WChatBox)s.find("ChatUserListForm", "WChatBox")
                    ?? findBox(s.window);

                Assert.Null(RunContext.getInstance().application.gotoWechatPage(cid));
                Assert.True(WeChatSession.Pump(() => box.FriendUser == li, 10), "the chat is not 李四's");
                WXUser wang = s.friend("王五");
                Assert.Null(RunContext.getInstance().application.gotoWechatPageByRcontactId(wang.id));
                Assert.True(WeChatSession.Pump(() => box.FriendUser == wang, 10), "the chat is not 王五's");
                Assert.Equal("没有找到对应的微信联系人，无法执行指定的操作！", RunContext.getInstance().application.gotoWechatPage(cid + 100000));

                // 微信聊天记录: the friend's history opens in its own window
                RunContext.getInstance().application.showMoreHistoryMessage("890017", cid, 0);
                Form history = null;
                Assert.True(WeChatSession.Pump(() => (history = WeChatSession.OpenForm("WeChatHistoryListForm")) != null, 5));
                Assert.True((bool)history.GetType().GetMethod("isSameUser").Invoke(history, new object[] { li.id, "890017" }));
                history.Close();
            }
        }

        private static Wechat.WXForm.Controls.WChatBox findBox(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                Wechat.WXForm.Controls.WChatBox b = c as Wechat.WXForm.Controls.WChatBox ?? findBox(c);
                if (b != null)
                    return b;
            }
            return null;
        }

        // ---- stop words, QR codes, screenshots ----

        [Fact]
        public void SentStopWordIsReportedHeldAndItsAnswerShown()
        {
            scalar("delete from stop_word where title='微信转账词'");
            scalar("insert into stop_word(title,back_word,split_group,filt_process_method,alert_text) values('微信转账词','转账',4,2,'#USER#发了：#CONTENT#')");
            scalar("delete from system_setting where name='SEND_STOP_WORD_LIMIT'");
            scalar("insert into system_setting(name,value) values('SEND_STOP_WORD_LIMIT','1')");
            scalar("delete from sms where to_user_id=1 and content like '%发了：%'");
            try
            {
                using (WeChatSession s = WeChatSession.Open("890018"))
                {
                    // texts the account sent from the phone come back by the sync, in order
                    foreach (string text in new string[] { "早上好", "先转账给我" })
                        Assert.NotNull(WeChatSession.Control("send?uin=890018&to=" + Uri.EscapeDataString("张三") + "&text=" + Uri.EscapeDataString(text)));
                    Assert.True(WeChatSession.Pump(() => Convert.ToInt32(scalar("select count(*) from sms where to_user_id=1 and content like '%发了：%'")) == 1, 30), "no stop-word notice");
                    Assert.Equal("管理员发了：先转账给我", scalar("select content from sms where to_user_id=1 and content like '%发了：%'"));
                    Assert.Single(s.account.me.stop_word_msg);

                    // the reviewer's answer arrives through weixin_stopword_answer_pipe: the result pops up on a thread of its own
                    WXMsg held = s.account.me.stop_word_msg[0];
                    Assert.True(WeChatSession.Pump(() => held.db_id > 0, 30), "the held message was not saved");
                    Process writer = Session.StartStub("pipe-event", "stopword_answer send_user_id=2 reciver_user_id=1 msg_id=" + held.db_id
                        + " is_agree=0 advice_content=不能发 uin=890018");
                    writer.WaitForExit(10000);
                    Assert.Equal(0, writer.ExitCode);
                    Form result = null;
                    Assert.True(WeChatSession.Pump(() => (result = WeChatSession.OpenForm("StopWordNotifyForm")) != null && result.Visible, 10), "no answer pop-up");
                    string row = null;
                    WeChatSession.OnFormThread(result, () =>
                    {
                        ListViewItem item = ((ListView)result.Controls.Find("listViewResult", true)[0]).Items[0];
                        row = item.SubItems[1].Text + "|" + item.SubItems[2].Text + "|" + item.SubItems[3].Text + "|" + item.SubItems[4].Text;
                    });
                    Assert.Equal("张三|先转账给我|拒绝|不能发", row);
                    Assert.Empty(s.account.me.stop_word_msg);
                    WeChatSession.OnFormThread(result, () => ((Button)result.Controls.Find("buttonOK", true)[0]).PerformClick());
                    Assert.True(WeChatSession.Pump(() => result.IsDisposed || !result.Visible, 10), "the pop-up stayed");
                }
            }
            finally
            {
                Config.SEND_STOP_WORD_LIMIT = 0;
                scalar("delete from system_setting where name='SEND_STOP_WORD_LIMIT'");
                scalar("delete from stop_word where title='微信转账词'");
            }
        }

        private static byte[] png(Bitmap bmp)
        {
            using (bmp)
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }

        [Fact]
        public void QrCodeInAPictureSentFromThePhoneIsReportedAndAPlainPictureIsNot()
        {
            ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter();
            writer.Format = ZXing.BarcodeFormat.QR_CODE;
            writer.Options.Width = 300;
            writer.Options.Height = 300;
            Bitmap plain = new Bitmap(200, 100);
            using (Graphics g = Graphics.FromImage(plain))
            {
                g.Clear(Color.White);
                g.DrawString("hello", SystemFonts.DefaultFont, Brushes.Black, 10, 10);
            }
            Config.IS_CHECK_QR_CODE_IN_IMAGE = true;
            try
            {
                using (WeChatSession s = WeChatSession.Open("890019"))
                {
                    // the pictures are checked in the order they were sent: the plain one before the code
                    string to = "send?uin=890019&type=image&to=" + Uri.EscapeDataString("张三");
                    Assert.NotNull(WeChatSession.Control(to, png(plain)));
                    Assert.NotNull(WeChatSession.Control(to, png(writer.Write("http://example.com/join"))));
                    Form prompt = null;
                    Assert.True(WeChatSession.Pump(() => (prompt = WeChatSession.OpenForm("PromptMessageWindow")) != null, 30), "no QR-code alert");
                    Assert.Equal("图片含有二维码", prompt.Controls.Find("labelTitle", true)[0].Text);
                    Assert.Equal("好友：张三", prompt.Controls.Find("labelFriend", true)[0].Text);
                    Assert.Equal("发给好友的图片中有二维码：http://example.com/join", prompt.Controls.Find("labelInfo", true)[0].Text);
                    WeChatSession.Pump(() => false, 1);
                    int alerts = 0;
                    foreach (Form f in Application.OpenForms)
                        if (f is WeChat.NET.WXForm.PromptMessageWindow && !f.IsDisposed)
                            alerts++;
                    Assert.Equal(1, alerts);
                }
            }
            finally
            {
                Config.IS_CHECK_QR_CODE_IN_IMAGE = false;
            }
        }

        [Fact]
        public void ScreenshotOfARegionIsHandedToTheChat()
        {
            using (WeChatSession s = WeChatSession.Open("890020"))
            {
                click(list(s, "FriendUserListForm", "listFriend"), s.friend("张三"));
                ((Button)s.find("WChatBox", "button_capture")).PerformClick();
                Form cap = null;
                Assert.True(WeChatSession.Pump(() => (cap = WeChatSession.OpenForm("FormCaptureScreen")) != null, 10));
                Type t = cap.GetType();
                BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
                t.GetMethod("OnMouseDown", f).Invoke(cap, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0) });
                cap.Capture = true;
                t.GetMethod("OnMouseMove", f).Invoke(cap, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 300, 250, 0) });
                cap.Capture = false;
                t.GetMethod("OnMouseUp", f).Invoke(cap, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 300, 250, 0) });
                ((Button)cap.Controls.Find("btnOk", true)[0]).PerformClick();
                Assert.True(WeChatSession.Pump(() => cap.IsDisposed || !cap.Visible, 10), "the overlay stayed");
                // the chat box is handed the selected region
                Image shot = ((Wechat.WXForm.Controls.FormCaptureScreen)cap).getImage();
                Assert.NotNull(shot);
                Assert.Equal(new Size(200, 150), shot.Size);
            }
        }
    }
}
