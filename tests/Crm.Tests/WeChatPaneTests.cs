using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using SampleDocking;
using Wechat.WXForm.Controls;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// The side panes of the WeChat window driven
    /// in the window as the program opens it, logged into the stand-in WeChat server; seeded rows start with "G".
    /// </summary>
    [Collection("program")]
    public class WeChatPaneTests
    {
        // an account of its own for each test: the window keeps an account's contacts in memory (BaseOwnerFriends)
        // for the whole run, and a session's end deletes its rows
        private static int accounts = 0;
        private readonly string UIN = "8920" + System.Threading.Interlocked.Increment(ref accounts).ToString("00");

        // ---- helpers over the window's panes ----

        private static object pane(WeChatSession s, string field)
        {
            return WeChatSession.field(s.window, field);
        }

        private static object get(object o, string name)
        {
            return WeChatSession.field(o, name);
        }

        private static object call(object o, string method, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null)
                    return m.Invoke(o, args);
            }
            throw new ArgumentException(method);
        }

        /// <summary>Selects the tab of the right-hand group (客户信息 0, 持股荐股 1, 常用语 2, 历史 3, 收藏 4) as a click does.</summary>
        private static void tab(WeChatSession s, int index)
        {
            TabControl tabs = tabControl(s);
            tabs.SelectedIndex = index;
            WeChatSession.Pump(() => false, 1);
        }

        private static TabControl tabControl(WeChatSession s)
        {
            Crownwood.DotNetMagic.Controls.TabbedGroups g = (Crownwood.DotNetMagic.Controls.TabbedGroups)pane(s, "tabbedGroupsCommonWord");
            return g.ActiveLeaf.TabControl;
        }

        /// <summary>Opens the friend's chat as a double-click in the 联系人 pane does.</summary>
        private static WXUser chatWith(WeChatSession s, string nick)
        {
            WXUser u = s.friend(nick);
            Assert.NotNull(u);
            WChatList list = (WChatList)s.find("FriendUserListForm", "listFriend");
            list.SelectedItem = u;
            list.choose();
            WeChatSession.Pump(() => false, 1);
            return u;
        }

        private static List<string> calls(WebKit.WebKitBrowser b, int from)
        {
            List<string> all = b.ScriptCalls;
            return all.GetRange(Math.Min(from, all.Count), Math.Max(0, all.Count - from));
        }

        private static int count(List<string> lines, string part)
        {
            int n = 0;
            foreach (string l in lines)
                if (l.Contains(part))
                    n++;
            return n;
        }

        private static Control ctl(Control parent, string name)
        {
            Control[] found = parent.Controls.Find(name, true);
            Assert.NotEmpty(found);
            return found[0];
        }

        private static void addMessages(string uin, int rcontact_id, string prefix, int n)
        {
            for (int i = 1; i <= n; i++)
                Session.Scalar("insert into weixin_message(msg_id,from_username,to_username,msg_type,content,create_time,user_id,group_id,uin,rcontact_id,directs) values('"
                    + prefix + i + "','@a','@b',1,'" + prefix + i.ToString("00") + "',DATE_ADD('2020-01-01',INTERVAL " + i + " MINUTE),1,1,'" + uin + "'," + rcontact_id + "," + (i % 2) + ")");
        }

        // ---- history ----

        private static Form history(WeChatSession s)
        {
            return (Form)pane(s, "mChatHistory");
        }

        private static WebKit.WebKitBrowser historyPage(Form h)
        {
            return (WebKit.WebKitBrowser)get(h, "webBrowser_history_list");
        }

        private static ToolStripItem tool(Form h, string name)
        {
            return (ToolStripItem)get(h, name);
        }

        private static bool loaded(Form h)
        {
            object w = get(h, "mWebKitBrowser");
            return (bool)w.GetType().GetProperty("bWebPageLoadComplete").GetValue(w, null);
        }

        /// <summary>The messages of the history page shown by the last action (contents of the history bubbles).</summary>
        private static List<string> shown(WebKit.WebKitBrowser page, int from, string prefix, int max)
        {
            List<string> found = new List<string>();
            foreach (string l in calls(page, from))
                for (int i = 1; i <= max; i++)
                    if (l.Contains("PARAM_ID") && l.Contains(prefix + i.ToString("00")))
                        found.Add(prefix + i.ToString("00"));
            return found;
        }

        [Fact]
        public void HistoryTabPagesTheChatWithTheFriend()
        {
            using (WeChatSession s = WeChatSession.Open(UIN))
            {
                WXUser u = chatWith(s, "张三");
                Assert.True(u.id > 0);
                addMessages(UIN, u.id, "G5m", 12);
                tab(s, 3);
                Form h = history(s);
                Assert.True(WeChatSession.Pump(() => loaded(h), 10));
                Assert.Equal("共3页", tool(h, "toolStripLabel_total_pages").Text);

                // the "more" picture shows the first page (oldest five)
                WebKit.WebKitBrowser page = historyPage(h);
                int mark = page.ScriptCalls.Count;
                call(h, "pictureBoxMoreMsg_Click", null, EventArgs.Empty);
                Assert.Equal(new List<string> { "G5m01", "G5m02", "G5m03", "G5m04", "G5m05" }, shown(page, mark, "G5m", 12));
                Assert.Equal(5, count(calls(page, mark), "addHistoryMessage()"));
            }
        }

        [Fact]
        public void HistoryPagingStopsAtTheEdgesAndThePageBox()
        {
            using (WeChatSession s = WeChatSession.Open(UIN))
            {
                WXUser u = chatWith(s, "李四");
                addMessages(UIN, u.id, "G5p", 12);
                tab(s, 3);
                Form h = history(s);
                Assert.True(WeChatSession.Pump(() => loaded(h), 10));
                WebKit.WebKitBrowser page = historyPage(h);
                ToolStripItem next = tool(h, "toolStripButton_next_page"), pre = tool(h, "toolStripButton_pre_page");
                ToolStripItem box = tool(h, "toolStripTextBox_cur_page");

                // 上页 on the first page does nothing
                int mark = page.ScriptCalls.Count;
                pre.PerformClick();
                WeChatSession.Pump(() => false, 1);
                Assert.Empty(shown(page, mark, "G5p", 12));
                Assert.Equal("0", box.Text);

                // 下页 twice: pages 1 and 2 (the last holds two)
                mark = page.ScriptCalls.Count;
                next.PerformClick();
                Assert.True(WeChatSession.Pump(() => shown(page, mark, "G5p", 12).Count == 5, 10));
                Assert.Equal("G5p06", shown(page, mark, "G5p", 12)[0]);
                Assert.Equal("1", box.Text);
                mark = page.ScriptCalls.Count;
                next.PerformClick();
                Assert.True(WeChatSession.Pump(() => shown(page, mark, "G5p", 12).Count == 2, 10));
                Assert.Equal("2", box.Text);

                // 下页 on the last page stays there (it showed the first page before)
                mark = page.ScriptCalls.Count;
                next.PerformClick();
                WeChatSession.Pump(() => false, 1);
                Assert.Empty(shown(page, mark, "G5p", 12));
                Assert.Equal("2", box.Text);

                // the page box: a page past the last is ignored, page 0 + Enter shows the first page
                KeyPressEventArgs enter = new KeyPressEventArgs('\r');
                box.Text = "3";
                mark = page.ScriptCalls.Count;
                call(h, "toolStripTextBox_cur_page_KeyPress", box, enter);
                WeChatSession.Pump(() => false, 1);
                Assert.Empty(shown(page, mark, "G5p", 12));
                box.Text = "0";
                call(h, "toolStripTextBox_cur_page_KeyPress", box, enter);
                Assert.True(WeChatSession.Pump(() => shown(page, mark, "G5p", 12).Count == 5, 10));
                Assert.Equal("G5p01", shown(page, mark, "G5p", 12)[0]);
            }
        }

        [Fact]
        public void CrmHistoryPopupShowsTheChatOfAMessage()
        {
            using (WeChatSession s = WeChatSession.Open(UIN))
            {
                WXUser u = s.friend("王五");
                Assert.True(WeChatSession.Pump(() => u.id > 0, 20), "王五 not saved");
                addMessages(UIN, u.id, "G5c", 3);
                // 微信聊天记录 → a message's 更多聊天记录 (MessageListForm) opens the history of that friend
                s.main.showMoreHistoryMessage(UIN, u.id, 1);
                Form h = null;
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name == "WeChatHistoryListForm" && f.TopLevel)
                        h = f;
                Assert.NotNull(h);
                Assert.Equal("微信聊天记录", h.Text);
                Assert.True(WeChatSession.Pump(() => loaded(h), 10));
                Assert.Equal("共1页", tool(h, "toolStripLabel_total_pages").Text);
                // it opens on the first page; that was the only one, so the "more" picture goes
                WebKit.WebKitBrowser page = historyPage(h);
                Assert.True(WeChatSession.Pump(() => shown(page, 0, "G5c", 3).Count == 3, 10), "history not shown");
                Assert.Equal(new List<string> { "G5c01", "G5c02", "G5c03" }, shown(page, 0, "G5c", 3));
                Assert.False(((PictureBox)get(h, "pictureBoxMoreMsg")).Visible);
                h.Close();
            }
        }

        // ---- favourites ----

        private static object favourites(WeChatSession s)
        {
            return pane(s, "mFavoritesListForm");
        }

        private static WebKit.WebKitBrowser favouritePage(WeChatSession s)
        {
            return (WebKit.WebKitBrowser)get(favourites(s), "webBrowser_list");
        }

        private static int titles = 0;

        /// <summary>A click in Favorites.html: the page sets document.title to the call; the form runs it 300 ms later.</summary>
        private static void pageCall(WeChatSession s, string method, string param)
        {
            favouritePage(s).PageSetTitle("{\"method\":\"" + method + "\",\"_params\":\"" + param + "\",\"n\":" + (++titles) + "}");
            WeChatSession.Pump(() => false, 1);
        }

        /// <summary>The index the page got for the favourite whose content holds text (AddMsg's last argument), or null.</summary>
        private static string indexOf(WebKit.WebKitBrowser page, int from, string text)
        {
            string index = null;
            foreach (string l in calls(page, from))
                if (l.StartsWith("AddMsg(") && l.Contains(text))
                    index = l.Substring(l.LastIndexOf(",'") + 2).TrimEnd(')', '\'');
            return index;
        }

        private static List<string> added(WebKit.WebKitBrowser page, int from)
        {
            List<string> l = new List<string>();
            foreach (string c in calls(page, from))
                if (c.StartsWith("AddMsg("))
                    l.Add(c);
            return l;
        }

        private static string jsonOfBubble(WebKit.WebKitBrowser chat, string text)
        {
            string json = null;
            foreach (string l in chat.ScriptCalls)
            {
                const string head = "document.getElementById(\"PARAM_ID\").textContent = \"";
                if (l.StartsWith(head) && l.Contains(text))
                    json = l.Substring(head.Length, l.Length - head.Length - 1).Replace("\\\"", "\"").Replace("\\\\", "\\");
            }
            return json;
        }

        private static Newtonsoft.Json.Linq.JArray sent(string uin)
        {
            return Newtonsoft.Json.Linq.JArray.Parse(WeChatSession.Control("sent?uin=" + uin));
        }

        private static bool wasSent(string uin, string to, string text)
        {
            foreach (Newtonsoft.Json.Linq.JToken t in sent(uin))
                if ((string)t["ToNickName"] == to && t["Msg"] != null && ("" + t["Msg"]["Content"]).Contains(text))
                    return true;
            return false;
        }

        [Fact]
        public void FavouriteAChatMessageThenSendItFromTheTab()
        {
            Admin.Exec("delete from weixin_favourite where content like '%G6收藏%'");
            using (WeChatSession s = WeChatSession.Open(UIN))
            {
                chatWith(s, "张三");
                WebKit.WebKitBrowser chat = (WebKit.WebKitBrowser)get(get(pane(s, "mChatForm"), "WXChatControl"), "webKitBrowser_msg");
                Assert.NotNull(WeChatSession.Control("send?uin=" + UIN + "&from=" + Uri.EscapeDataString("张三") + "&text=" + Uri.EscapeDataString("G6收藏一")));
                Assert.True(WeChatSession.Pump(() => jsonOfBubble(chat, "G6收藏一") != null, 20), "message not shown");

                // the bubble's menu 收藏
                WebKit.WebKitBrowser page = favouritePage(s);
                int mark = page.ScriptCalls.Count;
                Newtonsoft.Json.Linq.JObject cmd = new Newtonsoft.Json.Linq.JObject();
                cmd["cmd"] = 5;
                cmd["obj"] = jsonOfBubble(chat, "G6收藏一");
                Assert.True(chat.PageSendCommand(cmd.ToString()));
                WeChatSession.Pump(() => false, 1);
                Assert.Equal(1, Admin.Count("select count(*) from weixin_favourite where user_id=" + s.account.me.User_id + " and uin='" + UIN + "' and remark='' and content like '%G6收藏一%'"));
                Assert.Equal(4, tabControl(s).SelectedIndex);
                string index = indexOf(page, mark, "G6收藏一");
                Assert.NotNull(index);

                // 发送 sends it to the friend whose chat is open
                pageCall(s, "SendMsg", index);
                Assert.True(WeChatSession.Pump(() => wasSent(UIN, "张三", "G6收藏一"), 10), "favourite not sent");
            }
        }

        private void addFavourite(int user_id, string msg_id, string json, string remark, string time)
        {
            Session.Scalar("insert into weixin_favourite(msg_id,uin,user_id,remark,content,create_time) values('" + msg_id + "','" + UIN + "'," + user_id + ",'" + remark + "','" + json + "','" + time + "')");
        }

        private string textJson(string msg_id, string text)
        {
            return "{\"type\":1,\"msgId\":\"" + msg_id + "\",\"uin\":\"" + UIN + "\",\"directs\":1,\"clientId\":0,\"orgMsg\":\"" + text + "\"}";
        }

        [Fact]
        public void FavouritesFilterSearchRemarkAndDelete()
        {
            Admin.Exec("delete from weixin_favourite where msg_id like 'G6%'");
            // newest first: a voice (not listed), then two texts; each text keeps its own remark
            addFavourite(1, "G6a", textJson("G6a", "G6文本甲"), "G6KH", "2020-01-01 10:00:00");
            addFavourite(1, "G6b", textJson("G6b", "G6文本乙"), "G6RB", "2020-01-01 10:01:00");
            addFavourite(1, "G6v", "{\"type\":34,\"msgId\":\"G6v\",\"uin\":\"" + UIN + "\",\"directs\":1}", "G6RV", "2020-01-01 10:02:00");
            using (WeChatSession s = WeChatSession.Open(UIN))
            {
                Assert.Equal(1, s.account.me.User_id);
                tab(s, 4);
                WebKit.WebKitBrowser page = favouritePage(s);
                Assert.True(WeChatSession.Pump(() => indexOf(page, 0, "G6文本甲") != null, 10), "favourites not listed");
                foreach (string l in added(page, 0))
                {
                    if (l.Contains("G6文本乙"))
                        Assert.Contains("G6RB", l);
                    if (l.Contains("G6文本甲"))
                        Assert.Contains("G6KH", l);
                    Assert.DoesNotContain("G6RV", l);
                }

                // filter by remark
                ComboBox flags = (ComboBox)get(favourites(s), "comboBoxFlag");
                Assert.Contains("G6KH", flags.Items.Cast<object>());
                int mark = page.ScriptCalls.Count;
                flags.SelectedItem = "G6KH";
                Assert.True(WeChatSession.Pump(() => added(page, mark).Count > 0, 10));
                WeChatSession.Pump(() => false, 1);
                Assert.Single(added(page, mark));
                Assert.NotNull(indexOf(page, mark, "G6文本甲"));

                // search the content
                flags.SelectedIndex = 0;
                WeChatSession.Pump(() => false, 1);
                ((TextBox)get(favourites(s), "textBox_search")).Text = "文本乙";
                mark = page.ScriptCalls.Count;
                ((Button)get(favourites(s), "button_search")).PerformClick();
                Assert.True(WeChatSession.Pump(() => added(page, mark).Count > 0, 10));
                WeChatSession.Pump(() => false, 1);
                Assert.Single(added(page, mark));
                string b = indexOf(page, mark, "G6文本乙");
                Assert.NotNull(b);

                // 备注: a new remark is saved and shown; an empty one changes nothing
                Editor.WithDialog<FavouriteChangeRemarkFormBox>(() => pageCall(s, "EditRemark", b), f =>
                {
                    Assert.Contains("G6KH", ((ComboBox)Admin.Find<ComboBox>(f, "comboBoxRemark")).Items.Cast<object>());
                    Admin.Find<ComboBox>(f, "comboBoxRemark").Text = "G6新备注";
                    Admin.Find<Button>(f, "buttonOk").PerformClick();
                });
                Assert.Equal("G6新备注", "" + Session.Scalar("select remark from weixin_favourite where msg_id='G6b'"));
                Assert.Contains("UpdateRemark(" + b + ",'G6新备注')", page.ScriptCalls);
                Editor.WithDialog<FavouriteChangeRemarkFormBox>(() => pageCall(s, "EditRemark", b), f =>
                {
                    Admin.Find<ComboBox>(f, "comboBoxRemark").Text = "";
                    Admin.Find<Button>(f, "buttonOk").PerformClick();
                });
                Assert.Equal("G6新备注", "" + Session.Scalar("select remark from weixin_favourite where msg_id='G6b'"));

                // 删除
                pageCall(s, "DeleteFavorite", b);
                Assert.Equal(0, Admin.Count("select count(*) from weixin_favourite where msg_id='G6b'"));
                Assert.Equal(1, Admin.Count("select count(*) from weixin_favourite where msg_id='G6a'"));
            }
            Admin.Exec("delete from weixin_favourite where msg_id like 'G6%'");
        }

        // ---- common phrases ----

        private static TreeView phraseTree(WeChatSession s)
        {
            return (TreeView)get(pane(s, "mGreetForm"), "treeViewGreet");
        }

        private static void menu(WeChatSession s, string item)
        {
            ((ToolStripMenuItem)get(pane(s, "mGreetForm"), item)).PerformClick();
        }

        private static TreeNode node(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Text == text)
                    return n;
                TreeNode c = node(n.Nodes, text);
                if (c != null)
                    return c;
            }
            return null;
        }

        [Fact]
        public void AddAPhraseAndPutItIntoTheChatBox()
        {
            Admin.Exec("delete from greet where name like 'G10%' or content like 'G10%'");
            using (WeChatSession s = WeChatSession.Open(UIN))
            {
                chatWith(s, "张三");
                tab(s, 2);
                Editor.WithDialog<Wechat.WXForm.WXGreetModifyForm>(() => menu(s, "AddToolStripMenuItem"), f =>
                {
                    Admin.Find<ComboBox>(f, "comboBoxType").SelectedIndex = 0;
                    Admin.Find<TextBox>(f, "textBoxContent").Text = "G10问候";
                    Admin.Find<Button>(f, "GreetButton_Enter").PerformClick();
                });
                int folder = Editor.Id("select id from greet where name='G10问候' and type=0 and parentid=-1 and user_id=1");
                Editor.WithDialog<Wechat.WXForm.WXGreetModifyForm>(() => menu(s, "AddToolStripMenuItem"), f =>
                {
                    Admin.Find<ComboBox>(f, "comboBoxParentId").SelectedValue = folder;
                    Admin.Find<ComboBox>(f, "comboBoxType").SelectedIndex = 1;
                    Admin.Find<TextBox>(f, "textBoxContent").Text = "G10您好，请问有什么可以帮您";
                    Admin.Find<Button>(f, "GreetButton_Enter").PerformClick();
                });
                Assert.Equal(1, Admin.Count("select count(*) from greet where content='G10您好，请问有什么可以帮您' and type=1 and parentid=" + folder + " and user_id=1 and status=0"));
                TreeNode leaf = node(phraseTree(s).Nodes, "G10您好，请问有什么可以帮您");
                Assert.NotNull(leaf);
                Assert.Equal("G10问候", leaf.Parent.Text);

                // double-click puts the phrase into the chat box's input
                call(pane(s, "mGreetForm"), "treeViewGreet_NodeMouseDoubleClick", phraseTree(s), new TreeNodeMouseClickEventArgs(leaf, MouseButtons.Left, 2, 0, 0));
                TextBox input = (TextBox)get(get(pane(s, "mChatForm"), "WXChatControl"), "textBox_input");
                Assert.Contains("G10您好，请问有什么可以帮您", input.Text);
            }
            Admin.Exec("delete from greet where name like 'G10%' or content like 'G10%'");
        }

        [Fact]
        public void PhraseRulesLockedEmptyModifyAndDelete()
        {
            Admin.Exec("delete from greet where name like 'G10%' or content like 'G10%'");
            Admin.Exec("insert into greet(name,content,type,parentid,status,user_id) values('G10公司','',0,-1,1,1)");
            int locked = Editor.Id("select id from greet where name='G10公司'");
            Admin.Exec("insert into greet(name,content,type,parentid,status,user_id) values('','G10公司话术',1," + locked + ",1,1)");
            Admin.Exec("insert into greet(name,content,type,parentid,status,user_id) values('G10我的','',0,-1,0,1)");
            int mine = Editor.Id("select id from greet where name='G10我的'");
            Admin.Exec("insert into greet(name,content,type,parentid,status,user_id) values('','G10旧话术',1," + mine + ",0,1)");
            using (WeChatSession s = WeChatSession.Open(UIN))
            {
                tab(s, 2);
                TreeView tree = phraseTree(s);

                // a company phrase (status 1) cannot be changed
                tree.SelectedNode = node(tree.Nodes, "G10公司话术");
                string said = Ui.Answer(() => menu(s, "ModifyToolStripMenuItem"), DialogResult.OK);
                Assert.Equal("不能修改此常用语，请联系管理员", said);

                // an empty text is refused
                string refused = null;
                Editor.WithDialog<Wechat.WXForm.WXGreetModifyForm>(() => menu(s, "AddToolStripMenuItem"), f =>
                {
                    Admin.Find<TextBox>(f, "textBoxContent").Text = "  ";
                    refused = Ui.Answer(() => Admin.Find<Button>(f, "GreetButton_Enter").PerformClick(), DialogResult.OK);
                    Admin.Find<Button>(f, "GreetButton_Cancel").PerformClick();
                });
                Assert.Equal("请输入文本内容", refused);
                Assert.Equal(0, Admin.Count("select count(*) from greet where user_id=1 and name='' and content=''"));

                // modify an own phrase: the row and the tree change
                tree.SelectedNode = node(tree.Nodes, "G10旧话术");
                Editor.WithDialog<Wechat.WXForm.WXGreetModifyForm>(() => menu(s, "ModifyToolStripMenuItem"), f =>
                {
                    Assert.Equal("G10旧话术", Admin.Find<TextBox>(f, "textBoxContent").Text);
                    Admin.Find<TextBox>(f, "textBoxContent").Text = "G10新话术";
                    Admin.Find<Button>(f, "GreetButton_Enter").PerformClick();
                });
                Assert.Equal(1, Admin.Count("select count(*) from greet where content='G10新话术' and parentid=" + mine));
                Assert.NotNull(node(tree.Nodes, "G10新话术"));
                Assert.Null(node(tree.Nodes, "G10旧话术"));

                // delete a folder: it goes with its phrases
                tree.SelectedNode = node(tree.Nodes, "G10我的");
                Ui.Answer(() => menu(s, "DeleteToolStripMenuItem"), DialogResult.Yes);
                Assert.Equal(0, Admin.Count("select count(*) from greet where id=" + mine + " or parentid=" + mine));
                Assert.Null(node(tree.Nodes, "G10我的"));
                Assert.NotNull(node(tree.Nodes, "G10公司"));
            }
            Admin.Exec("delete from greet where name like 'G10%' or content like 'G10%'");
        }

        // ---- copywriting ----

        [Fact]
        public void FinishedCopywritingIsSentToTheChosenFriends()
        {
            Admin.Exec("delete from copy_write where title like 'G11%'");
            Admin.Exec("delete from copy_write_send where copy_writer_title like 'G11%'");
            using (WeChatSession s = WeChatSession.Open(UIN))
            {
                // 微信 → 新建策划文案, a text, status 完成, 确认 → 发送策划文案
                Editor.WithDialog<CopyWriteModifyForm>(() => WeChatSession.MenuItem(s.main, "新建策划文案").PerformClick(), f =>
                {
                    Admin.Find<TextBox>(f, "CopyWriteTextBox_title").Text = "G11开户活动";
                    Editor.WithDialog<AddTextForm>(() => Editor.Invoke(f, "ToolStripMenuItemAddText_Click", null, EventArgs.Empty), t =>
                    {
                        Admin.Find<TextBox>(t, "textBoxEditText").Text = "G11本周开户送好礼";
                        Admin.Find<Button>(t, "buttonEnter").PerformClick();
                    });
                    Admin.Find<ComboBox>(f, "comboBox_status").Text = "完成";
                    Editor.WithDialog<SendCopyWriterForm>(() => Admin.Find<Button>(f, "CopyWriteButton_Enter").PerformClick(), d =>
                    {
                        ListBox all = Admin.Find<ListBox>(d, "listBox_all_friend");
                        int i = 0;
                        while (i < all.Items.Count && all.Items[i].ToString() != "张三")
                            i++;
                        Assert.True(i < all.Items.Count, "张三 not listed");
                        all.SelectedIndex = i;
                        Admin.Find<Button>(d, "button_SELECTED_ONE").PerformClick();
                        Assert.Single(Admin.Find<ListBox>(d, "listBox_select_friend").Items);
                        Admin.Find<Button>(d, "button_yes").PerformClick();
                    });
                });
                int id = Editor.Id("select id from copy_write where title='G11开户活动' and status=1");
                Assert.True(WeChatSession.Pump(() => wasSent(UIN, "张三", "G11本周开户送好礼"), 15), "copywriting not sent");
                Assert.True(WeChatSession.Pump(() => Admin.Count("select count(*) from copy_write_send where copy_writer_id=" + id
                    + " and copy_writer_title='G11开户活动' and send_weixin_uin='" + UIN + "' and read_weixin_id=" + s.friend("张三").id + " and user_id=1") == 1, 10));
            }
        }

        [Fact]
        public void SendDialogRules()
        {
            Admin.Exec("delete from copy_write where title like 'G11%'");
            Admin.Exec("delete from copy_write_send where copy_writer_title like 'G11%'");
            using (WeChatSession s = WeChatSession.Open(UIN))
            {
                // a friend who already has the piece is not offered it again
                Admin.Exec("insert into copy_write_send(copy_writer_id,copy_writer_title,send_weixin_uin,read_weixin_id,send_time) values(99011,'G11旧文案','" + UIN + "'," + s.friend("张三").id + ",NOW())");
                List<object> offered = null;
                Editor.WithDialog<SendCopyWriterForm>(() => s.window.CrateSendCopyWriterForm(99011, "G11旧文案", "<xml><text>G11</text></xml>", 1, 1), d =>
                {
                    offered = Admin.Find<ListBox>(d, "listBox_all_friend").Items.Cast<object>().ToList();
                    Admin.Find<Button>(d, "button_no").PerformClick();
                });
                Assert.NotNull(offered);
                Assert.DoesNotContain("张三", offered.ConvertAll(o => o.ToString()));
                Assert.Contains("李四", offered.ConvertAll(o => o.ToString()));

                // while a send runs in the background no second dialog opens
                SendCopyWriterForm.mThreadIsRun = true;
                try
                {
                    Assert.Equal("后台现在发送信息，请稍后再试", Ui.Answer(() => s.window.CrateSendCopyWriterForm(99011, "G11旧文案", "<xml/>", 1, 1), DialogResult.OK));
                }
                finally
                {
                    SendCopyWriterForm.mThreadIsRun = false;
                }

                // a piece saved while still 编辑 is not sent
                bool asked = false;
                Editor.WithDialog<CopyWriteModifyForm>(() => WeChatSession.MenuItem(s.main, "新建策划文案").PerformClick(), f =>
                {
                    Admin.Find<TextBox>(f, "CopyWriteTextBox_title").Text = "G11草稿";
                    Editor.WithDialog<SendCopyWriterForm>(() => Admin.Find<Button>(f, "CopyWriteButton_Enter").PerformClick(), d =>
                    {
                        asked = true;
                        d.Close();
                    });
                });
                Assert.Equal(1, Admin.Count("select count(*) from copy_write where title='G11草稿' and status=0"));
                Assert.False(asked);
            }
            Admin.Exec("delete from copy_write_send where copy_writer_title like 'G11%'");
        }
    }
}
