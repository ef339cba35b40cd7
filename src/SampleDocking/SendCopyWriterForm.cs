/*
 * Lets the user pick one of the main form's accounts and a set of its friends, then sends the
 * stored template to each chosen friend on a background thread. The constructor loads, for each
 * account, the contacts already recorded for template mId into mSendCopyWriter, and the combo
 * box's SelectedIndexChanged rebuilds the friend list without them. Confirming turns mXmlContent
 * into text messages and image files under the startup folder. ThreadRun then clones every message
 * per friend, sends it with up to three tries, and writes a send record only when all messages
 * reached that friend.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;

using com.solvetec.crm;
using com.solvetec.crm.objs;
using com.solvetec.crm.WeixinApp;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;
using com.solvetec.crm.utils;

namespace SampleDocking
{
    /// <summary>
    /// Only the six-argument constructor loads accounts and template data; without it the dialog
    /// has nothing to send.
    /// </summary>
    public class SendCopyWriterForm : DotNetMagicForm
    {
        private ComboBox comboBoxWxUser;
        private Button button_no;
        private Button button_yes;
        private Button button_DE_SELECTED_ONE;
        private Button button_SELECTED_ONE;
        private GroupBox groupBox1;
        private ListBox listBox_select_friend;
        private GroupBox groupBox2;
        private ListBox listBox_all_friend;
        private TextBox textBox_search_key;
        private System.Windows.Forms.Label label1;
        private static System.Drawing.Image.GetThumbnailImageAbort ed;
        /**
         * 信息模版Id
         */
        private int mId = -1;
        /**
         * 信息模版标题
         */
        private String mTitle = "";
        /**
         * 信息模版xml内容
         */
        private String mXmlContent = "";
        /**
         * 分组Id
         */
        private int mGroupId = -1;
        /**
         * 用户Id
         */
        private int mUser = -1;
        /**
         * 主界面资源
         */
        private WeixinChatForm mMainUI = null;
        /**
         * 帐户列表
         */
        private Dictionary<String, WXAccountService> mAccountList = null;
        /**
         * 已发送过策划文档的好友
         */
        private Dictionary<String, List<int>> mSendCopyWriter = new Dictionary<String, List<int>>();
        /**
         * 策划文案发送记录数据库操作
         */
        com.solvetec.crm.dao.CopyWriteSendDB mDb = new com.solvetec.crm.dao.CopyWriteSendDB();

        /// <summary>
        /// Stays null because InitializeComponent adds no designer component, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds only the controls: mAccountList stays null, the combo box stays empty, and mId
        /// keeps -1.
        /// </summary>
        public SendCopyWriterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first because InitWeiXinCobomBox fills controls it creates.
        /// The fields must be set before that call, since its database lookup uses mId and the
        /// SelectedIndexChanged it raises reads mAccountList and mSendCopyWriter.
        /// </summary>
        public SendCopyWriterForm(WeixinChatForm mainUI,
                                    int id, string title, string xmlContent,
                                    int group_id, int user_id)
        {
            InitializeComponent();

            this.mMainUI = mainUI;
            this.mId = id;
            this.mTitle = title;
            this.mGroupId = group_id;
            this.mUser = user_id;
            this.mXmlContent = xmlContent;
           
            // The foreach in InitWeiXinCobomBox walks this dictionary directly, so GetUserList
            // must not return null.
            mAccountList = mMainUI.GetUserList();
            InitWeiXinCobomBox();
            ShowInTaskbar = false;
        }

        /// <summary>
        /// For each account, loads the ids of contacts already sent template mId into a new list
        /// keyed by the account's dictionary key, and adds a ListItem carrying that key and service
        /// to the combo box. Dictionary.Add throws on a key already present in mSendCopyWriter, so
        /// this fill only works once per form instance.
        /// </summary>
        void InitWeiXinCobomBox()
        {
            this.comboBoxWxUser.Items.Clear();
            List<int> jj;
            foreach (KeyValuePair<String, WXAccountService> key in mAccountList)
            {
                jj = new List<int>();
                // Fills jj in place; SetFriendList later hides every contact id in this list.
                mDb.GetSendCopyWriterOfWeixin(key.Value.me.Uin, mId, jj);
                mSendCopyWriter.Add(key.Key, jj);
                comboBoxWxUser.Items.Add(new ListItem(key.Key, key.Value));
            }
            // Setting index 0 raises SelectedIndexChanged, which fills the friend list. With no
            // accounts the combo box is empty and no index is set.
            if (comboBoxWxUser.Items.Count > 0)
                comboBoxWxUser.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the messages on the UI thread, copies the chosen friends into a queue, and hands
        /// both to a background thread, so the click returns before any sending happens. An early
        /// return or an exception here sends nothing and shows nothing. Because button_yes has
        /// DialogResult OK, a modally shown dialog closes either way.
        /// </summary>
        private void button_yes_Click(object sender, EventArgs e)
        {
            try
            {
                XmlDocument xml = new XmlDocument();                
                if (mXmlContent == null)
                    return;
                xml.LoadXml(mXmlContent);
                // Only children of a root element named xml are read, in document order. For
                // example, <xml><text>hi</text><png>…</png></xml> yields one text message followed
                // by one image message.
                XmlElement root = xml["xml"];
                if (root == null)
                    return;
                ListItem item = comboBoxWxUser.SelectedItem as ListItem;
                if (item == null)
                    return;
                WXAccountService wxAccount = item.value;
                if (wxAccount == null)
                    return;
                if (wxAccount.me == null)
                    return;
                List<WXMsg> mCopyWriterMsg = new List<WXMsg>();
                for (int n = 0; n < root.ChildNodes.Count; n++)
                {
                    // Any child not named text is taken as base64 image data whose element name
                    // becomes the file extension.
                    if (root.ChildNodes[n].Name != "text")
                    {
                        // Invalid base64 or bytes that are not an image throw here and land in the
                        // catch below, so the whole send is dropped.
                        byte[] bit = Convert.FromBase64String(root.ChildNodes[n].InnerText);
                        MemoryStream memory_stream = new MemoryStream(bit);
                        Bitmap image = new Bitmap(memory_stream);
                        // Files go into a CopyWriter folder beside the executable. Each gets a
                        // fresh GUID name, so repeated sends never overwrite each other.
                        String path = Application.StartupPath + "/CopyWriter/";
                        if (!Directory.Exists(path))
                            Directory.CreateDirectory(path);
                        String psth = path + Guid.NewGuid().ToString("N") + "." + root.ChildNodes[n].Name;
                        // Only gif or GIF is saved explicitly as GIF. Other names use the
                        // one-argument Save, which does not choose the format from the extension.
                        if (root.ChildNodes[n].Name == "gif" || root.ChildNodes[n].Name == "GIF")
                            image.Save(psth, System.Drawing.Imaging.ImageFormat.Gif);
                        else
                            image.Save(psth);
                        image.Dispose();
                        // GetPicMsg matches lowercase extensions only, so an element named GIF or
                        // PNG yields null here. A null entry later makes ThreadRun stop at that
                        // message for every friend and record no send.
                        mCopyWriterMsg.Add(GetPicMsg(wxAccount.me, psth));
                    }
                    else
                    {
                        mCopyWriterMsg.Add(GetTextMsg(root.ChildNodes[n].InnerText));
                    }
                }
                // The queue is filled before the thread starts, so later edits to the selection
                // list do not change who receives.
                Queue<WXUser> userList = new Queue<WXUser>();
                for (int n = 0; n < this.listBox_select_friend.Items.Count; n++)
                {
                    // Items reach this list only through button_SELECTED_ONE_Click from
                    // listBox_all_friend, which SetFriendList fills with WXUserItem objects.
                    WXUserItem uItem = this.listBox_select_friend.Items[n] as WXUserItem;
                    WXUser user = uItem.value;
                    userList.Enqueue(user);
                }
                // IsBackground means the thread does not keep the process alive. Nothing waits for
                // it or reports its outcome to the form.
                Thread thread = new Thread(() => { ThreadRun(wxAccount.me, userList, mCopyWriterMsg); });
                thread.IsBackground = true;
                thread.Start();
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Chooses the message kind from the lowercase extension: png, bmp, jpg and jpeg become
        /// WXMsgImage, gif becomes WXMsgAutomation, and anything else returns null. The helper
        /// called in each branch fills size, raw bytes and stored file names on the message.
        /// </summary>
        private WXMsg GetPicMsg(WXUser me, String pathFile)
        {
            if (me == null)
                return null;
            if (pathFile == null)
                return null;
            System.IO.FileInfo fi = new System.IO.FileInfo(pathFile);
            if (fi == null)
                return null;
            WXMsg newMsg = null;
            if(fi.Extension.Equals(".png") || fi.Extension.Equals(".bmp") || fi.Extension.Equals(".jpg") || fi.Extension.Equals(".jpeg"))
            {
                newMsg = new WXMsgImage();
                newMsg.Readed = true;
                (newMsg as WXMsgImage).FileName = pathFile;
                // The helper sets orgImageFileName to the saved big-image path. The line after
                // this call replaces that value with FileName.
                byte[] thum = genThumbnailImage(me, newMsg as WXMsgImage);
                (newMsg as WXMsgImage).orgImageFileName = (newMsg as WXMsgImage).FileName;
            }
            else
            {
                if (fi.Extension.Equals(".gif"))
                {
                    newMsg = new WXMsgAutomation();
                    newMsg.Readed = true;
                    (newMsg as WXMsgAutomation).FileName = pathFile;
                    // As with images, the following line replaces the orgImageFileName that the
                    // helper set.
                    byte[] thum2 = genThumbnailGif(me, newMsg as WXMsgAutomation);
                    (newMsg as WXMsgAutomation).orgImageFileName = (newMsg as WXMsgAutomation).FileName;
                }
                else
                    return null;
            }
            return newMsg;
        }

        /// <summary>
        /// Only the body, Type and Readed are set here; ThreadRun fills routing fields and ids on
        /// each per-recipient clone.
        /// </summary>
        private WXMsg GetTextMsg(String text)
        {
            if (text == null)
                return null;
            WXMsg newMsg = new WXMsg();
            newMsg.Msg = text;
            newMsg.Readed = false;
            newMsg.Type = WXMsgDefine.WX_M_TEXXT;
            return newMsg;
        }

        /// <summary>
        /// Static, so one flag is shared by every instance of this form. It is set at the start of
        /// each ThreadRun loop and cleared when that loop ends.
        /// </summary>
        public static bool mThreadIsRun = false;

        /// <summary>
        /// For each queued friend, sends every message in msgList order as a fresh clone with
        /// routing fields set. A friend counts as served only when all messages succeed. The first
        /// message that cannot be cloned or fails three tries abandons the rest for that friend; no
        /// record is written, and the loop moves on to the next friend.
        /// </summary>
        void ThreadRun(WXUser me, Queue<WXUser> userList, List<WXMsg> msgList)
        {
            if (me == null)
                return;
            if(userList == null)
                return;
            if(msgList == null)
                return;
            mThreadIsRun = true;
            while(userList.Count>0)
            {
                WXUser user = userList.Dequeue();
                if (user == null)
                    continue;
                bool ok = false;
                for (int n = 0; n < msgList.Count; n++)
                {
                    // Cloning per recipient keeps the shared template messages unchanged while To,
                    // From and ids are written.
                    WXMsg msg = CloneMsg(msgList[n]);
                    if (msg == null)
                    {
                        ok = false;
                        break;
                    }
                    //消息发送目标
                    msg.Rcontact_id = user.id;
                    msg.To = user.UserName;
                    msg.From = me.UserName;
                    msg.Time = DateTime.Now;
                    msg.directs = 0;
                    msg.UIN = me.Uin;
                    // clientId is the current UTC tick count and MsgId its decimal text, so each
                    // clone built in a new tick gets fresh ids.
                    msg.clientId = (DateTime.UtcNow.Ticks);
                    msg.MsgId = ("" + msg.clientId);
                    // Up to three attempts. A return of 0 from onSendMsg means success; any other
                    // value retries at once with no delay.
                    for(int j = 0; j < 3; j++)
                    {
                        if (me.wxService.onSendMsg(me, user, msg) == 0)
                        {
                            ok = true;
                            Console.WriteLine("发送成功 ：" + user.NickName);
                            break;
                        }
                        else
                        {
                            ok = false;
                            Console.WriteLine("发送失败 ：" + user.NickName);
                        }
                            
                    }
                    if(!ok)
                        break;
                    // The pause follows every successful message, including a friend's last. For
                    // example, three messages to two friends take at least 6 × 500 ms = 3 seconds.
                    Thread.Sleep(500);
                }
                if(ok)
                {
                    // Written only after every message reached this friend. send_time is local
                    // time in yyyy-MM-dd HH:mm:ss form.
                    CopyWriteSendInfo info = new CopyWriteSendInfo();
                    info.copy_writer_id = this.mId;
                    info.copy_writer_title = this.mTitle;
                    info.group_id = this.mGroupId;
                    info.read_weixin_id = user.id;
                    info.read_weixin_name = user.NickName;
                    info.read_weixin_type = user.types;
                    info.send_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    info.send_weixin_name = me.NickName;
                    info.send_weixin_uin = me.Uin;
                    info.user_id = this.mUser;
                    mDb.add(info);
                }
            }
            mThreadIsRun = false;
        }

        /// <summary>
        /// Switching account clears the search key and the chosen friends, because the chosen items
        /// came from the previous account's contacts.
        /// </summary>
        private void comboBoxWxUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.textBox_search_key.Text = "";
            this.listBox_select_friend.Items.Clear();
            SetFriendList();
        }

        /// <summary>
        /// Copies the item without removing it from the left list. Items.Contains prevents adding
        /// the same item twice to the right list.
        /// </summary>
        private void button_SELECTED_ONE_Click(object sender, EventArgs e)
        {
            if (this.listBox_all_friend.SelectedItem == null)
                return;
            if (!this.listBox_select_friend.Items.Contains(this.listBox_all_friend.SelectedItem))
                this.listBox_select_friend.Items.Add(this.listBox_all_friend.SelectedItem);
        }

        /// <summary>
        /// Removes only from the right list; the left list is untouched.
        /// </summary>
        private void button_DE_SELECTED_ONE_Click(object sender, EventArgs e)
        {
            if (this.listBox_select_friend.SelectedItem == null)
                return;
            this.listBox_select_friend.Items.Remove(this.listBox_select_friend.SelectedItem);
        }

        /// <summary>
        /// Only Enter reruns the filter; other keys leave the left list as it was.
        /// </summary>
        private void textBox_search_key_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SetFriendList();
            }
        }

        private void SetFriendList()
        {
            this.listBox_all_friend.Items.Clear();
            ListItem item = comboBoxWxUser.SelectedItem as ListItem;
            if (item == null)
                return;
            if (item.value == null)
                return;
            List<int> friendList = null;
            // An account key missing from mSendCopyWriter falls back to an empty list, so nobody
            // is filtered as already served.
            if (!mSendCopyWriter.TryGetValue((comboBoxWxUser.SelectedItem as ListItem).key, out friendList))
                friendList = new List<int>();
            List<Object> objs = new List<Object>();
            // getAll fills objs for the given search text; entries that are not WXUser are skipped
            // below.
            item.value.getAll(textBox_search_key.Text, objs);
            for (int n = 0; n < objs.Count; n++)
            {
                WXUser user = objs[n] as WXUser;
                if (user == null)
                    continue;
                if (user.UserName == null || user.UserName.Length < 1
                    || user.UserName[0] != '@')//过滤公众账户
                    continue;
                if (friendList.Contains(user.id))//过滤已经配置过该策划文档的
                    continue;
                this.listBox_all_friend.Items.Add(new WXUserItem(user));
            }
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        public byte[] genThumbnailImage(WXUser me, WXMsgImage msg)
        {
            // Loads the picture from orgRawData when present, otherwise from FileName, and scales
            // it. It stores the PNG thumbnail bytes in msg.rawData with the thumbnail size in
            // ImgWidth and ImgHeight, then saves small and big copies whose paths go into
            // commonFileName and orgImageFileName. The return value is null on every path, so
            // results come only through msg.
            if (me == null)
                return null;
            if(msg == null)
                return null;
            byte[] rawData = msg.orgRawData;
            Image raw = null;            
            if (rawData != null)
                raw = WXMediaUtil.fromBytes(rawData, null);
            else
                raw = WXMediaUtil.FromFile(msg.FileName);
            if (raw == null)
                return null;

            int iWidth = raw.Width;
            int iHeight = raw.Height;

            // Images no larger than 320 in either side keep their size. Larger ones are scaled to
            // about 120 wide or less, depending on shape.
            if (iWidth > 320 || iHeight > 320)
            {
                // Landscape: for example, 800x600 becomes 120 wide and 600*120/800 = 90 high.
                if (iWidth > iHeight)//长
                {
                    iWidth = 120;
                    iHeight = (raw.Height * iWidth) / raw.Width;
                }
                else
                {
                    // Portrait or square images wider than 160 take the first branch: 400x800
                    // becomes 120x240. Narrower ones get a height of 75% of the width, and the
                    // width follows the aspect: 150x400 gives height 112 and width 150*112/400 =
                    // 42, using integer division.
                    if (iWidth * 0.75 > 120) //长宽比>4/3,以长为比例
                    {
                        iWidth = 120;
                        iHeight = (raw.Height * iWidth) / raw.Width;
                    }
                    else//长宽比<=4/3,以宽为比例
                    {
                        iHeight = (int)(iWidth * 0.75);
                        iWidth = (raw.Width * iHeight) / raw.Height;
                    }
                }
            }

            // The abort callback always returns false, so thumbnail creation is never cancelled.
            Image thumbnailImg = raw.GetThumbnailImage(iWidth, iHeight, new Image.GetThumbnailImageAbort(() => { return false; }), IntPtr.Zero);
            raw.Dispose();
            // Save thumb as a png file.
            MemoryStream ms = new MemoryStream();
            // The PNG bytes are copied out into an array sized exactly to the stream length before
            // the stream is closed.
            thumbnailImg.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            Byte[] data = new Byte[ms.Length];
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            ms.Read(data, 0, data.Length);
            ms.Close();
            thumbnailImg.Dispose();
            ms.Dispose();
            msg.rawData = data;

            msg.ImgHeight = iHeight;
            msg.ImgWidth = iWidth;
            msg.commonFileName = WXMediaUtil.saveSmallImage2File(msg, me);
            msg.orgImageFileName = WXMediaUtil.saveBigImage2File(msg, me);

            data = null;
            return null;
        }

        /// <summary>
        /// 保存gif文件
        /// </summary>
        public byte[] genThumbnailGif(WXUser me, WXMsgAutomation msg)
        {
            // Processes only messages whose Type is WX_M_AUTOMATION. It reads the GIF bytes
            // unchanged into rawData, records the original width and height, and stores the data
            // via saveAutomationRawData2File, using that single path for both commonFileName and
            // orgImageFileName. A failed read is swallowed. Null rawData, an unreadable image or a
            // name without an extension ends early with the names unset; the return value is
            // always null.
            if (me == null)
                return null;
            if(msg == null)
                return null;
            if (msg == null || msg.Type != WXMsgDefine.WX_M_AUTOMATION)
                return null;
            try
            {
                msg.rawData = System.IO.File.ReadAllBytes(msg.FileName);
            }
            catch (System.Exception)
            {
            }
            if (msg.rawData == null)
                return null;

            Image raw = WXMediaUtil.FromFile(msg.FileName);
            if (raw == null)
                return null;
            msg.ImgWidth = raw.Width;
            msg.ImgHeight = raw.Height;

            // index <= 0 stops names with no dot, or with a dot only at the start.
            int index = msg.FileName.LastIndexOf('.');
            if (index <= 0)
            {
                return null;
            }
            String ext = msg.FileName.Substring(index + 1);
            ext = ext.ToLower();

            if (me == null) return null;
            msg.commonFileName = WXMediaUtil.saveAutomationRawData2File(msg, me);
            msg.orgImageFileName = msg.commonFileName;
            return null;
        }

        /// <summary>
        /// 复制Msg消息对象
        /// </summary>
        /// <param name="msg">需要复制的Msg消息对象</param>
        /// <returns>复制后的消息对象</returns>
        private WXMsg CloneMsg(WXMsg msg)
        {
            // Copies fields by hand for each Type: text, image and animated messages. Any other
            // Type, or a Type that does not match the object's class, returns null, which
            // ThreadRun treats as a failed send. Byte arrays are cloned so recipients never share
            // a buffer; other fields are assigned directly. A field added to WXMsg or its
            // subclasses must be copied here, or it is lost on send.
            if (msg == null)
                return null;
            if (msg.Type == WXMsgDefine.WX_M_TEXXT)
            {
                WXMsg newMsg = new WXMsg();
                newMsg.clientId = msg.clientId;
                newMsg.Content = msg.Content;
                newMsg.directs = msg.directs;
                newMsg.From = msg.From;
                newMsg.from_group_member_show_name = msg.from_group_member_show_name;
                newMsg.from_group_member_uin = msg.from_group_member_uin;
                newMsg.from_group_member_userName = msg.from_group_member_userName;
                newMsg.Group_id = msg.Group_id;
                newMsg.isFavourite = msg.isFavourite;
                newMsg.isWarn = msg.isWarn;
                newMsg.Msg = msg.Msg;
                newMsg.MsgId = msg.MsgId;
                newMsg.Rcontact_id = msg.Rcontact_id;
                newMsg.Readed = msg.Readed;
                newMsg.Time = msg.Time;
                newMsg.To = msg.To;
                newMsg.Type = msg.Type;
                newMsg.UIN = msg.UIN;
                newMsg.User_id = msg.User_id;
                return newMsg;
            }
            else if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                WXMsgImage newMsg = new WXMsgImage();
                // If Type says image but the object is another class, the cast gives null and so
                // does the clone.
                WXMsgImage m1 = msg as WXMsgImage;
                if (m1 == null)
                    return null;
                newMsg.clientId = m1.clientId;
                newMsg.commonFileName = m1.commonFileName;
                newMsg.Content = m1.Content;
                newMsg.CreateTime = m1.CreateTime;
                newMsg.directs = m1.directs;
                newMsg.FileName = m1.FileName;
                newMsg.FileSize = m1.FileSize;
                newMsg.From = m1.From;
                newMsg.from_group_member_show_name = m1.from_group_member_show_name;
                newMsg.from_group_member_uin = m1.from_group_member_uin;
                newMsg.from_group_member_userName = m1.from_group_member_userName;
                newMsg.Group_id = m1.Group_id;
                newMsg.ImgHeight = m1.ImgHeight;
                newMsg.ImgStatus = m1.ImgStatus;
                newMsg.ImgWidth = m1.ImgWidth;
                newMsg.isFavourite = m1.isFavourite;
                newMsg.isWarn = m1.isWarn;
                newMsg.MediaId = m1.MediaId;
                newMsg.Msg = m1.Msg;
                newMsg.MsgId = m1.MsgId;
                newMsg.NewMsgId = m1.NewMsgId;
                newMsg.orgImageFileName = m1.orgImageFileName;
                newMsg.orgRawData = m1.orgRawData == null ? null : (byte[])m1.orgRawData.Clone();
                newMsg.PlayLength = m1.PlayLength;
                newMsg.rawData = m1.rawData == null ? null : (byte[])m1.rawData.Clone();
                newMsg.Rcontact_id = m1.Rcontact_id;
                newMsg.Readed = m1.Readed;
                newMsg.Status = m1.Status;
                newMsg.StatusNotifyUserName = m1.StatusNotifyUserName;
                newMsg.Ticket = m1.Ticket;
                newMsg.Time = m1.Time;
                newMsg.To = m1.To;
                newMsg.Type = m1.Type;
                newMsg.UIN = m1.UIN;
                newMsg.Url = m1.Url;
                newMsg.User_id = m1.User_id;
                newMsg.VoiceLength = m1.VoiceLength;
                return newMsg;
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                WXMsgAutomation newMsg = new WXMsgAutomation();
                WXMsgAutomation m1 = msg as WXMsgAutomation;
                if (m1 == null)
                    return null;
                newMsg.clientId = m1.clientId;
                newMsg.commonFileName = m1.commonFileName;
                newMsg.Content = m1.Content;
                newMsg.CreateTime = m1.CreateTime;
                newMsg.directs = m1.directs;
                newMsg.EmojiFlag = m1.EmojiFlag;
                newMsg.EMoticonMd5 = m1.EMoticonMd5;
                newMsg.FileName = m1.FileName;
                newMsg.FileSize = m1.FileSize;
                newMsg.From = m1.From;
                newMsg.from_group_member_show_name = m1.from_group_member_show_name;
                newMsg.from_group_member_uin = m1.from_group_member_uin;
                newMsg.from_group_member_userName = m1.from_group_member_userName;
                newMsg.Group_id = m1.Group_id;
                newMsg.ImgHeight = m1.ImgHeight;
                newMsg.ImgStatus = m1.ImgStatus;
                newMsg.ImgWidth = m1.ImgWidth;
                newMsg.isFavourite = m1.isFavourite;
                newMsg.isWarn = m1.isWarn;
                newMsg.MediaId = m1.MediaId;
                newMsg.Msg = m1.Msg;
                newMsg.MsgId = m1.MsgId;
                newMsg.NewMsgId = m1.NewMsgId;
                newMsg.orgImageFileName = m1.orgImageFileName;
                newMsg.orgRawData = m1.orgRawData == null ? null : (byte[])m1.orgRawData.Clone();
                newMsg.PlayLength = m1.PlayLength;
                newMsg.rawData = m1.rawData == null ? null : (byte[])m1.rawData.Clone();
                newMsg.Rcontact_id = m1.Rcontact_id;
                newMsg.Readed = m1.Readed;
                newMsg.Status = m1.Status;
                newMsg.StatusNotifyUserName = m1.StatusNotifyUserName;
                newMsg.Ticket = m1.Ticket;
                newMsg.Time = m1.Time;
                newMsg.To = m1.To;
                newMsg.Type = m1.Type;
                newMsg.UIN = m1.UIN;
                newMsg.Url = m1.Url;
                newMsg.User_id = m1.User_id;
                newMsg.VoiceLength = m1.VoiceLength;
                return newMsg;
            }
            else
                return null;
        }

        /// <summary>
        /// Disposes the designer container and then the base form. A send thread started from this
        /// form is not tied to disposal and keeps running.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Designer layout. button_yes and button_no carry DialogResult OK and Cancel, so either
        /// closes a modal dialog after any click handler runs. The handlers wired here belong to
        /// the combo box, the two arrow buttons, the search box and button_yes.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxWxUser = new System.Windows.Forms.ComboBox();
            this.button_DE_SELECTED_ONE = new System.Windows.Forms.Button();
            this.button_SELECTED_ONE = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBox_select_friend = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listBox_all_friend = new System.Windows.Forms.ListBox();
            this.textBox_search_key = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_no = new System.Windows.Forms.Button();
            this.button_yes = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxWxUser
            // 
            this.comboBoxWxUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWxUser.FormattingEnabled = true;
            this.comboBoxWxUser.Location = new System.Drawing.Point(129, 15);
            this.comboBoxWxUser.Name = "comboBoxWxUser";
            this.comboBoxWxUser.Size = new System.Drawing.Size(113, 20);
            this.comboBoxWxUser.TabIndex = 1;
            this.comboBoxWxUser.SelectedIndexChanged += new System.EventHandler(this.comboBoxWxUser_SelectedIndexChanged);
            // 
            // button_DE_SELECTED_ONE
            // 
            this.button_DE_SELECTED_ONE.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_DE_SELECTED_ONE.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_DE_SELECTED_ONE.ForeColor = System.Drawing.Color.White;
            this.button_DE_SELECTED_ONE.Location = new System.Drawing.Point(197, 230);
            this.button_DE_SELECTED_ONE.Name = "button_DE_SELECTED_ONE";
            this.button_DE_SELECTED_ONE.Size = new System.Drawing.Size(37, 23);
            this.button_DE_SELECTED_ONE.TabIndex = 18;
            this.button_DE_SELECTED_ONE.Text = "<<";
            this.button_DE_SELECTED_ONE.UseVisualStyleBackColor = false;
            this.button_DE_SELECTED_ONE.Click += new System.EventHandler(this.button_DE_SELECTED_ONE_Click);
            // 
            // button_SELECTED_ONE
            // 
            this.button_SELECTED_ONE.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_SELECTED_ONE.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_SELECTED_ONE.ForeColor = System.Drawing.Color.White;
            this.button_SELECTED_ONE.Location = new System.Drawing.Point(197, 107);
            this.button_SELECTED_ONE.Name = "button_SELECTED_ONE";
            this.button_SELECTED_ONE.Size = new System.Drawing.Size(37, 23);
            this.button_SELECTED_ONE.TabIndex = 17;
            this.button_SELECTED_ONE.Text = ">>";
            this.button_SELECTED_ONE.UseVisualStyleBackColor = false;
            this.button_SELECTED_ONE.Click += new System.EventHandler(this.button_SELECTED_ONE_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBox_select_friend);
            this.groupBox1.Location = new System.Drawing.Point(240, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(175, 261);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "已选好友";
            // 
            // listBox_select_friend
            // 
            this.listBox_select_friend.FormattingEnabled = true;
            this.listBox_select_friend.ItemHeight = 12;
            this.listBox_select_friend.Location = new System.Drawing.Point(6, 20);
            this.listBox_select_friend.Name = "listBox_select_friend";
            this.listBox_select_friend.Size = new System.Drawing.Size(160, 232);
            this.listBox_select_friend.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listBox_all_friend);
            this.groupBox2.Controls.Add(this.textBox_search_key);
            this.groupBox2.Location = new System.Drawing.Point(16, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(175, 261);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "好友列表";
            // 
            // listBox_all_friend
            // 
            this.listBox_all_friend.FormattingEnabled = true;
            this.listBox_all_friend.ItemHeight = 12;
            this.listBox_all_friend.Location = new System.Drawing.Point(6, 47);
            this.listBox_all_friend.Name = "listBox_all_friend";
            this.listBox_all_friend.Size = new System.Drawing.Size(160, 208);
            this.listBox_all_friend.TabIndex = 2;
            // 
            // textBox_search_key
            // 
            this.textBox_search_key.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_search_key.Location = new System.Drawing.Point(8, 20);
            this.textBox_search_key.Name = "textBox_search_key";
            this.textBox_search_key.Size = new System.Drawing.Size(158, 21);
            this.textBox_search_key.TabIndex = 1;
            this.textBox_search_key.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_search_key_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 22;
            this.label1.Text = "选择发送微信号：";
            // 
            // button_no
            // 
            this.button_no.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_no.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_no.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_no.ForeColor = System.Drawing.Color.White;
            this.button_no.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_no.Location = new System.Drawing.Point(338, 322);
            this.button_no.Name = "button_no";
            this.button_no.Size = new System.Drawing.Size(75, 23);
            this.button_no.TabIndex = 21;
            this.button_no.Text = "取消";
            this.button_no.UseVisualStyleBackColor = false;
            // 
            // button_yes
            // 
            this.button_yes.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_yes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_yes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_yes.ForeColor = System.Drawing.Color.White;
            this.button_yes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_yes.Location = new System.Drawing.Point(249, 322);
            this.button_yes.Name = "button_yes";
            this.button_yes.Size = new System.Drawing.Size(75, 23);
            this.button_yes.TabIndex = 20;
            this.button_yes.Text = "确定";
            this.button_yes.UseVisualStyleBackColor = false;
            this.button_yes.Click += new System.EventHandler(this.button_yes_Click);
            // 
            // SendCopyWriterForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(429, 355);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_no);
            this.Controls.Add(this.button_yes);
            this.Controls.Add(this.button_DE_SELECTED_ONE);
            this.Controls.Add(this.button_SELECTED_ONE);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.comboBoxWxUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendCopyWriterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE;
            this.Text = "发送策划文案";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
