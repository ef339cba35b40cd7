using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.cache;
using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Wechat.WXForm.Controls;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// The chat box of the WeChat window: what the operator types, picks or clicks in the chat pane (聊天) and in
    /// the message page's menu, and the popups hanging off the chat header.
    /// </summary>
    public static class Chat
    {
        public static WChatBox Box(WeChatSession s)
        {
            return (WChatBox)s.find("ChatUserListForm", "WXChatControl");
        }

        public static WebKit.WebKitBrowser Page(WeChatSession s)
        {
            return (WebKit.WebKitBrowser)Box(s).Controls.Find("webKitBrowser_msg", true)[0];
        }

        public static T Find<T>(Control c, string name) where T : Control
        {
            return (T)c.Controls.Find(name, true)[0];
        }

        /// <summary>Chooses the friend in the 联系人 pane as a double click does; returns once the chat page is ready.</summary>
        public static WXUser Open(WeChatSession s, string nick)
        {
            WXUser u = s.friend(nick);
            Assert.NotNull(u);
            WChatList list = (WChatList)s.find("FriendUserListForm", "listFriend");
            list.SelectedItem = u;
            list.choose();
            object ui = WeChatSession.field(Box(s), "mWebUI");
            Assert.True(WeChatSession.Pump(() => Box(s).FriendUser == u
                && (bool)ui.GetType().GetProperty("bWebPageLoadComplete").GetValue(ui, null), 20), "chat not opened: " + (Box(s).FriendUser == null ? "none" : Box(s).FriendUser.NickName)
                + " page " + ui.GetType().GetProperty("bWebPageLoadComplete").GetValue(ui, null) + " " + Page(s).IsHandleCreated);
            return u;
        }

        /// <summary>What the account sent, as the stand-in recorded it (oldest first).</summary>
        public static JArray Sent(WeChatSession s)
        {
            return JArray.Parse(WeChatSession.Control("sent?uin=" + s.uin));
        }

        public static JObject WaitSent(WeChatSession s, Func<JObject, bool> match)
        {
            JObject found = null;
            WeChatSession.Pump(() =>
            {
                foreach (JObject o in Sent(s))
                    if (match(o))
                        found = o;
                return found != null;
            }, 20);
            Assert.NotNull(found);
            return found;
        }

        /// <summary>A friend's message arriving at the stand-in; returns its JSON once the page shows it.</summary>
        public static JObject Receive(WeChatSession s, string from, string text)
        {
            Assert.NotNull(WeChatSession.Control("send?uin=" + s.uin + "&from=" + Uri.EscapeDataString(from) + "&text=" + Uri.EscapeDataString(text)));
            JObject m = null;
            WeChatSession.Pump(() => (m = Shown(s, text)) != null, 30);
            Assert.NotNull(m);
            return m;
        }

        /// <summary>The latest message the page was given (its JSON) whose original text is text, or null.</summary>
        public static JObject Shown(WeChatSession s, string text)
        {
            List<string> calls = Page(s).ScriptCalls;
            for (int i = calls.Count - 1; i >= 0; i--)
            {
                int n = calls[i].IndexOf("\").textContent = ");
                if (!calls[i].StartsWith("document.getElementById(\"PARAM_ID") || n < 0)
                    continue;
                JObject m = JObject.Parse(JsonConvert.DeserializeObject<string>(calls[i].Substring(n + 17)));
                if ((string)m["orgMsg"] == text)
                    return m;
            }
            return null;
        }

        /// <summary>A click in the page's message menu: the command the page hands over, with the message's JSON.</summary>
        public static void Menu(WeChatSession s, int cmd, JObject m, JObject extra = null)
        {
            JObject c = new JObject();
            c["cmd"] = cmd;
            c["obj"] = m.ToString(Formatting.None);
            if (extra != null)
                foreach (JProperty p in extra.Properties())
                    c[p.Name] = p.Value;
            Page(s).PageSendCommand(c.ToString(Formatting.None));
        }

        /// <summary>
        /// Runs trigger, which opens a form of the given class (modal or not); act gets the form once it shows.
        /// </summary>
        public static void Dialog(string className, Action<Form> act, Action trigger)
        {
            bool done = false;
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                Form f = WeChatSession.OpenForm(className);
                if (done || f == null || !f.Visible)
                    return;
                done = true;
                t.Stop();
                act(f);
            };
            t.Start();
            try
            {
                trigger();
                WeChatSession.Pump(() => done, 20);
            }
            finally
            {
                t.Stop();
                t.Dispose();
            }
            Assert.True(done, className + " not shown");
        }

        /// <summary>Waits for a CrmMessageBox (also one a worker thread shows), answers it OK and returns its text.</summary>
        public static string AnswerBox()
        {
            Form box = null;
            WeChatSession.Pump(() => (box = WeChatSession.OpenForm("CrmMessageBoxForm")) != null && box.Visible, 20);
            Assert.NotNull(box);
            string text = box.Controls.Find("labelText", true)[0].Text;
            box.DialogResult = DialogResult.OK;
            return text;
        }

        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>A click (clicks 1) or double click (2) on a tile of the group members popup.</summary>
        public static void ClickTile(ListView lv, int index, int clicks)
        {
            lv.SelectedIndices.Clear();
            lv.Items[index].Selected = true;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, clicks, 10, 10, 0);
            typeof(Control).GetMethod(clicks == 2 ? "OnMouseDoubleClick" : "OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lv, new object[] { e });
        }

        /// <summary>Picks a file in the box's open-file dialog and presses 打开, as the user does.</summary>
        public static void PickFile(WeChatSession s, string dialogField, string file, Action trigger)
        {
            FileDialog d = (FileDialog)WeChatSession.field(Box(s), dialogField);
            // the dialog opens on an empty folder: Mono's dialog makes thumbnails of the pictures in the folder it
            // shows on a thread of its own and can hang when it closes while that thread still runs
            string empty = Path.Combine(Path.GetTempPath(), "crm-pick-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            d.InitialDirectory = empty;
            Dialog("DialogForm", f =>
            {
                ((ComboBox)WeChatSession.field(d, "fileNameComboBox")).Text = file;
                ((Button)WeChatSession.field(d, "openSaveButton")).PerformClick();
            }, trigger);
            Directory.Delete(empty);
        }

        public static object Db(string sql)
        {
            return Session.Scalar(sql);
        }

        public static string TempFile(string name, byte[] data)
        {
            string f = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllBytes(f, data);
            return f;
        }

        public static byte[] Png()
        {
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(40, 30))
            using (MemoryStream ms = new MemoryStream())
            {
                b.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }

    [Collection("program")]
    public class WeChatChatTests
    {
        [Fact]
        public void SendTextImageAndFileFromTheChatBox()
        {
            using (WeChatSession s = WeChatSession.Open("890301"))
            {
                WXUser zhang = Chat.Open(s, "张三");
                WChatBox box = Chat.Box(s);
                Chat.Find<TextBox>(box, "textBox_input").Text = "E你好，这是报价";
                Chat.Find<Button>(box, "button_send").PerformClick();
                JObject text = Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxsendmsg" && (string)o["Msg"]["Content"] == "E你好，这是报价");
                Assert.Equal("张三", (string)text["ToNickName"]);
                Assert.NotNull(Chat.Shown(s, "E你好，这是报价"));
                Assert.Equal("", Chat.Find<TextBox>(box, "textBox_input").Text);
                Assert.True(WeChatSession.Pump(() => Convert.ToInt32(Chat.Db("select count(*) from weixin_message where uin='" + s.uin + "' and directs=0 and rcontact_id=" + zhang.id
                    + " and content='E你好，这是报价' and msg_id='" + (string)text["MsgID"] + "'")) == 1, 20), "sent text not saved");
                // an emoji span goes out as its character, beside a quote that stays
                Chat.Find<TextBox>(box, "textBox_input").Text = "E笑\"<span class=\"emoji emoji1f604\"></span>";
                Chat.Find<Button>(box, "button_send").PerformClick();
                Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxsendmsg" && (string)o["Msg"]["Content"] == "E笑\"\U0001F604");
                string png = Chat.TempFile("E-send.png", Chat.Png());
                Chat.PickFile(s, "openFileDialog_image", png, () => Chat.Find<Button>(box, "button_image").PerformClick());
                Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxsendmsgimg" && (string)o["ToNickName"] == "张三" && (string)o["Msg"]["MediaId"] != "");
                string doc = Chat.TempFile("E-报价单.txt", System.Text.Encoding.UTF8.GetBytes("E报价单"));
                Chat.PickFile(s, "openFileDialog_file", doc, () => Chat.Find<Button>(box, "button_file").PerformClick());
                JObject file = Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxsendappmsg" && (string)o["ToNickName"] == "张三");
                Assert.Contains("E-报价单.txt", (string)file["Msg"]["Content"]);
                File.Delete(png);
                File.Delete(doc);
            }
        }

        [Fact]
        public void EmptyTextIsNotSentAndDraftsStayWithTheirFriend()
        {
            using (WeChatSession s = WeChatSession.Open("890302"))
            {
                Chat.Open(s, "张三");
                WChatBox box = Chat.Box(s);
                TextBox input = Chat.Find<TextBox>(box, "textBox_input");
                input.Text = "  ";
                Chat.Find<Button>(box, "button_send").PerformClick();
                Assert.Equal("不能发送空消息", Chat.Find<Label>(box, "label_status").Text);

                input.Text = "E给张三的草稿";
                Chat.Open(s, "李四");
                Assert.Equal("", input.Text);
                Chat.Open(s, "张三");
                Assert.Equal("E给张三的草稿", input.Text);
                WeChatSession.Pump(() => false, 1);
                Assert.Empty(Chat.Sent(s));
            }
        }

        [Fact]
        public void MessageMenuRelaysCopiesAndRevokes()
        {
            using (WeChatSession s = WeChatSession.Open("890401"))
            {
                Chat.Open(s, "张三");
                JObject m = Chat.Receive(s, "张三", "E明天来开户 13912345678");

                // 转发 → choose 李四 → sent to 李四
                Chat.Dialog("RelayFriendSelectForm", f =>
                {
                    ListBox l = Chat.Find<ListBox>(f, "listBox_friends");
                    l.SelectedItem = s.friend("李四");
                    Chat.Find<Button>(f, "buttonOK").PerformClick();
                }, () => Chat.Menu(s, 4, m));
                Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxsendmsg" && (string)o["ToNickName"] == "李四" && (string)o["Msg"]["Content"] == "E明天来开户 13912345678");

                // 复制, 复制号码 (numbers in clear only with privilege 1341)
                bool clear = CommonDataCache.getInstance().hasPrivi(1341);
                string tel = clear ? "13912345678" : Tools.encryptTelephone("13912345678");
                Chat.Menu(s, 3, m);
                Assert.Equal("E明天来开户 " + tel, Clipboard.GetText());
                Clipboard.Clear();
                Chat.Menu(s, 16, m);
                Assert.True(WeChatSession.Pump(() => Clipboard.GetText() == tel, 10), "phone not copied");

                // 撤回 a message the box sent
                WChatBox box = Chat.Box(s);
                Chat.Find<TextBox>(box, "textBox_input").Text = "E发错了";
                Chat.Find<Button>(box, "button_send").PerformClick();
                JObject sent = Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxsendmsg" && (string)o["Msg"]["Content"] == "E发错了");
                // the revoke needs the server's id, which the program files once the send returns
                Assert.True(WeChatSession.Pump(() => box.FriendUser.findMsgByMsgId((string)sent["MsgID"]) != null, 10), "sent id not filed");
                JObject mine = Chat.Shown(s, "E发错了");
                JObject extra = new JObject();
                extra["msgId"] = mine["msgId"];
                extra["clientId"] = mine["clientId"];
                Chat.Menu(s, 14, mine, extra);
                Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxrevokemsg" && (string)o["SvrMsgId"] == (string)sent["MsgID"]);
                Assert.Null(box.FriendUser.findMsgByMsgId((string)sent["MsgID"]));
                Assert.Equal("你撤回了一条消息", Chat.Find<Label>(box, "label_status").Text);
            }
        }

        [Fact]
        public void GroupMembersInviteAndRename()
        {
            using (WeChatSession s = WeChatSession.Open("890701"))
            {
                WXUser group = Chat.Open(s, "客户交流群");
                WChatBox box = Chat.Box(s);
                Chat.Click(Chat.Find<Label>(box, "label_title"));
                Form members = null;
                Assert.True(WeChatSession.Pump(() => (members = WeChatSession.OpenForm("GroupMembersForm")) != null, 10));
                ListView tiles = Chat.Find<ListView>(members, "listView_GROUP_MEMBERS");
                Assert.True(WeChatSession.Pump(() => tiles.Items.Count == 5, 20), "member tiles");
                List<string> names = new List<string>();
                foreach (ListViewItem i in tiles.Items)
                    names.Add(i.Text);
                Assert.Contains("张三", names);
                Assert.Contains("赵六", names);

                // 邀请: the first tile → 王五 (the only friend not in the group) → 确定
                Chat.Dialog("AddGroupMemberForm", f =>
                {
                    ListBox all = Chat.Find<ListBox>(f, "listBox_ALL");
                    Assert.Single(all.Items);
                    all.SelectedIndex = 0;
                    Chat.Find<Button>(f, "button_SELECTED_ONE").PerformClick();
                    Chat.Find<Button>(f, "buttonSend").PerformClick();
                }, () => Chat.ClickTile(tiles, 0, 1));
                Assert.Equal("成功邀请1个好友，失败0个", Chat.AnswerBox());
                JObject add = Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxupdatechatroom?fun=addmember");
                Assert.Equal(s.friend("王五").UserName, (string)add["AddMemberList"]);
                Assert.Equal(group.UserName, (string)add["ChatRoomName"]);

                // 修改群名
                Chat.Dialog("ModifyGroupNickNameForm", f =>
                {
                    Chat.Find<TextBox>(f, "textBox_name").Text = "E大客户群";
                    Chat.Find<Button>(f, "buttonSURE").PerformClick();
                }, () => Chat.Find<Button>(box, "button_modify_title").PerformClick());
                Assert.Equal("E大客户群", (string)Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxupdatechatroom?fun=modtopic")["NewTopic"]);
                Assert.StartsWith("E大客户群", Chat.Find<Label>(box, "label_title").Text);
            }
        }

        [Fact]
        public void FriendRemarkAndGroupMemberInfo()
        {
            using (WeChatSession s = WeChatSession.Open("890702"))
            {
                WXUser zhang = Chat.Open(s, "张三");
                WChatBox box = Chat.Box(s);
                Chat.Dialog("ShowUserInfo", f =>
                {
                    Assert.Equal("微信号：zhangsan_2018", Chat.Find<Label>(f, "label_alias").Text);
                    Chat.Find<TextBox>(f, "textBox_remark").Text = "E张总";
                    Chat.Find<Button>(f, "button_save").PerformClick();
                }, () => Chat.Click(Chat.Find<Label>(box, "label_title")));
                JObject remark = Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxoplog" && (string)o["RemarkName"] == "E张总");
                Assert.Equal(zhang.UserName, (string)remark["UserName"]);
                Assert.Equal("E张总", Chat.Find<Label>(box, "label_title").Text);
                Assert.Equal("E张总", Chat.Db("select content from weixin_rcontact where id=" + zhang.id));

                // group members: a friend can be chatted with, a stranger asked to be a friend
                Chat.Open(s, "客户交流群");
                Chat.Click(Chat.Find<Label>(box, "label_title"));
                Form members = null;
                Assert.True(WeChatSession.Pump(() => (members = WeChatSession.OpenForm("GroupMembersForm")) != null, 10));
                ListView tiles = Chat.Find<ListView>(members, "listView_GROUP_MEMBERS");
                Assert.True(WeChatSession.Pump(() => tiles.Items.Count == 5, 20), "member tiles");
                int stranger = -1;
                for (int i = 0; i < tiles.Items.Count; i++)
                    if (tiles.Items[i].Text == "赵六")
                        stranger = i;
                Chat.Dialog("ShowGroupMemberInfo", f =>
                {
                    Assert.False(Chat.Find<Button>(f, "button_chat").Visible);
                    Assert.True(Chat.Find<Button>(f, "button_add_friend").Visible);
                    Chat.Find<TextBox>(f, "textBox_remark").Text = "E赵先生";
                    Chat.Find<Button>(f, "button_save").PerformClick();
                }, () => Chat.ClickTile(tiles, stranger, 2));
                Assert.Equal("E赵先生", (string)Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxoplog" && (string)o["RemarkName"] == "E赵先生")["RemarkName"]);
                Assert.Equal("E赵先生", tiles.Items[stranger].Text);
            }
        }

        [Fact]
        public void OnlyTheGroupOwnerCanKick()
        {
            using (WeChatSession s = WeChatSession.Open("890703"))
            {
                WChatBox box = Chat.Box(s);
                Chat.Open(s, "客户交流群");
                Chat.Click(Chat.Find<Label>(box, "label_title"));
                Form members = null;
                Assert.True(WeChatSession.Pump(() => (members = WeChatSession.OpenForm("GroupMembersForm")) != null, 10));
                ListView tiles = Chat.Find<ListView>(members, "listView_GROUP_MEMBERS");
                Assert.True(WeChatSession.Pump(() => tiles.Items.Count == 5, 20), "member tiles");
                Assert.DoesNotContain("踢除群成员", tiles.Items[1].Text ?? "");
                members.Close();
                Form closed = members;

                // a group the account creates (张三, 李四) is its own: the second tile kicks
                Form create = (Form)Activator.CreateInstance(typeof(WChatBox).Assembly.GetType("Wechat.WXForm.Controls.AddGroupMemberForm"));
                create.GetType().GetMethod("reset", new Type[] { typeof(com.solvetec.crm.WeixinApp.IWXAccountService), typeof(WXUser), typeof(bool) })
                    .Invoke(create, new object[] { s.account, s.friend("张三"), true });
                create.Show();
                ListBox all = Chat.Find<ListBox>(create, "listBox_ALL");
                all.SelectedItem = s.friend("李四");
                Chat.Find<Button>(create, "button_SELECTED_ONE").PerformClick();
                Chat.Find<Button>(create, "buttonSend").PerformClick();
                string room = (string)Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxcreatechatroom")["ChatRoomName"];
                WXUser mine = null;
                Assert.True(WeChatSession.Pump(() => (mine = s.account.get(room)) != null && mine.groupMembers().members().Count == 3, 30), "created group");
                Assert.Equal(1, mine.IsOwner);

                s.window.onChangeChatFriend(mine, 1);
                Assert.True(WeChatSession.Pump(() => box.FriendUser == mine, 10));
                Chat.Click(Chat.Find<Label>(box, "label_title"));
                Assert.True(WeChatSession.Pump(() => (members = WeChatSession.OpenForm("GroupMembersForm")) != null && members != closed, 10));
                tiles = Chat.Find<ListView>(members, "listView_GROUP_MEMBERS");
                Assert.True(WeChatSession.Pump(() => tiles.Items.Count == 5, 20), "member tiles " + tiles.Items.Count);
                string shown = null;
                Chat.Dialog("KickFriendMemberForm", f =>
                {
                    CheckedListBox l = Chat.Find<CheckedListBox>(f, "checkedListBox_members");
                    Assert.Equal(2, l.Items.Count);
                    l.SetItemChecked(l.Items[0].ToString() == "李四" ? 0 : 1, true);
                    shown = Ui.Answer(() => Chat.Find<Button>(f, "button_kick").PerformClick(), DialogResult.OK);
                }, () => Chat.ClickTile(tiles, 1, 1));
                Assert.Equal("成功踢除1个成员，失败0个", shown);
                JObject kick = Chat.WaitSent(s, o => (string)o["endpoint"] == "webwxupdatechatroom?fun=delmember");
                Assert.Equal(s.friend("李四").UserName, (string)kick["DelMemberList"]);
            }
        }

        [Fact]
        public void PhoneFromChatGoesToTheFriendsCustomer()
        {
            using (WeChatSession s = WeChatSession.Open("891201"))
            {
                WXUser zhang = Chat.Open(s, "张三");
                Assert.True(zhang.id > 0);
                JObject m = Chat.Receive(s, "张三", "E我的电话是13912340001");
                Chat.Dialog("AddTelForm", f =>
                {
                    Assert.Single(Chat.Find<ComboBox>(f, "comboBoxTel").Items);
                    Chat.Find<Button>(f, "buttonSURE").PerformClick();
                }, () => Chat.Menu(s, 7, m));
                Assert.Equal("13912340001", Chat.Db("select c.telephone from customer c join weixin_rcontact r on r.customer_id=c.customer_id where r.id=" + zhang.id));
            }
        }

        [Fact]
        public void PhoneOfAnotherCustomerFollowsTheRoleSetting()
        {
            using (WeChatSession s = WeChatSession.Open("891202"))
            {
                WXUser zhang = Chat.Open(s, "张三");
                Chat.Db("delete from customer where customer_name='E老客户'");
                Chat.Db("insert into customer(customer_name,telephone,group_id,current_user_id,reg_date) values('E老客户','13912340002',1,1,NOW())");
                int old = Convert.ToInt32(Chat.Db("select customer_id from customer where customer_name='E老客户'"));
                JObject m = Chat.Receive(s, "张三", "E新号码13912340002");
                Func<object> linked = () => Chat.Db("select customer_id from weixin_rcontact where id=" + zhang.id);
                object before = linked();
                Action<Form> pick = f => Chat.Find<Button>(f, "buttonSURE").PerformClick();
                try
                {
                    Assert.True(Config.TELPHONE_MUST_UNIQUE);
                    // no merge rule: only a warning
                    RunContext.getInstance().role.is_merge_when_customer_repeat = 0;
                    string warned = Ui.Answer(() => Chat.Dialog("AddTelForm", pick, () => Chat.Menu(s, 7, m)), DialogResult.OK);
                    Assert.Equal("电话号码已存在!", warned);
                    Assert.Equal(before, linked());

                    // cancelled number: nothing happens
                    Chat.Dialog("AddTelForm", f => Chat.Find<Button>(f, "buttonCANCEL").PerformClick(), () => Chat.Menu(s, 7, m));
                    Assert.Equal(before, linked());

                    // a cancelled 关联 stores the number nowhere
                    RunContext.getInstance().role.is_merge_when_customer_repeat = 2;
                    Chat.Dialog("CustomerRepeatSelectMethodForm", r => Chat.Find<Button>(r, "buttonCANCEL").PerformClick(),
                        () => Chat.Dialog("AddTelForm", pick, () => Chat.Menu(s, 7, m)));
                    Assert.Equal(1, Convert.ToInt32(Chat.Db("select count(*) from customer where telephone='13912340002'")));

                    // 关联: the friend goes to the old customer
                    Chat.Dialog("CustomerRepeatSelectMethodForm", r =>
                    {
                        Assert.Equal("关联客户", r.Text);
                        pick(r);
                    }, () => Chat.Dialog("AddTelForm", pick, () => Chat.Menu(s, 7, m)));
                    Assert.Equal(old, Convert.ToInt32(linked()));

                    // 合并: the friend's own customer goes to the trash pool
                    Chat.Db("insert into customer(customer_name,group_id,current_user_id,reg_date,owner_uin) values('E好友客户',1,1,NOW(),'" + s.uin + "')");
                    int own = Convert.ToInt32(Chat.Db("select customer_id from customer where customer_name='E好友客户'"));
                    Chat.Db("update weixin_rcontact set customer_id=" + own + " where id=" + zhang.id);
                    RunContext.getInstance().role.is_merge_when_customer_repeat = 1;
                    Chat.Dialog("CustomerRepeatSelectMethodForm", r =>
                    {
                        Assert.Equal("合并客户", r.Text);
                        pick(r);
                    }, () => Chat.Dialog("AddTelForm", pick, () => Chat.Menu(s, 7, m)));
                    Assert.Equal(old, Convert.ToInt32(linked()));
                    Assert.Equal(1, Convert.ToInt32(Chat.Db("select count(*) from customer_trash_pool where customer_id=" + own)));
                    Assert.Equal(0, Convert.ToInt32(Chat.Db("select count(*) from customer where customer_id=" + own)));
                }
                finally
                {
                    Chat.Db("delete from customer where customer_name in ('E老客户','E好友客户')");
                    Chat.Db("delete from customer_trash_pool where customer_name='E好友客户'");
                }
            }
        }
    }
}
