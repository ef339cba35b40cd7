using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using com.solvetec.crm.objs;
using com.solvetec.crm.utils;
using com.solvetec.crm.dao;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// 聊天框：标题（好友名，点击看资料/群成员），消息页（ff.html，经 WebKitUIMessage 显示消息，
    /// 页面的命令经 WebKitUIMenu 交给 CSharpJavaScriptObject），工具条（表情、图片、文件、截图、收藏），
    /// 输入框和发送按钮。消息由发送线程交给 mSendMessageEventHandler 发出。
    /// </summary>
    public class WChatBox : UserControl
    {
        public event onSendMessageEventHandler mSendMessageEventHandler;
        public event onShowFriendInfoViewEventHandler mShowFriendInfoViewEventHandler;
        public event onModifyGroupNickNameEventHandler mModifyGroupNickNameEventHandler;
        public event onJsFavouriteCallEventHandler mJsFavouriteCallEventHandler;
        public event onFavoriteBtnEventHandler mFavoriteBtnEventHandler;
        public event onAddTelEventHandler mAddTelEventHandler;
        public event onMoveToNextFriend mMoveToNextFriend;
        public event onRevokeMsgEventHandler mRevokeMsgEventHandler;
        public event onShowGroupMemberInfoEventHandler mShowGroupMemberInfoEventHandler;

        private WXUser mMe = null;
        private WXUser mFriend = null;

        private WebKitUIMessage mWebUI = null;
        private CSharpJavaScriptObject mScriptObj = null;
        private WebKitUIMenu mMenu = null;
        private WebKitUISendMsgThread mSendThread = null;

        private Panel panel_title;
        private Label label_title;
        private Button button_modify_title;
        private WebKit.WebKitBrowser webKitBrowser_msg;
        private Panel panel_input;
        private Panel panel_tool;
        private Button button_emoji;
        private Button button_image;
        private Button button_file;
        private Button button_capture;
        private Button button_favorite;
        private TextBox textBox_input;
        private Panel panel_send;
        private Label label_status;
        private Button button_send;
        private OpenFileDialog openFileDialog_image;
        private OpenFileDialog openFileDialog_file;

        public WChatBox()
        {
            InitializeComponent();

            mWebUI = new WebKitUIMessage(webKitBrowser_msg);
            mScriptObj = new CSharpJavaScriptObject(this);
            mMenu = new WebKitUIMenu(mScriptObj);
            mSendThread = new WebKitUISendMsgThread(this);
            mSendThread.start();

            webKitBrowser_msg.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webKitBrowser_msg_DocumentCompleted);
            webKitBrowser_msg.NewWindowRequest += new WebKit.NewWindowRequestEventHandler(webKitBrowser_msg_NewWindowRequest);
            webKitBrowser_msg.AllowDownloads = false;

            enableInput(false);
            mWebUI.resetView();
        }

        public WXUser MeUser
        {
            get { return mMe; }
            set { mMe = value; }
        }

        public WXUser FriendUser
        {
            get { return mFriend; }
            set { mFriend = value; }
        }

        #region 切换好友
        /// <summary>
        /// 换成和 friend 聊天：保存上一个好友的草稿，清掉页面，显示这个好友缓存的消息和草稿
        /// </summary>
        public void reset(WXUser friend, WXUser me)
        {
            if (friend == null || me == null) return;
            if (friend == mFriend && me == mMe) return;

            saveDraft();
            mWebUI.reset(me, friend);
            mMe = me;
            mFriend = friend;

            showTitle();
            textBox_input.Text = friend.LastDraft as string ?? "";
            textBox_input.SelectionStart = textBox_input.Text.Length;
            friend.LastDraft = null;
            label_status.Text = "";
            enableInput(true);

            // 页面要重新加载时，加载完再显示（DocumentCompleted）
            if (mWebUI.bWebPageLoadComplete)
                showFriendMessages();
        }

        private void saveDraft()
        {
            if (mFriend == null) return;
            string s = textBox_input.Text;
            mFriend.LastDraft = s.Length > 0 ? s : null;
        }

        // 换帐号时在帐号的线程上调用，界面的事放到界面线程做
        public void cleanButSaveLastDraft()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(cleanButSaveLastDraft));
                return;
            }
            saveDraft();
            clean();
        }

        public void clean()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(clean));
                return;
            }
            mWebUI.reset(null, null);
            mMe = null;
            mFriend = null;
            showTitle();
            textBox_input.Text = "";
            enableInput(false);
        }

        public void onLogOut(WXUser me)
        {
            if (me == null || me != mMe) return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => onLogOut(me)));
                return;
            }
            clean();
            label_status.Text = "微信已退出登录";
        }

        public void onChangedFriendRemarkName(WXUser friend)
        {
            if (friend == null || friend != mFriend) return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action(showTitle));
                return;
            }
            showTitle();
        }

        private void showTitle()
        {
            if (mFriend == null)
            {
                label_title.Text = "";
                button_modify_title.Visible = false;
                return;
            }
            string s = mFriend.ShowName;
            if (isGroup(mFriend))
            {
                s += "(" + mFriend.groupMembers().members().Count + ")";
            }
            label_title.Text = s;
            button_modify_title.Visible = isGroup(mFriend);
        }

        private static bool isGroup(WXUser u)
        {
            return u != null && u.UserName != null && u.UserName.StartsWith("@@");
        }

        private void enableInput(bool b)
        {
            textBox_input.Enabled = b;
            button_send.Enabled = b;
            button_emoji.Enabled = b;
            button_image.Enabled = b;
            button_file.Enabled = b;
            button_capture.Enabled = b;
        }

        // 缓存的消息从新到旧插到页面最上面，所以先倒过来
        private void showFriendMessages()
        {
            if (mFriend == null || mMe == null || !mWebUI.bWebPageLoadComplete) return;
            List<WXMsg> lst = new List<WXMsg>();
            mFriend.getLastShowMessage(lst, true);
            lst.Reverse();
            mWebUI.showMore(lst, 0, lst.Count, mMe, mFriend);
        }

        // 页面重新加载后重画当前好友的消息（撤回后）
        private void refreshView()
        {
            mWebUI.bWarningShow = true;
            mWebUI.clear();
            if (mWebUI.bWebPageLoadComplete)
                showFriendMessages();
        }
        #endregion

        #region 收到的消息
        public bool canShow(WXUser sender, WXUser receiver, WXMsg msg, bool bSync)
        {
            return mWebUI.canShow(sender, receiver, msg, bSync);
        }

        public void onReceivedMessageNotify(WXUser sender, WXUser receiver, WXMsg msg, bool bSync)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => mWebUI.onReceivedMessageNotify(sender, receiver, msg, bSync)));
                return;
            }
            mWebUI.onReceivedMessageNotify(sender, receiver, msg, bSync);
        }

        /// <summary>
        /// 当前好友发来的新消息已显示在页面上：换好友时要清页面，并告诉服务器已读
        /// </summary>
        public void newIncomingMessage(WXMsg msg)
        {
            if (msg == null) return;
            mWebUI.bWarningShow = true;
            if (mMe != null && mFriend != null && mMe.wxService != null)
            {
                mMe.wxService.clearUnReadMessageCount(mFriend);
            }
        }

        public void onLogMessage(string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => onLogMessage(msg)));
                return;
            }
            label_status.Text = msg ?? "";
        }
        #endregion

        #region 发送
        private void prepareMsg(WXMsg m)
        {
            m.From = mMe.UserName;
            m.To = mFriend.UserName;
            m.UIN = mMe.Uin;
            m.Rcontact_id = mFriend.id;
            m.directs = 0;
            m.Readed = true;
            m.Time = DateTime.Now;
            m.clientId = DateTime.UtcNow.Ticks;
        }

        // 先显示在页面上，再交给发送线程
        private void sendAndShow(WXUser me, WXUser friend, WXMsg m)
        {
            if (friend == mFriend)
                mWebUI.onReceivedMessageNotify(me, friend, m, true);
            mSendThread.postMessage(me, friend, m);
        }

        /// <summary>
        /// 发送线程里调用：交给主窗口发出，返回0为成功
        /// </summary>
        public int sendMessageImpl(WXUser me, WXUser friend, WXMsg msg)
        {
            int nRet = -1;
            if (mSendMessageEventHandler != null)
                nRet = mSendMessageEventHandler(me, friend, msg);
            if (nRet != 0)
                onLogMessage("发送给" + friend.ShowName + "的消息发送失败");
            return nRet;
        }

        private void sendText()
        {
            if (mMe == null || mFriend == null) return;
            string text = textBox_input.Text;
            if (text.Trim().Length == 0)
            {
                onLogMessage("不能发送空消息");
                return;
            }
            WXMsg m = new WXMsg();
            m.Type = WXMsgDefine.WX_M_TEXXT;
            m.Msg = text.Replace("\r\n", "\n");
            m.Content = m.Msg;
            prepareMsg(m);
            textBox_input.Text = "";
            label_status.Text = "";
            sendAndShow(mMe, mFriend, m);
        }

        /// <summary>
        /// 发送图片：gif 为动画表情，其他为图片
        /// </summary>
        private void sendImageFile(string strFile)
        {
            if (mMe == null || mFriend == null || strFile == null || !File.Exists(strFile)) return;
            WXMsgImage m = imageMsgOf(strFile);
            prepareMsg(m);
            sendAndShow(mMe, mFriend, m);
        }

        private static WXMsgImage imageMsgOf(string strFile)
        {
            WXMsgImage m = WXMediaUtil.getFileExt(strFile).ToLower() == ".gif" ? new WXMsgAutomation() : new WXMsgImage();
            m.FileName = strFile;
            m.orgImageFileName = strFile;
            m.commonFileName = strFile;
            return m;
        }

        internal static bool isImageFile(string strFile)
        {
            string ext = WXMediaUtil.getFileExt(strFile).ToLower();
            return ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".bmp" || ext == ".gif";
        }

        /// <summary>
        /// 发送文件：图片文件按图片发
        /// </summary>
        private void sendDocumentFile(string strFile)
        {
            if (mMe == null || mFriend == null || strFile == null || !File.Exists(strFile)) return;
            if (isImageFile(strFile))
            {
                sendImageFile(strFile);
                return;
            }
            WXMsgDoc m = documentMsgOf(strFile, Path.GetFileName(strFile));
            prepareMsg(m);
            sendAndShow(mMe, mFriend, m);
        }

        private static WXMsgDoc documentMsgOf(string strFile, string strName)
        {
            WXMsgDoc m = new WXMsgDoc();
            m.FileName = strName;
            if (m.FileName == null || m.FileName.IndexOf('.') < 0)
                m.FileName = Path.GetFileName(strFile);
            m.orgImageFileName = strFile;
            m.commonFileName = strFile;
            m.FileSize = (int)new FileInfo(strFile).Length;
            m.setIsDocument();
            return m;
        }

        /// <summary>
        /// 收藏里的消息发给当前好友
        /// </summary>
        public void sendMsg(WXMsg msg)
        {
            if (msg == null || mMe == null || mFriend == null) return;
            prepareMsg(msg);
            sendAndShow(mMe, mFriend, msg);
        }

        public void onCommonWords(string strCommWords)
        {
            if (strCommWords == null || mFriend == null) return;
            textBox_input.SelectedText = strCommWords;
            textBox_input.Focus();
        }

        public void onSelectEmoji(string strFaceType, string strClassName, string strTitle)
        {
            if (strTitle == null || strTitle.Length == 0 || mFriend == null) return;
            textBox_input.SelectedText = "[" + strTitle.TrimEnd('.') + "]";
            textBox_input.Focus();
        }
        #endregion

        #region 转发
        /// <summary>
        /// 选好友后把消息复制一份发给每个选中的好友
        /// </summary>
        private void relay(WXMsg msg)
        {
            if (msg == null || mMe == null) return;
            WXUser me = mMe;
            RelayFriendSelectForm f = new RelayFriendSelectForm(me);
            f.Text = "转发给";
            if (f.ShowDialog(this) != DialogResult.OK) return;
            foreach (WXUser u in f.selectedUsers)
            {
                WXMsg m = new RelayMessageWrap(me, u).clone(msg);
                if (m == null) continue;
                sendAndShow(me, u, m);
            }
        }

        private static string localFileName(string strFile)
        {
            if (strFile == null) return null;
            string s = strFile;
            if (s.StartsWith("file:///")) s = new Uri(s).LocalPath;
            return Uri.UnescapeDataString(s);
        }

        public void relayText(string text)
        {
            if (text == null || text.Length == 0) return;
            WXMsg m = new WXMsg();
            m.Type = WXMsgDefine.WX_M_TEXXT;
            m.Msg = text;
            relay(m);
        }

        public void relayImage(string strFile)
        {
            string s = localFileName(strFile);
            if (s == null || !File.Exists(s)) return;
            WXMsgImage m = new WXMsgImage();
            m.FileName = s;
            m.orgImageFileName = s;
            m.commonFileName = s;
            relay(m);
        }

        public void relayGif(string strGifFileName)
        {
            string s = localFileName(strGifFileName);
            if (s == null || !File.Exists(s)) return;
            WXMsgAutomation m = new WXMsgAutomation();
            m.FileName = s;
            m.orgImageFileName = s;
            m.commonFileName = s;
            relay(m);
        }

        public void relayShareLink(string fileOfFullPath, string orgFileName)
        {
            string s = localFileName(fileOfFullPath);
            if (s == null || !File.Exists(s)) return;
            relay(documentMsgOf(s, orgFileName));
        }

        public void relayVeido(WXMsg msg)
        {
            relay(msg);
        }

        public void relayVideo(WXMsg msg)
        {
            relay(msg);
        }

        public void relayVideoMsg(WXMsgVideo msg)
        {
            relay(msg);
        }

        public void relayPosition(WXMsg msg)
        {
            relay(msg);
        }

        public void relayPosition(JObject j)
        {
            if (j == null) return;
            WXMsgLocation m = new WXMsgLocation();
            m.Msg = JOUtil.get<string>(j, "msg");
            m.Content = m.Msg;
            m.Url = JOUtil.get<string>(j, "url");
            m.x = JOUtil.get<string>(j, "x");
            m.y = JOUtil.get<string>(j, "y");
            m.label = JOUtil.get<string>(j, "label");
            m.poiname = JOUtil.get<string>(j, "poiname");
            m.maptype = JOUtil.get<string>(j, "maptype");
            m.scale = JOUtil.get<string>(j, "scale");
            relay(m);
        }
        #endregion

        #region 页面上的命令
        public void onProcessHistoryCommand(JObject j)
        {
            if (j == null) return;
            mMenu.processCommand(j);
        }

        public void favouriteCommand(JObject j)
        {
            if (j == null || mMe == null || mJsFavouriteCallEventHandler == null) return;
            mJsFavouriteCallEventHandler(mMe, j);
        }

        /// <summary>
        /// 把消息里的号码存到好友的客户资料
        /// </summary>
        public void collectNum(string strMsg)
        {
            if (mFriend == null || mAddTelEventHandler == null) return;
            mAddTelEventHandler(mFriend, strMsg);
        }

        /// <summary>
        /// 撤回：j 是整条命令（msgId、clientId）；还没拿到服务器消息编号的按 clientId 找
        /// </summary>
        public void revokeMsg(JObject j)
        {
            if (j == null || mMe == null || mFriend == null) return;
            string msgId = JOUtil.get<string>(j, "msgId");
            if (msgId == null || msgId.Length == 0)
            {
                WXMsg m = mFriend.findMessageByClientId(JOUtil.get<long>(j, "clientId"));
                if (m != null) msgId = m.MsgId;
            }
            if (msgId == null || msgId.Length == 0)
            {
                onLogMessage("消息还没有发送成功，不能撤回");
                return;
            }
            int nRet = -1;
            if (mRevokeMsgEventHandler != null)
                nRet = mRevokeMsgEventHandler(mMe, mFriend, msgId);
            if (nRet != 0)
            {
                onLogMessage("撤回失败");
                return;
            }
            onLogMessage("你撤回了一条消息");
            refreshView();
        }

        public void stop(string msgId)
        {
            if (msgId == null || msgId.Length == 0 || !mWebUI.bWebPageLoadComplete) return;
            webKitBrowser_msg.StringByEvaluatingJavaScriptFromString("var e = document.getElementById(" + JsonConvert.ToString("msg_" + msgId)
                + "); if (e) { var i = e.querySelector('.bubble img'); if (i) i.src = " + JsonConvert.ToString(mWebUI._audio_no_play_base64) + "; }");
        }

        public void openShardCard(string msgid)
        {
            if (mFriend == null || msgid == null) return;
            WXMsgCard card = mFriend.findMsgByMsgId(msgid) as WXMsgCard;
            if (card == null) return;
            new WeChat.NET.WXForm.WeixinCardForm(card, mFriend, mMe) { Text = "共享名片" }.Show();
        }

        /// <summary>
        /// 和群里的成员私聊：成员是好友时打开和他的聊天
        /// </summary>
        public void openPrivateChate(string strFriendUserName)
        {
            if (mMe == null || mMe.wxService == null || strFriendUserName == null || strFriendUserName.Length == 0) return;
            WXUser u = mMe.wxService.get(strFriendUserName);
            if (u == null)
            {
                onLogMessage("对方还不是你的好友，不能私聊");
                return;
            }
            SampleDocking.WeChatRunContext.getInstance().main_form.onChangeChatFriend(u, 1);
        }

        public void copyPostion(JObject j)
        {
            if (j == null) return;
            string s = JOUtil.get<string>(j, "poiname");
            if (s == null || s.Length == 0) s = JOUtil.get<string>(j, "label");
            if (s == null || s.Length == 0) return;
            Clipboard.SetDataObject(s, true);
        }

        /// <summary>
        /// 点群消息的头像：显示这个群成员的资料
        /// </summary>
        public void showUserInfo(string strFriendUserName)
        {
            if (mFriend == null || strFriendUserName == null || mShowGroupMemberInfoEventHandler == null) return;
            WeixinGroupMembersInfo info = mFriend.findMemberByUserName(strFriendUserName);
            if (info == null) return;
            mShowGroupMemberInfoEventHandler(mFriend, info);
        }

        /// <summary>
        /// 位置存为好友客户的地址
        /// </summary>
        public void saveAddr(string content)
        {
            if (mFriend == null || content == null || content.Trim().Length == 0) return;
            if (mFriend.Customer_id <= 0)
            {
                onLogMessage("该好友还没有对应的客户");
                return;
            }
            new CustomerDB().updateAddr(mFriend.Customer_id, content.Trim());
            onLogMessage("地址已保存");
        }

        private void webKitBrowser_msg_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            mWebUI.bWebPageLoadComplete = true;
            showFriendMessages();
        }

        // 页面要新窗口就是交给 C# 一条命令
        private void webKitBrowser_msg_NewWindowRequest(object sender, WebKit.NewWindowRequestEventArgs e)
        {
            e.Cancel = true;
            JObject j = mWebUI.getRequestCommand();
            if (j == null) return;
            mMenu.processCommand(j);
        }
        #endregion

        #region 界面事件
        private void label_title_Click(object sender, EventArgs e)
        {
            if (mFriend == null || mShowFriendInfoViewEventHandler == null) return;
            mShowFriendInfoViewEventHandler(mFriend, mMe);
        }

        private void button_modify_title_Click(object sender, EventArgs e)
        {
            if (mFriend == null || mModifyGroupNickNameEventHandler == null) return;
            mModifyGroupNickNameEventHandler(mFriend, mMe);
        }

        private void button_send_Click(object sender, EventArgs e)
        {
            sendText();
        }

        private void textBox_input_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !e.Control && !e.Shift)
            {
                e.SuppressKeyPress = true;
                sendText();
            }
            else if (e.KeyCode == Keys.Enter && e.Control)
            {
                e.SuppressKeyPress = true;
                textBox_input.SelectedText = Environment.NewLine;
            }
            else if (e.Control && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                e.SuppressKeyPress = true;
                if (mMoveToNextFriend != null)
                    mMoveToNextFriend(e.KeyCode == Keys.Up ? 1 : 0);
            }
        }

        private void button_emoji_Click(object sender, EventArgs e)
        {
            mWebUI.showEmojiPanel(1);
        }

        private void button_image_Click(object sender, EventArgs e)
        {
            if (openFileDialog_image.ShowDialog(this) != DialogResult.OK) return;
            foreach (string s in openFileDialog_image.FileNames)
                sendImageFile(s);
        }

        private void button_file_Click(object sender, EventArgs e)
        {
            if (openFileDialog_file.ShowDialog(this) != DialogResult.OK) return;
            foreach (string s in openFileDialog_file.FileNames)
                sendDocumentFile(s);
        }

        // 截图完成后把图存到本帐号的图片目录再发出
        private void button_capture_Click(object sender, EventArgs e)
        {
            if (mMe == null || mFriend == null) return;
            FormCaptureScreen f = new FormCaptureScreen();
            f.OnFinised += new FormCaptureScreen.Finised(onCaptureFinised);
            f.Show();
        }

        private void onCaptureFinised(Image image)
        {
            if (image == null || mMe == null) return;
            string strFile = WXMediaUtil.getImageDir(mMe) + "image\\C_" + DateTime.Now.Ticks + ".png";
            try
            {
                image.Save(strFile, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (Exception ex)
            {
                onLogMessage("截图保存失败：" + ex.Message);
                return;
            }
            sendImageFile(strFile);
        }

        private void button_favorite_Click(object sender, EventArgs e)
        {
            if (mFavoriteBtnEventHandler != null)
                mFavoriteBtnEventHandler();
        }

        public void exit()
        {
            mSendThread.stop();
        }
        #endregion

        private void InitializeComponent()
        {
            this.panel_title = new Panel();
            this.label_title = new Label();
            this.button_modify_title = new Button();
            this.webKitBrowser_msg = new WebKit.WebKitBrowser();
            this.panel_input = new Panel();
            this.panel_tool = new Panel();
            this.button_emoji = new Button();
            this.button_image = new Button();
            this.button_file = new Button();
            this.button_capture = new Button();
            this.button_favorite = new Button();
            this.textBox_input = new TextBox();
            this.panel_send = new Panel();
            this.label_status = new Label();
            this.button_send = new Button();
            this.openFileDialog_image = new OpenFileDialog();
            this.openFileDialog_file = new OpenFileDialog();
            this.panel_title.SuspendLayout();
            this.panel_input.SuspendLayout();
            this.panel_tool.SuspendLayout();
            this.panel_send.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_title
            // 
            this.panel_title.BackColor = Color.FromArgb(239, 239, 242);
            this.panel_title.Controls.Add(this.label_title);
            this.panel_title.Controls.Add(this.button_modify_title);
            this.panel_title.Dock = DockStyle.Top;
            this.panel_title.Name = "panel_title";
            this.panel_title.Size = new Size(400, 32);
            // 
            // label_title
            // 
            this.label_title.Cursor = Cursors.Hand;
            this.label_title.Dock = DockStyle.Fill;
            this.label_title.Font = new Font(SystemFonts.DefaultFont.FontFamily, 11F, FontStyle.Bold);
            this.label_title.Name = "label_title";
            this.label_title.TextAlign = ContentAlignment.MiddleLeft;
            this.label_title.Click += new EventHandler(this.label_title_Click);
            // 
            // button_modify_title
            // 
            this.button_modify_title.Dock = DockStyle.Right;
            this.button_modify_title.FlatStyle = FlatStyle.Popup;
            this.button_modify_title.Name = "button_modify_title";
            this.button_modify_title.Size = new Size(72, 32);
            this.button_modify_title.Text = "修改群名";
            this.button_modify_title.Visible = false;
            this.button_modify_title.Click += new EventHandler(this.button_modify_title_Click);
            // 
            // webKitBrowser_msg
            // 
            this.webKitBrowser_msg.BackColor = Color.White;
            this.webKitBrowser_msg.Dock = DockStyle.Fill;
            this.webKitBrowser_msg.Name = "webKitBrowser_msg";
            // 
            // panel_input
            // 
            this.panel_input.Controls.Add(this.textBox_input);
            this.panel_input.Controls.Add(this.panel_tool);
            this.panel_input.Controls.Add(this.panel_send);
            this.panel_input.Dock = DockStyle.Bottom;
            this.panel_input.Name = "panel_input";
            this.panel_input.Size = new Size(400, 150);
            // 
            // panel_tool
            // 
            this.panel_tool.Controls.Add(this.button_favorite);
            this.panel_tool.Controls.Add(this.button_capture);
            this.panel_tool.Controls.Add(this.button_file);
            this.panel_tool.Controls.Add(this.button_image);
            this.panel_tool.Controls.Add(this.button_emoji);
            this.panel_tool.Dock = DockStyle.Top;
            this.panel_tool.Name = "panel_tool";
            this.panel_tool.Size = new Size(400, 28);
            initToolButton(this.button_emoji, "button_emoji", "表情", this.button_emoji_Click);
            initToolButton(this.button_image, "button_image", "图片", this.button_image_Click);
            initToolButton(this.button_file, "button_file", "文件", this.button_file_Click);
            initToolButton(this.button_capture, "button_capture", "截图", this.button_capture_Click);
            initToolButton(this.button_favorite, "button_favorite", "收藏", this.button_favorite_Click);
            // 
            // textBox_input
            // 
            this.textBox_input.AcceptsReturn = true;
            this.textBox_input.BorderStyle = BorderStyle.None;
            this.textBox_input.Dock = DockStyle.Fill;
            this.textBox_input.Multiline = true;
            this.textBox_input.Name = "textBox_input";
            this.textBox_input.ScrollBars = ScrollBars.Vertical;
            this.textBox_input.KeyDown += new KeyEventHandler(this.textBox_input_KeyDown);
            // 
            // panel_send
            // 
            this.panel_send.Controls.Add(this.label_status);
            this.panel_send.Controls.Add(this.button_send);
            this.panel_send.Dock = DockStyle.Bottom;
            this.panel_send.Name = "panel_send";
            this.panel_send.Size = new Size(400, 30);
            // 
            // label_status
            // 
            this.label_status.Dock = DockStyle.Fill;
            this.label_status.ForeColor = Color.Gray;
            this.label_status.Name = "label_status";
            this.label_status.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button_send
            // 
            this.button_send.BackColor = Color.FromArgb(42, 86, 155);
            this.button_send.Dock = DockStyle.Right;
            this.button_send.FlatStyle = FlatStyle.Popup;
            this.button_send.ForeColor = Color.White;
            this.button_send.Name = "button_send";
            this.button_send.Size = new Size(75, 30);
            this.button_send.Text = "发送";
            this.button_send.UseVisualStyleBackColor = false;
            this.button_send.Click += new EventHandler(this.button_send_Click);
            // 
            // openFileDialog_image
            // 
            this.openFileDialog_image.Filter = "图片|*.png;*.jpg;*.jpeg;*.bmp;*.gif";
            this.openFileDialog_image.Multiselect = true;
            this.openFileDialog_image.Title = "发送图片";
            // 
            // openFileDialog_file
            // 
            this.openFileDialog_file.Filter = "所有文件|*.*";
            this.openFileDialog_file.Multiselect = true;
            this.openFileDialog_file.Title = "发送文件";
            // 
            // WChatBox
            // 
            this.Controls.Add(this.webKitBrowser_msg);
            this.Controls.Add(this.panel_title);
            this.Controls.Add(this.panel_input);
            this.Name = "WChatBox";
            this.Size = new Size(400, 500);
            this.panel_title.ResumeLayout(false);
            this.panel_tool.ResumeLayout(false);
            this.panel_send.ResumeLayout(false);
            this.panel_input.ResumeLayout(false);
            this.panel_input.PerformLayout();
            this.ResumeLayout(false);
        }

        private static void initToolButton(Button b, string name, string text, EventHandler click)
        {
            b.Dock = DockStyle.Left;
            b.FlatStyle = FlatStyle.Popup;
            b.Name = name;
            b.Size = new Size(56, 28);
            b.Text = text;
            b.Click += click;
        }
    }
}
