/*
 * Renders chat messages in an embedded WebKit page that is loaded from an HTML template next to
 * the executable. Each message is turned into a compact JSON string whose fields depend on its
 * type, such as text, image, sticker, voice, link, document, video, card or location. The JSON is
 * written into a hidden page element (PARAM_ID or PARAM_ID_MORE), and then a page script function
 * is run to read it. The bWebPageLoadComplete flag gates most rendering: messages arriving while
 * it is false are dropped, and clear() sets it back to false. reset() ties the view to one pair of
 * users, and canShow() lets through only messages that belong to that conversation.
 */
using com.solvetec.crm.form;
using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QQEmojiCollection;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using WebKit;
using WebKit.DOM;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// Holds the browser, the two users of the open conversation and lazily cached file URIs;
    /// callers must go through reset() before rendering, since the JSON builders return null while
    /// either user is null.
    /// </summary>
    class WebKitUIMessage
    {
        /// <summary>
        /// Browser that shows the template page; every DOM write and script call goes through it.
        /// </summary>
        protected WebKit.WebKitBrowser mBrowser = null;
        /// <summary>
        /// Absolute path of the ff.html template, fixed by the constructor and reloaded by
        /// resetView().
        /// </summary>
        private string mWebTemplateFilePath = "";
        /// <summary>
        /// Raised by code outside this class; clear() uses it to decide whether the page must be
        /// cleared even when the friend has no messages.
        /// </summary>
        private bool bWarningShow_ = false;
        /// <summary>
        /// While false, onReceivedMessageNotify, canShow and the second showMore render nothing,
        /// and clear() does nothing.
        /// </summary>
        private bool bWebPageLoadComplete_ = false;
        /// <summary>
        /// Cached results of the two audio image properties; empty means not yet computed.
        /// </summary>
        private string mAudioPlayImageUri = "";
        private string mAudioNoPlayImageUri = "";
        
        /// <summary>
        /// Identity of the open conversation; reset() compares against these by reference.
        /// </summary>
        private WXUser mMe = null;
        private WXUser mFriend = null;

        /// <summary>
        /// Cached header image URIs, emptied by initHdrImage() whenever reset() switches users.
        /// </summary>
        private string mMeHdrImageUri = "";
        private string mFriendHdrImageUri = "";
        /// <summary>
        /// Single argument array passed to the page's getRequestCommand script call.
        /// </summary>
        private object[] D_PARAM = new object[] { "dummy" };

        /// <summary>
        /// Stores the browser and builds the template path by joining the startup folder and
        /// ff.html with exactly one backslash.
        /// </summary>
        public WebKitUIMessage(WebKit.WebKitBrowser br)
        {
            mBrowser = br;

            String str = System.Windows.Forms.Application.StartupPath;

            // For a startup path of C:\app the result is C:\app\ff.html; for C:\app\ the separator
            // is not doubled.
            if (str[str.Length - 1] != '\\')
                str += "\\ff.html";
            else
                str += "ff.html";

            mWebTemplateFilePath = str;

            // The page counts as not loaded until something outside this class sets the flag.
            bWebPageLoadComplete = false;
            bWarningShow = false;
        }

        /// <summary>
        /// Switches the view to a new pair of users, and does nothing when both are the same
        /// objects as before.
        /// </summary>
        public void reset(WXUser me, WXUser friend)
        {
            if (me == mMe && friend == mFriend)
                return;

            // Cached header URIs are dropped first so they are recomputed from the new users'
            // files; clear() runs while mFriend still holds the previous friend, so that friend's
            // message count decides whether the page is wiped.
            initHdrImage();
            clear();

            mFriend = friend;
            mMe = me;
        }

        protected WXUser FriendUser { get { return mFriend; } }
        protected WXUser MeUser { get { return mMe; } }

        private void initHdrImage()
        {
            mFriendHdrImageUri = "";
            mMeHdrImageUri = "";
        }

        /// <summary>
        /// Returns the absolute file URI of image\voice.png under the startup folder, computed on
        /// first use and cached in mAudioNoPlayImageUri.
        /// </summary>
        public string _audio_no_play_base64
        {
            get
            {
                if (mAudioNoPlayImageUri != null && mAudioNoPlayImageUri.Length > 0)
                    return mAudioNoPlayImageUri;

                String str = System.Windows.Forms.Application.StartupPath;

                if (str[str.Length - 1] == '\\')
                    str += "image\\voice.png";
                else
                    str += "\\image\\voice.png";

                mAudioNoPlayImageUri = new Uri(str, UriKind.Absolute).AbsoluteUri;

                return mAudioNoPlayImageUri;
            }
        }

        /// <summary>
        /// Same as the property above, for image\voice_gray_playing.gif, cached in
        /// mAudioPlayImageUri.
        /// </summary>
        public string _audio_playing_base64
        {
            get
            {
                if (mAudioPlayImageUri != null && mAudioPlayImageUri.Length > 0)
                    return mAudioPlayImageUri;

                String str = System.Windows.Forms.Application.StartupPath;

                if (str[str.Length - 1] == '\\')
                    str += "image\\voice_gray_playing.gif";
                else
                    str += "\\image\\voice_gray_playing.gif";

                mAudioPlayImageUri = new Uri(str, UriKind.Absolute).AbsoluteUri;

                return mAudioPlayImageUri;
            }
        }

        /// <summary>
        /// File URI of my header image; it returns an empty string without caching when there is no
        /// user or file name, and otherwise caches the URI until the next reset().
        /// </summary>
        protected string meHdrImageUri
        {
            get
            {
                // Checked before the cache, so a user with no header file always yields an empty
                // avatar.
                if (MeUser == null || MeUser.headerImageFileName == null || MeUser.headerImageFileName.Length == 0)
                    return "";

                if (mMeHdrImageUri != null && mMeHdrImageUri.Length > 0)
                    return mMeHdrImageUri;

                mMeHdrImageUri = fileUri(MeUser.headerImageFileName);
                return mMeHdrImageUri;
            }
        }

        /// <summary>
        /// Friend counterpart of meHdrImageUri, with the same empty-string and caching rules.
        /// </summary>
        protected string friendHdrImageUri
        {
            get
            {
                if (FriendUser == null || FriendUser.headerImageFileName == null || FriendUser.headerImageFileName.Length == 0)
                    return "";

                if (mFriendHdrImageUri != null && mFriendHdrImageUri.Length > 0)
                    return mFriendHdrImageUri;

                mFriendHdrImageUri = fileUri(FriendUser.headerImageFileName);
                return mFriendHdrImageUri;
                
            }
        }

        // The media paths are built with backslashes (WXConfig); under Mono an absolute one reads
        // "\work\app\media\...", which becomes a file URI once the separators are the system's.
        private static string fileUri(String strFileName)
        {
            // On platforms whose separator is not a backslash, every backslash becomes the system
            // separator before parsing.
            if (Path.DirectorySeparatorChar != '\\')
                strFileName = strFileName.Replace('\\', Path.DirectorySeparatorChar);
            // UriKind.Absolute throws UriFormatException for a relative path; localFileUri catches
            // this, but the other callers do not.
            return new Uri(strFileName, UriKind.Absolute).AbsoluteUri;
        }

        protected string localFileUri(String strFileName)
        {
            if (strFileName == null || strFileName.Length == 0)
                return "";

            try
            {
                // Only absolute local paths that have a drive separator (under Mono: that begin with
                // a separator) become file URIs; relative names or paths that fail to parse give an
                // empty string, which the page treats as having no file.
                if (strFileName.IndexOf(":\\") < 0 && !(Path.DirectorySeparatorChar == '/' && (strFileName[0] == '\\' || strFileName[0] == '/')))
                {
                    return "";
                }

                string strImageUri = fileUri(strFileName);
                return strImageUri;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Reloads the template page and marks it as not loaded; if the template file is missing,
        /// it shows an error box and leaves the page and the flags unchanged.
        /// </summary>
        public void resetView()
        {
            if (!File.Exists(mWebTemplateFilePath))
            {
                CrmMessageBox.Show("文件" + mWebTemplateFilePath + "不存在", "错误窗口");
                return;
            }

            // Both flags are lowered before navigation, so rendering stays blocked until the new
            // page is reported loaded.
            bWarningShow = false;
            bWebPageLoadComplete = false;

            String strURI;
            // Browser members must be touched on the thread that owns the control, so off that
            // thread the reload is posted with BeginInvoke and this call returns before it
            // happens.
            if (mBrowser.InvokeRequired)
            {
                mBrowser.BeginInvoke(new System.Action(() =>
                {
                    string uri = new Uri(mWebTemplateFilePath, UriKind.Absolute).AbsoluteUri;
                    // The document is blanked before navigating, so the old conversation does not
                    // stay visible while the template loads.
                    mBrowser.DocumentText = "";
                    mBrowser.Navigate(uri);

                }));

                return;
            }


            strURI = new Uri(mWebTemplateFilePath, UriKind.Absolute).AbsoluteUri;
            mBrowser.DocumentText = "";
            mBrowser.Navigate(strURI);
        }

        /**
         *  显示表情面板，nMode : 1=显示 0=关闭  2=安静固定在输入框处 
         */
        public void showEmojiPanel(int nMode)
        {
            // Mode 1 opens the emoji panel, 0 closes it and 2 pins it at the input box; any other
            // value runs no script, and script errors are only written to the console.
            try
            {
                if (nMode == 1)
                    mBrowser.StringByEvaluatingJavaScriptFromString("showEmoji();");
                else if(nMode == 0)
                    mBrowser.StringByEvaluatingJavaScriptFromString("closeEmojiPlane();");
                else if(nMode == 2)
                    mBrowser.StringByEvaluatingJavaScriptFromString("holdEmojiPlanePos();");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Names that contain emoji span markup have every double quote turned into a single quote,
        /// so &lt;span class="emoji e1"&gt; becomes &lt;span class='emoji e1'&gt;; other names,
        /// including null or empty ones, come back unchanged.
        /// </summary>
        protected string refineFriendShowName(string strFriendShowName)
        {
            if (strFriendShowName == null || strFriendShowName.Length == 0)
                return strFriendShowName;

            if (strFriendShowName.IndexOf("<span class=\"emoji") < 0)
                return strFriendShowName;

            char inChar = '\"';
            char chOut = '\'';
            String strNewShowName = strFriendShowName.Replace(inChar, chOut);
            return strNewShowName;
        }

        /// <summary>
        /// Builds the text shown for a money transfer message from its transfer info, the direction
        /// and the users' display names; it returns an empty string when the message is not a
        /// transfer or has no transfer info.
        /// </summary>
        protected string creatMoneyTransferDesc(WXMsg msg)
        {
            WXMsgDoc msgDoc = msg as WXMsgDoc;

            // The as-cast is not null-checked, so this method must only receive WXMsgDoc
            // instances, as both JSON builders ensure.
            if(!msgDoc.isWXTransferMoney ||  null == msgDoc.getTransMoneyInfo())
                return "";

            String friendUserShowName = FriendUser.ShowName;
            String meShowName = MeUser.ShowName;

            WXTransferMoneyInfo info = msgDoc.getTransMoneyInfo();
            String desc = info.des;
            String sEventBtnType = info.paysubtype;
            String time = msgDoc.CreateTime;
            String reason = msgDoc.FileName;

            // With no paysubtype the raw description from the transfer info is used as is.
            if( null == sEventBtnType || sEventBtnType.Length == 0)
                return info.des;

            // A paysubtype that does not parse stays 0, which matches neither branch below, so
            // desc keeps info.des.
            int eventButtonType = 0;
            try
            {
                eventButtonType = int.Parse(sEventBtnType);
            }
            catch (Exception) { }

            if (eventButtonType == 1)  // 转账
            {
                // directs 0 is the outgoing direction, as the send builder always writes directs
                // 0; the amount text comes from feedesc.
                if (msg.directs == 0)
                    desc = "我向好友" + friendUserShowName + "转账" + msgDoc.getTransMoneyInfo().feedesc + "。";
                else
                    desc = friendUserShowName + "向你转账" + msgDoc.getTransMoneyInfo().feedesc + "。请在手机上收款。";
            }
            else if (eventButtonType == 3)  // 收款
            {
                if (msg.directs == 0)
                    desc = "你已在手机上收款，收到好友" + friendUserShowName + "转账" + msgDoc.getTransMoneyInfo().feedesc + "。";
                else
                    desc = "好友已到我的转账，金额" + msgDoc.getTransMoneyInfo().feedesc + "。";
            }

            return desc;
        }

        /// <summary>
        /// Entry point for live messages: it drops them while the page is not loaded or when they
        /// are not for this conversation, marks the rest as read, and appends them to the page.
        /// </summary>
        public void onReceivedMessageNotify(WXUser sender, WXUser receiver, WXMsg msg, bool bSyncMsg)
        {
            if (msg == null || (!bWebPageLoadComplete))
                return;

            if (!canShow(sender, receiver, msg, bSyncMsg))
                return;

            msg.Readed = true;

            // A synced message is drawn as an outgoing bubble with my avatar, and any other
            // message as an incoming bubble from the friend.
            if (!bSyncMsg)
                this.ShowReceiveMsg(msg, true);
            else
                this.ShowSendMsg(msg, true);
        }

        /// <summary>
        /// Decides whether a message belongs to the open conversation: a non-synced message must
        /// come from the friend, and a synced one must be addressed to the friend, comparing
        /// UserName.
        /// </summary>
        public bool canShow(WXUser sender, WXUser receiver, WXMsg msg, bool bSyncMsg)
        {
            // A null message passes this check even before the page-loaded test; callers that
            // render afterwards must handle null themselves.
            if (msg == null)
                return true;
            if (sender == null || FriendUser == null || (!bWebPageLoadComplete))
                return false;
            // Any sender is accepted for synced messages, since their match is checked against the
            // receiver below.
            if (!sender.UserName.Equals(FriendUser.UserName) && !bSyncMsg)
                return false;

            if (bSyncMsg)
            {
                if (!receiver.UserName.Equals(FriendUser.UserName))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the JSON for an outgoing message (directs 0, my avatar and name); it returns null
        /// when the message or either user is missing, or when the type has no branch below, and
        /// sendMessageToJS then skips it.
        /// </summary>
        protected string createShowSendObject(WXMsg msg, bool bHistr)
        {
            if (msg == null)
                return null;

            if (MeUser == null || FriendUser == null)
            {
                return null;
            }

            JObject jo = new JObject();
            jo["type"] = msg.Type;
            jo["avatar"] = meHdrImageUri;
            jo["sendingState"] = msg.sendingState;
            jo["userName"] = "";

            DateTime dt = msg.Time;

            // A message from the current calendar day shows only the time in the culture's long
            // time pattern; older ones show a full date such as 2023-04-05 14:03:09.
            if(msg.Time.Year == DateTime.Now.Year 
                && msg.Time.Month == DateTime.Now.Month
                &&msg.Time.Day == DateTime.Now.Day
               )
            {
                jo["time"] = msg.Time.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern);
            }
            else
            {
                jo["time"] = msg.Time.ToString("yyyy-MM-dd HH:mm:ss");
            }
            jo["clientId"] = "" + msg.clientId;
            jo["msgId"] = msg.MsgId;
            jo["directs"] = 0;
            jo["showName"] = refineFriendShowName(MeUser.ShowName);
            jo["uin"] = MeUser.Uin;

            // Text is HTML-encoded first and newlines become <br/>; the emoji markup is added
            // after encoding, so its tags are not escaped.
            if (msg.Type == WXMsgDefine.WX_M_TEXXT)
            {
                String strOriMsg = msg.Msg;
                String strNewMsg = msg.Msg;
                strNewMsg = System.Net.WebUtility.HtmlEncode(msg.Msg ?? "").Replace("\n", "<br/>");

                // Without the telephone view privilege, numbers found in the encoded text are
                // replaced by the encodeTel form; if no telephone pattern is found, plain numbers
                // are masked instead.
                if (Tools.hasTelephone(msg.Msg) && (!RunContext.getInstance().has_view_telephone_priv))
                {
                    List<String> lst = Tools.foundTelephone(strNewMsg);
                    if (lst.Count == 0)
                    {
                        lst = Tools.foundNumber(strNewMsg);
                    }

                    foreach (String strTel in lst)
                    {
                        strNewMsg = strNewMsg.Replace(strTel, Tools.encodeTel(strTel));
                    }
                }

                strNewMsg = QQEmoji.genHtmlFromTextString(strNewMsg);
                // Replaces U+2005 spaces with ordinary spaces after emoji conversion.
                strNewMsg = clearUnWatchStr(strNewMsg);

                jo["msg"] = strNewMsg;
                // orgMsg keeps the raw, unencoded text next to the HTML version.
                jo["orgMsg"] = strOriMsg;
            }
            else if (msg.Type == WXMsgDefine.WX_M_VERIFY)
            {
                WXMsgVerify verifyMsg = (WXMsgVerify)msg;

                jo["commonFileName"] = localFileUri(verifyMsg.commonFileName);
                jo["imgWidth"] = 40;
                jo["imgHeight"] = 40;
            }
            else if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                WXMsgImage imgMsg = (WXMsgImage)msg;
                if (imgMsg.commonFileName == null || imgMsg.commonFileName.Length == 0)
                {
                    jo["commonFileName"] = "";
                }
                else
                {
                    jo["commonFileName"] = localFileUri(imgMsg.commonFileName);
                    jo["orgImageFileName"] = imgMsg.orgImageFileName;

                    jo["imgWidth"] = imgMsg.ImgWidth;
                    jo["imgHeight"] = imgMsg.ImgHeight;
                }
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUDIO)
            {
                WXMsgAudio audioMsg = (WXMsgAudio)msg;
                jo["voiceLength"] = audioMsg.VoiceLength;
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                // Sticker messages modify the message itself: an empty commonFileName takes
                // FileName, and a name without a drive separator is prefixed with the image\Tuzki
                // folder under the startup path.
                WXMsgAutomation imgMsg = (WXMsgAutomation)msg;

                // 1. 如果是机器表情， 需要转换一下， 表情其实是本地的图片表情， 微信只是给出了文件名， md5等信息， 需要我们自己拼接完整的全路径文件名
                if (imgMsg.commonFileName == null || imgMsg.commonFileName.Length == 0)
                    imgMsg.commonFileName = imgMsg.FileName;

                if (imgMsg.commonFileName != null && imgMsg.commonFileName.IndexOf(":\\") < 0)
                {
                    String str = System.Windows.Forms.Application.StartupPath;

                    if (str[str.Length - 1] != '\\')
                        str += "\\image\\Tuzki\\";
                    else
                        str += "image\\Tuzki\\";
                    imgMsg.commonFileName = str + imgMsg.commonFileName;
                }

                // A missing file, or one under 100 bytes, yields a fixed placeholder text and
                // returns early, so that JSON carries no file or size fields.
                if (!File.Exists(imgMsg.commonFileName))
                {
                    jo["msg"] = "表情无法显示，请在手机上查看";
                    jo["orgMsg"] = "表情无法显示，请在手机上查看";
                    return jo.ToString(Newtonsoft.Json.Formatting.None);
                }

                System.IO.FileInfo fi = new System.IO.FileInfo(imgMsg.commonFileName);
                if (fi.Length < 100)
                {
                    jo["msg"] = "表情无法显示，请在手机上查看";
                    jo["orgMsg"] = "表情无法显示，请在手机上查看";
                    return jo.ToString(Newtonsoft.Json.Formatting.None);
                }

                jo["commonFileName"] = localFileUri(imgMsg.commonFileName);
                if (imgMsg.orgImageFileName == null)
                {
                    jo["orgImageFileName"] = imgMsg.commonFileName;
                }
                else
                {
                    jo["orgImageFileName"] = imgMsg.orgImageFileName;
                }
                jo["imgWidth"] = 60;
                // Stickers are drawn 60 wide with the height kept in proportion: an 120x90 sticker
                // gives 60x45.
                jo["imgHeight"] = (float)(imgMsg.ImgHeight * (60.0f / imgMsg.ImgWidth));
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                WXMsgDoc imgMsg = (WXMsgDoc)msg;

                jo["appMsgType"] = imgMsg.AppMsgType;
                if (imgMsg.isWXTransferMoney)
                {
                    jo["isWXTransferMoney"] = 1;
                    jo["fileName"] = imgMsg.FileName;
                    jo["desc"] = creatMoneyTransferDesc(msg);
                }
                else if (imgMsg.isWXDocument)
                {
                    String justFileName = imgMsg.FileName;
                    if (justFileName != null)
                    {
                        // Only the part after the last backslash is shown, so C:\d\report.pdf
                        // shows as report.pdf; a null FileName stays null.
                        int n = justFileName.LastIndexOf("\\");
                        if (n >= 0)
                            justFileName = justFileName.Substring(n + 1);
                    }

                    jo["isWXDocument"] = 1;
                    jo["fileName"] = justFileName;
                    jo["orgImageFileName"] = imgMsg.orgImageFileName;
                    jo["commonFileName"] = imgMsg.commonFileName;
                    jo["fileSize"] = imgMsg.FileSize;
                }
                else if (imgMsg.AppMsgType == WXMsgDefine.WX_APP_MSG_SHARE_LINK)
                {
                    jo["fileName"] = imgMsg.FileName;
                    jo["url"] = imgMsg.Url;
                }
                else
                {
                    jo["url"] = imgMsg.Url;
                    jo["desc"] = imgMsg.desc();
                }
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                WXMsgVideo videoMsg = (WXMsgVideo)msg;

                int width = videoMsg.ImgWidth;
                int height = videoMsg.ImgHeight;
                // Videos wider than 150 are scaled to width 150; for example 300x600 becomes
                // 150x300 in integer math.
                if (videoMsg.ImgWidth > 150)
                {
                    width = 150;
                    height = width * videoMsg.ImgHeight / videoMsg.ImgWidth;
                    // This one size is handled on its own: the height becomes (int)(150 * 1.67) =
                    // 250 instead of the proportional 262.
                    if (videoMsg.ImgHeight == 944 && videoMsg.ImgWidth == 540)
                    {
                        height = (int)((double)width * 1.67);
                    }
                }
                // A zero width or height, as from a message with no size, falls back to 120x240.
                if (width == 0 || height == 0)
                {
                    width = 120;
                    height = 240;
                }

                String fn = "";
                // The video path goes straight to fileUri, without the empty-on-failure handling
                // of localFileUri.
                if(videoMsg.commonFileName != null && videoMsg.commonFileName.Length > 0)
                    fn = fileUri(videoMsg.commonFileName);

                jo["commonFileName"] = fn;
                jo["orgImageFileName"] = videoMsg.orgImageFileName;
                jo["content"] = videoMsg.Content;
                jo["imgWidth"] = width;
                // The height sent is three quarters of the computed one, so the 150x300 example is
                // sent as 150 by 225.0.
                jo["imgHeight"] = height * 0.75;
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_CARD)
            {
                WXMsgCard verifyMsg = (WXMsgCard)msg;

                jo["ver_NickName"] = verifyMsg.Ver_NickName;
            }
            else if (msg.Type == WXMsgDefine.WX_M_POSITION)
            {
                WXMsgLocation verifyMsg = (WXMsgLocation)msg;

                jo["url"] = verifyMsg.Url;
                jo["x"] = verifyMsg.x;
                jo["y"] = verifyMsg.y;
                jo["label"] = verifyMsg.label;
                jo["poiname"] = verifyMsg.poiname;
                jo["maptype"] = verifyMsg.maptype;
                jo["scale"] = verifyMsg.scale;
                jo["msg"] = verifyMsg.Msg;
            }
            else
            {
                // Types without a branch produce null, so the message is not shown.
                return null;
            }

            String r1 = jo.ToString(Newtonsoft.Json.Formatting.None);
            jo = null;
            return r1;
        }

        /// <summary>
        /// Builds the outgoing JSON and appends it through the page's addNewMessage function; a
        /// null result sends nothing.
        /// </summary>
        protected virtual void ShowSendMsg(WXMsg msg, bool bHistoryMsg)
        {
            String message = createShowSendObject(msg, bHistoryMsg);
            sendMessageToJS("addNewMessage", message);
            message = null;
        }

        /// <summary>
        /// Passes data to the page by writing the JSON into the PARAM_ID element's text and then
        /// calling functionName() with no arguments, so the page function must read that element;
        /// empty or null messages are ignored, and errors only go to the console.
        /// </summary>
        public void sendMessageToJS(string functionName, string message)
        {
            if (message == null || message.Length == 0)
            {
                return;
            }

            try
            {
                // Must run on the browser's thread, since, unlike sendMessageToJS2, it does not
                // marshal with BeginInvoke.
                WebKit.DOM.Element uiParam = mBrowser.Document.GetElementById("PARAM_ID");
                (uiParam as Node).TextContent = message;
                String r = mBrowser.StringByEvaluatingJavaScriptFromString(functionName + "()");
                r = null;
            }
            catch (Exception e)
            {
                Console.WriteLine("sendMessageToJS:=>ERROR: " + message + ",\n"+e.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Asks the page for a pending command by calling its getRequestCommand script and parsing
        /// the returned string as a JSON object; it returns null when the call or the parsing
        /// fails.
        /// </summary>
        public JObject getRequestCommand()
        {
            JObject jo1 = null;
            try
            {
                Object n = mBrowser.Document.InvokeScriptMethod("getRequestCommand", D_PARAM);
                jo1 = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(n as string);
                n = null;
            }
            catch(Exception e)
            {
                Console.WriteLine("sendMessageToJS:=>ERROR: " + e.Message);
            }
            finally
            {
            }

            return jo1;
        }

        /// <summary>
        /// Builds the JSON for an incoming message (directs 1), preferring a group member's name
        /// and avatar when the message carries them; it returns null under the same conditions as
        /// createShowSendObject and marks supported messages as read.
        /// </summary>
        protected string createShowReceiveObject(WXMsg msg, bool bHistr)
        {
            if (msg == null)
                return null;

            if (MeUser == null || FriendUser == null)
            {
                return null;
            }

            String friendUserShowName = FriendUser.ShowName;
            // A non-empty group member show name replaces the friend's name, and then goes through
            // the same quote rewriting.
            if (msg.from_group_member_show_name != null && msg.from_group_member_show_name.Length > 0)
            {
                friendUserShowName = msg.from_group_member_show_name;
            }
            friendUserShowName = refineFriendShowName(friendUserShowName);

            String friendHdrImgUri = friendHdrImageUri;
            // When the second character of From is '@', the avatar comes from the group member's
            // header file, and falls back to the friend's own header file when that gives no URI.
            if (msg.From[1] == '@') 
            {
                String fn = getGroupMemberIcon(msg);
                friendHdrImgUri = localFileUri(fn);
                if (friendHdrImgUri == null || friendHdrImgUri.Length == 0)
                    friendHdrImgUri = localFileUri(FriendUser.headerImageFileName);
            }

            DateTime dt = msg.Time;
            String time = dt.ToLongTimeString().ToString();

            JObject jo = new JObject();
            jo["type"] = msg.Type;
            jo["avatar"] = friendHdrImgUri;
            jo["userName"] = msg.from_group_member_userName;

            if (msg.Time.Year == DateTime.Now.Year
                && msg.Time.Month == DateTime.Now.Month
                && msg.Time.Day == DateTime.Now.Day
                )
            {
                jo["time"] = msg.Time.ToLongTimeString();
            }
            else
            {
                jo["time"] = msg.Time.ToString("yyyy-MM-dd HH:mm:ss");
            }
            jo["clientId"] = "" + msg.clientId;
            jo["msgId"] = msg.MsgId;
            jo["directs"] = 1;
            jo["showName"] = friendUserShowName;
            jo["uin"] = MeUser.Uin;

            if (msg.Type == WXMsgDefine.WX_M_TEXXT
                || msg.Type == WXMsgDefine.WX_M_SYS)
            {
                // A null text is stored back as an empty string on the message before encoding.
                if (msg.Msg == null)
                {
                    msg.Msg = "";
                }
                String strOriMsg = msg.Msg;
                // Unlike the send path, newlines are not turned into <br/> here.
                String strNewMsg = System.Net.WebUtility.HtmlEncode(msg.Msg);

                if (Tools.hasTelephone(msg.Msg) && (!RunContext.getInstance().has_view_telephone_priv))
                {
                    List<String> lst = Tools.foundTelephone(strNewMsg);
                    if (lst.Count == 0)
                    {
                        lst = Tools.foundNumber(strNewMsg);
                    }
                    foreach (String strTel in lst)
                    {
                        strNewMsg = strNewMsg.Replace(strTel, Tools.encodeTel(strTel));
                    }
                    strNewMsg = QQEmoji.genHtmlFromTextString(strNewMsg);
                }
                else
                {
                    strNewMsg = QQEmoji.genHtmlFromTextString(strNewMsg);
                }

                strNewMsg = clearUnWatchStr(strNewMsg);

                jo["msg"] = strNewMsg;
                jo["orgMsg"] = strOriMsg;
            }
            else if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                WXMsgImage imgMsg = (WXMsgImage)msg;
                if (imgMsg.commonFileName == null || imgMsg.commonFileName.Length == 0)
                {
                    jo["commonFileName"] = "";
                }
                else
                {
                    jo["commonFileName"] = localFileUri(imgMsg.commonFileName);
                    jo["orgImageFileName"] = imgMsg.orgImageFileName;

                    // Missing dimensions are read from the image file and stored on the message,
                    // so later renders skip the load; if loading throws, 240x240 is used.
                    if (imgMsg.ImgHeight <= 0 || imgMsg.ImgWidth <= 0)
                    {
                        try
                        {
                            System.Drawing.Image img = fileutils.FileUtils.FromFile(imgMsg.commonFileName);
                            if (img != null)
                            {
                                imgMsg.ImgWidth = img.Width;
                                imgMsg.ImgHeight = img.Height;
                            }
                        }
                        catch (Exception)
                        {
                            imgMsg.ImgWidth = 240;
                            imgMsg.ImgHeight = 240;
                        }
                    }
                    jo["imgWidth"] = imgMsg.ImgWidth;
                    jo["imgHeight"] = imgMsg.ImgHeight;
                }
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                WXMsgAutomation imgMsg = (WXMsgAutomation)msg;
                // A sticker with no file, a missing file or a file under 100 bytes gets the
                // placeholder text; unlike the send path, no folder prefix is added to relative
                // names.
                if (imgMsg.commonFileName == null || imgMsg.commonFileName.Length == 0 || (!File.Exists(imgMsg.commonFileName)))
                {
                    jo["msg"] = "表情无法显示，请在手机上查看";
                    jo["orgMsg"] = "表情无法显示，请在手机上查看";
                }
                else
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(imgMsg.commonFileName);
                    if (fi.Length < 100)
                    {
                        jo["msg"] = "表情无法显示，请在手机上查看";
                        jo["orgMsg"] = "表情无法显示，请在手机上查看";
                    }
                    else
                    {
                        jo["commonFileName"] = localFileUri(imgMsg.commonFileName);
                        jo["orgImageFileName"] = imgMsg.orgImageFileName;
                        if (imgMsg.orgImageFileName == null || imgMsg.orgImageFileName.Length == 0 || imgMsg.orgImageFileName.Trim().Equals(""))
                        {
                            jo["orgImageFileName"] = imgMsg.commonFileName;
                        }
                        jo["imgWidth"] = 60;
                        // Same proportional scaling to width 60 as the send path.
                        jo["imgHeight"] = (float)(imgMsg.ImgHeight * (60.0f / imgMsg.ImgWidth));
                    }
                }
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUDIO)
            {
                WXMsgAudio audioMsg = (WXMsgAudio)msg;
                jo["voiceLength"] = audioMsg.VoiceLength;
            }
            else if (msg.Type == WXMsgDefine.WX_M_VERIFY)
            {
                WXMsgVerify verifyMsg = (WXMsgVerify)msg;

                jo["ver_NickName"] = verifyMsg.Ver_NickName;
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                WXMsgDoc imgMsg = (WXMsgDoc)msg;

                jo["appMsgType"] = imgMsg.AppMsgType;
                if (imgMsg.isWXTransferMoney)
                {
                    jo["isWXTransferMoney"] = 1;
                    jo["fileName"] = imgMsg.FileName;
                    jo["desc"] = creatMoneyTransferDesc(msg);
                }
                else if (imgMsg.isWXDocument)
                {
                    String justFileName = imgMsg.FileName;
                    if (justFileName != null)
                    {
                        int n = justFileName.LastIndexOf("\\");
                        if (n >= 0)
                            justFileName = justFileName.Substring(n + 1);
                    }

                    jo["isWXDocument"] = 1;
                    jo["fileName"] = justFileName;
                    jo["orgImageFileName"] = imgMsg.orgImageFileName;
                    jo["commonFileName"] = imgMsg.commonFileName;
                    jo["fileSize"] = imgMsg.FileSize;
                }
                else if (imgMsg.AppMsgType == WXMsgDefine.WX_APP_MSG_SHARE_LINK)
                {
                    jo["fileName"] = imgMsg.FileName;
                    jo["url"] = imgMsg.Url;
                }
                else
                {
                    jo["url"] = imgMsg.Url;
                    jo["desc"] = imgMsg.desc();
                }
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                WXMsgVideo videoMsg = (WXMsgVideo)msg;

                int width = videoMsg.ImgWidth;
                int height = videoMsg.ImgHeight;
                if (videoMsg.ImgWidth > 150)
                {
                    width = 150;
                    // Same video scaling and fallbacks as the send path, but the file URI here
                    // goes through localFileUri.
                    height = width * videoMsg.ImgHeight / videoMsg.ImgWidth;
                    if (videoMsg.ImgHeight == 944 && videoMsg.ImgWidth == 540)
                    {
                        height = (int)((double)width * 1.67);
                    }
                }
                if (width == 0 || height == 0)
                {
                    width = 120;
                    height = 240;
                }

                jo["commonFileName"] = localFileUri(videoMsg.commonFileName);
                jo["orgImageFileName"] = videoMsg.orgImageFileName;
                jo["content"] = videoMsg.Content;
                jo["imgWidth"] = width;
                jo["imgHeight"] = height * 0.75;
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_CARD)
            {
                WXMsgCard verifyMsg = (WXMsgCard)msg;

                jo["ver_NickName"] = verifyMsg.Ver_NickName;
            }
            else if (msg.Type == WXMsgDefine.WX_M_POSITION)
            {
                WXMsgLocation verifyMsg = (WXMsgLocation)msg;

                jo["url"] = verifyMsg.Url;
                jo["x"] = verifyMsg.x;
                jo["y"] = verifyMsg.y;
                jo["label"] = verifyMsg.label;
                jo["poiname"] = verifyMsg.poiname;
                jo["maptype"] = verifyMsg.maptype;
                jo["scale"] = verifyMsg.scale;
                jo["msg"] = verifyMsg.Msg;
            }
            else
            {
                // Unsupported types return null before the message is marked as read.
                return null;
            }

            // Messages are marked as read only once their JSON has been built.
            msg.Readed = true;
            String r1 = jo.ToString(Newtonsoft.Json.Formatting.None);
            jo = null;
            return r1;
        }

        
        /// <summary>
        /// Incoming counterpart of ShowSendMsg, using the same addNewMessage page function.
        /// </summary>
        protected virtual void ShowReceiveMsg(WXMsg msg, bool bShowInLast)
        {
            String message = createShowReceiveObject(msg, bShowInLast);
            sendMessageToJS("addNewMessage", message);
        }

        /// <summary>
        /// Looks up the message's group member in the friend's member list by user name, and
        /// returns that member's header file name, or an empty string when the member or the file
        /// name is missing.
        /// </summary>
        protected String getGroupMemberIcon(WXMsg msg)
        {
            WeixinGroupMembersInfo gi = FriendUser.findMemberByUserName(msg.from_group_member_userName);
            if (gi == null)
                return "";

            if (gi.headerImageFileName == null)
                return "";
            return gi.headerImageFileName;
        }

        /// <summary>
        /// Plain accessor for bWarningShow_.
        /// </summary>
        public bool bWarningShow
        {
            get
            {
                return bWarningShow_;
            }

            set
            {
                bWarningShow_ = value;
            }
        }

        /**
         * 每次切换到不同的用户需要调用
         */
        public virtual void clear()
        {
            // Wipes the page through its clearMain script only when the page is loaded and either
            // the friend has messages or a warning is shown; afterwards the page counts as not
            // loaded until the flag is set again.
            try
            {
                if (mBrowser == null || (!bWebPageLoadComplete))
                    return;

                if ((mFriend != null && mFriend.msg.Count > 0)
                    || bWarningShow)     // 清掉新消息的提示
                {
                    bWarningShow = false;
                    // Lowering the load flag blocks further rendering into the page that is being
                    // cleared.
                    bWebPageLoadComplete = false;

                    logutils.AppLog.log("WebKitUIMessage:clearMain()");
                    mBrowser.StringByEvaluatingJavaScriptFromString("clearMain();");
                }
            }
            catch (Exception e)
            {
                logutils.AppLog.log("WebKitUIMessage:clear()", e);
                // Any failure while clearing falls back to reloading the template page.
                resetView();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Plain accessor for bWebPageLoadComplete_.
        /// </summary>
        public bool bWebPageLoadComplete
        {
            get
            {
                return bWebPageLoadComplete_;
            }

            set
            {
                bWebPageLoadComplete_ = value;
            }
        }

        // 渲染消息的数量
        public int showMore(List<WXMsg> msg, int nIndex, int nCount) 
        {
            // Renders up to nCount messages starting at nIndex through addShowMoreMessage, and
            // returns the index after the last one handled; for a list of 10 with nIndex 4 and
            // nCount 3, messages 4, 5 and 6 are sent and 7 is returned.
            for (int i = 0; nIndex < msg.Count && i < nCount; i++)
            {
                // i and nIndex both advance by one each pass, so this break never fires for a
                // non-negative start; a negative start ends the loop before indexing.
                if (i > nIndex)
                    break;

                WXMsg imsg = msg[nIndex];
                nIndex++;

                string message = "";
                if (imsg.directs == 0)
                {
                    message = createShowSendObject(imsg, false);
                }
                else
                {
                    message = createShowReceiveObject(imsg, false);
                }

                if (message != null && message.Length > 0)
                    // 调用js函数addShowMoreMessage() 添加更多消息
                    sendMessageToJS2("addShowMoreMessage();", message);
            }
            // The returned index lets the caller continue with the next batch in a later call.
            return nIndex;
        }

        // 渲染消息的数量
        public int showMore(List<WXMsg> msg, int nIndex, int nCount, WXUser me, WXUser friend)
        {
            // Like the overload above, but it stops early when the page is not loaded or a message
            // fails canShow; the returned index then points at that unrendered message, so a later
            // call starts with it.
            for (int i = 0; nIndex < msg.Count && i < nCount; i++)
            {
                // Checked on every pass, because clear() can lower the flag while a batch is
                // running.
                if (!this.bWebPageLoadComplete)
                    return nIndex;

                if (i > nIndex)
                    break;

                WXMsg imsg = msg[nIndex];
                WXUser sender = me;
                WXUser receiver = friend;

                bool bSyncMsg = true;
                // directs 1 means the friend sent it, so it is checked as a non-synced incoming
                // message; any other direction is checked as synced, which requires the receiver
                // to be the friend.
                if (imsg != null && imsg.directs == 1)
                {
                    sender = friend;
                    receiver = me;
                    bSyncMsg = false;
                }

                if (!canShow(sender, receiver, imsg, bSyncMsg))
                    return nIndex;

                // The index advances only after canShow passes, so a rejected message is not
                // skipped.
                nIndex++;

                string message = "";
                if (imsg.directs == 0)
                {
                    message = createShowSendObject(imsg, false);
                }
                else
                {
                    message = createShowReceiveObject(imsg, false);
                }

                if (message != null && message.Length > 0)
                    // 调用js函数addShowMoreMessage() 添加更多消息
                    sendMessageToJS2("addShowMoreMessage();", message);
            }
            return nIndex;
        }

        /// <summary>
        /// Marshals to the browser's thread with BeginInvoke when needed; in that case the page
        /// update happens later, after this call returns.
        /// </summary>
        public void sendMessageToJS2(string functionName, string message)
        {
            if(mBrowser.InvokeRequired)
            {
                mBrowser.BeginInvoke(new System.Action(() => {
                    sendMessageToJS2Impl(functionName, message);
                } ));
            }
            else
                sendMessageToJS2Impl(functionName, message);
        }

        /// <summary>
        /// Same handoff as sendMessageToJS, but through the PARAM_ID_MORE element, and functionName
        /// is evaluated exactly as given, so it must include its own parentheses, as in
        /// addShowMoreMessage();.
        /// </summary>
        public void sendMessageToJS2Impl(string functionName, string message)
        {
            if (message == null || message.Length == 0)
            {
                return;
            }

            try
            {
                WebKit.DOM.Element uiParam = mBrowser.Document.GetElementById("PARAM_ID_MORE");
                (uiParam as Node).TextContent = message;
                String r = mBrowser.StringByEvaluatingJavaScriptFromString(functionName);

                r = null;
            }
            catch (Exception e)
            {
                Console.WriteLine("sendMessageToJS:=>ERROR: " + message + ",\n" + e.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Replaces every U+2005 (four-per-em space) with an ordinary space; a null argument
        /// throws, so callers pass encoded text that is never null.
        /// </summary>
        public String clearUnWatchStr(String str)
        {
            char blank = '\u2005';
            if (str.IndexOf(blank) > -1)
            {
                str = str.Replace('\u2005', ' ');
            }

            return str;
        }
    }
}
