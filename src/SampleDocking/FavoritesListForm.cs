/*
 * Shows a user's favourite chat messages in pages of 20 inside an embedded WebKit page, and lets
 * the user act on them. Once an account is set, InitWeb loads Favorites.html. Each completed load
 * refills the remark filter and calls ShowFavouriteMessageImpl, which reads a page of rows from
 * the favourite database, rebuilds each message from its stored JSON, fetches missing media files
 * and adds each message to the page with AddMsg under a key from mMsgIndex. The page answers by
 * setting its document title to a JSON method call that carries that key, and timerCallBack turns
 * it into a delete, relay, send, remark edit or open action. favouriteMessage writes a new
 * favourite to the database and shows it at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ChatCore;
using Wechat.WXForm;
using com.solvetec.crm.objs;
using fileutils;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using QQEmojiCollection;
using WeChatDB;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using Wechat.WXForm.Controls;
using com.solvetec.crm.WeixinApp;
using com.solvetec.crm.utils;
using logutils;
using System.Text.RegularExpressions;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebKit;
using System.Windows.Forms.VisualStyles;

namespace SampleDocking
{
	/// <summary>
	/// COM-visible docked form; holds the account (mMe), the paging state and the key-to-message
	/// map that every page action reads.
	/// </summary>
	[ComVisible(true)]
	public class FavoritesListForm : Form
    {
        /// <summary>
        /// Hosts Favorites.html; every shown row lives in this page and is changed only through
        /// runJavaScript calls.
        /// </summary>
        private WebKitBrowser webBrowser_list;
        private ToolStrip toolStrip1;
        private ToolStripButton toolPrev;
        private ToolStripButton toolNext;
        /// <summary>
        /// Read-only "current/total" page indicator, both one-based.
        /// </summary>
        private ToolStripTextBox toolStripTextBox_Number;
        private ToolStripLabel toolStripLabel3;
        /// <summary>
        /// Rows per page for the count and page queries; msgContentToHtml also uses it as a 20px
        /// offset for the video play icon.
        /// </summary>
        private const int mPageSize = 20;
        private ToolStripButton toolStripRefurb;
        /// <summary>
        /// Remark filter; item 0 ("-- 全部 --") means no filter, the other items are the account's
        /// stored remarks.
        /// </summary>
        private ComboBox comboBoxFlag;
        /// <summary>
        /// Search text passed to both the count and the page query; an empty box means no search
        /// filter.
        /// </summary>
        private TextBox textBox_search;
        private Button button_search;
        private IWXMainUI mMainUI = null;
        /// <summary>
        /// Favourite store used for counting, reading pages, adding, deleting and updating remarks.
        /// </summary>
        WeChatDB.IWeixinFavourite mFavouriteDb = WeChatDB.WeChatDBApp.getFavourite();
        WeChatDB.IRcontact mRcontactDb = WeChatDB.WeChatDBApp.getRContact();
        /// <summary>
        /// Zero-based page index; only ShowFavouriteMessageImpl moves it, and only within the page
        /// range, and a filter change resets it to 0.
        /// </summary>
        int mCurPage = 0;
        /// <summary>
        /// Number of favourites that matched the last count query.
        /// </summary>
        int mSum = 0;
        
        /// <summary>
        /// Current account; while null, page loads, favouriting and sending all return early.
        /// </summary>
        WXUser mMe = null;
        /// <summary>
        /// Maps the key the page knows a row by to its message, for the rows on the page; cleared
        /// on every page load.
        /// </summary>
        Dictionary<int, WXMsg> mWXMsgList = new Dictionary<int,WXMsg>();
        /// <summary>
        /// Next key to hand out; it is never reset, so a key from an earlier page finds nothing in
        /// mWXMsgList after a reload.
        /// </summary>
        int mMsgIndex = 0;
        /// <summary>
        /// Set by the browser's Load event; until then page loads return early.
        /// </summary>
        private bool mIsLoad = false;
        /// <summary>
        /// True while a page load runs on the UI thread, so a load requested meanwhile is dropped,
        /// not queued.
        /// </summary>
        private bool mbShowing = false;
        private System.ComponentModel.IContainer components = null;

        public FavoritesListForm(IWXMainUI ui)
        {
            InitializeComponent();
            mMainUI = ui;
            // Every completed navigation rebuilds the remark list and reloads the current page.
            this.webBrowser_list.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(onDocumentLoadComplete);

        }

        /// <summary>
        /// Same as onChangeAccount.
        /// </summary>
        public void onChangeAccountNoShow(WXUser me){                   
            this.onChangeAccount(me);
        }
        /// <summary>
        /// Only the first account triggers navigation to Favorites.html; later calls just replace
        /// mMe, and the page keeps its rows until the next refresh.
        /// </summary>
        public void onChangeAccount(WXUser me)
        {
            // If the first call passes null, mMe stays null but InitWeb still runs; the loads it
            // triggers then return at their mMe check.
            if (mMe == null) {
                mMe = me;
                onChangeAccountCallBack();

            }
            mMe = me;
        }

        /// <summary>
        /// Rebuilds the remark filter from the database for mMe.
        /// </summary>
        private void initComboBoxFlag() {
            this.comboBoxFlag.Items.Clear();
            // With no account the list stays empty, so ShowFavouriteMessageImpl returns at its
            // SelectedItem check.
            if (mMe == null) return;
            List<string> remarks = new List<string>();
            mFavouriteDb.getRemarkList(mMe.User_id, remarks);
            this.comboBoxFlag.Items.Add("-- 全部 --");
            // Clear leaves the selection at -1, so setting 0 raises SelectedIndexChanged, which
            // resets mCurPage and queues a load before the remarks are even added.
            comboBoxFlag.SelectedIndex = 0;
            ArrayList arr = new ArrayList();
            // Remarks follow the all-entry; EditRemark later passes every item, the all-entry
            // included, to the remark box.
            for (int i = 0; i < remarks.Count; i++) {
                comboBoxFlag.Items.Add(remarks[i]);
            }
            
        }

        public void onChangeAccountCallBack()
        {
            // Invoke runs the navigation on the UI thread and blocks the caller until it is done;
            // it needs the form's handle to exist.
            this.Invoke(new System.Action(() => {
                InitWeb();
            }));
        }  

        /// <summary>
        /// Builds a message object from a favourite's JSON, picking the subclass by the "type"
        /// field and copying msgId, directs and clientId onto it. Returns null for type numbers not
        /// listed here and for share links not flagged as documents. completeMsg reads some of the
        /// same keys again afterwards.
        /// </summary>
        private WXMsg json2Msg(JObject j)
        {
            WXMsg msg = null;
            int type = JOUtil.get<int>(j, "type");
            string msgId = JOUtil.get<string>(j, "msgId");
            int directs = JOUtil.get<int>(j, "directs");
            long clientId = JOUtil.get<long>(j, "clientId");
            // For text, "orgMsg" fills both Content and Msg.
            if (type == WXMsgDefine.WX_M_TEXXT)
            {
                msg = new WXMsg();
                msg.Content = JOUtil.get<string>(j, "orgMsg");
                msg.Msg = msg.Content;
                msg.directs = directs;
                msg.clientId = clientId;
                msg.MsgId = msgId;
            }
            else if (type == WXMsgDefine.WX_M_IMAGE)
            {
                WXMsgImage imageMsg = new WXMsgImage();
                msg = imageMsg;
                msg.MsgId = msgId;
                msg.directs = directs;
                msg.clientId = clientId;
                imageMsg.commonFileName = JOUtil.get<string>(j, "commonFileName");
                imageMsg.orgImageFileName = JOUtil.get<string>(j, "orgImageFileName");
                imageMsg.ImgWidth = JOUtil.get<int>(j, "imgWidth");
                imageMsg.ImgHeight = JOUtil.get<int>(j, "imgHeight");
            }
            else if (type == WXMsgDefine.WX_M_AUTOMATION)
            {
                WXMsgAutomation autoMsg = new WXMsgAutomation();
                msg = autoMsg;
                msg.MsgId = msgId;
                msg.directs = directs;
                msg.clientId = clientId;
                autoMsg.commonFileName = JOUtil.get<string>(j, "commonFileName");
                autoMsg.orgImageFileName = JOUtil.get<string>(j, "orgImageFileName");
                autoMsg.ImgWidth = JOUtil.get<int>(j, "imgWidth");
                autoMsg.ImgHeight = JOUtil.get<int>(j, "imgHeight");
            }
            else if (type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                WXMsgDoc docMsg = new WXMsgDoc();
                msg = docMsg;
                msg.MsgId = msgId;
                msg.directs = directs;
                msg.clientId = clientId;
                //只收藏文档
                if (JOUtil.get<int>(j, "isWXDocument") != 1) return null;
                docMsg.commonFileName = JOUtil.get<string>(j, "commonFileName");
                docMsg.orgImageFileName = JOUtil.get<string>(j, "orgImageFileName");
                docMsg.FileName = JOUtil.get<string>(j, "fileName");
                docMsg.FileSize = JOUtil.get<int>(j, "fileSize");
                // Marks the document; msgContentToHtml, refineMsgByInfo and RelayMsg act only when
                // isWXDocument is set.
                docMsg.setIsDocument();
            }
            else if (type == WXMsgDefine.WX_M_VIDEO || type == WXMsgDefine.WX_M_VIDEO_CHAT)
            {
                WXMsgVideo videoMsg = new WXMsgVideo();
                msg = videoMsg;
                msg.MsgId = msgId;
                msg.directs = directs;
                msg.clientId = clientId;
                videoMsg.commonFileName = JOUtil.get<string>(j, "commonFileName");
                videoMsg.orgImageFileName = JOUtil.get<string>(j, "orgImageFileName");
                videoMsg.Content = JOUtil.get<string>(j, "content");
                videoMsg.ImgWidth = JOUtil.get<int>(j, "imgWidth");
                videoMsg.ImgHeight = JOUtil.get<int>(j, "imgHeight");
            }
            else if (type == WXMsgDefine.WX_M_POSITION)
            {
                WXMsgLocation locationMsg = new WXMsgLocation();
                msg = locationMsg;
                msg.MsgId = msgId;
                msg.directs = directs;
                msg.clientId = clientId;
                // Location fields, coordinates included, stay strings.
                locationMsg.Msg = JOUtil.get<string>(j, "msg");
                locationMsg.x = JOUtil.get<string>(j, "x");
                locationMsg.y = JOUtil.get<string>(j, "y");
                locationMsg.poiname = JOUtil.get<string>(j, "poiname");
                locationMsg.label = JOUtil.get<string>(j, "label");
                locationMsg.scale = JOUtil.get<string>(j, "scale");
                locationMsg.maptype = JOUtil.get<string>(j, "maptype");
                locationMsg.Url = JOUtil.get<string>(j, "url");
            }
            return msg;
        }

        /// <summary>
        /// Favourites one message given as JSON: builds the message, filters it, stores it for mMe
        /// and shows it on the page at once.
        /// </summary>
        public void favouriteMessage(WXUser me, JObject j) {
            // The row's owner is mMe.User_id, not me, so an account must already be set.
            if (me == null || j == null || mMe == null) return;
            WXAccountService accountService = me.wxService as WXAccountService;
            string msgId = JOUtil.get<string>(j, "msgId");
            string uin = JOUtil.get<string>(j, "uin");


            WXMsg msg = json2Msg(j);
            if(msg != null) msg.UIN = uin;
            // completeMsg returns null for null input, so anything json2Msg rejected stops here.
            msg = completeMsg(msg, j);
            if (msg == null) return;
            // Text with an 11-digit run is never stored; msgContentToHtml hides such text with the
            // same test.
            if (msg.Type == WXMsgDefine.WX_M_TEXXT)
                if (hasTelephone(msg.Content)) return;


            //检查是否有相同的已被收藏了
            foreach (WXMsg wxMsg in mWXMsgList.Values) {
                // The duplicate check covers only the rows on the current page, not the whole
                // database.
                if (wxMsg.MsgId == msg.MsgId) 
                    return;
                
            }


            // Stores the JSON msgId, the UIN, the owner, an empty remark and the whole JSON; page
            // loads rebuild messages by parsing a JSON column of each row.
            mFavouriteDb.addMsg(msgId, msg.UIN,mMe.User_id, "", j.ToString());

            

            // Shown at once with the current time and no remark, whatever page or filter is
            // active; the next reload shows the database view.
            addMsgToHtml(msg);

            ((WeixinChatForm)this.mMainUI).ActivateFavoriteForm();
            
        }

        /// <summary>
        /// Second pass over the JSON for each message type; returns the same object, or null to
        /// drop the message.
        /// </summary>
        private WXMsg completeMsg(WXMsg msg, JObject j)
        {
            if (msg == null || j == null) return null;
            if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                WXMsgImage imageMsg = msg as WXMsgImage;
                imageMsg.orgImageFileName = JOUtil.get<string>(j, "orgImageFileName");
                return imageMsg;
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                WXMsgAutomation imageMsg = msg as WXMsgAutomation;
                // For animations, commonFileName is overwritten with the "orgImageFileName" value,
                // replacing the value json2Msg read from "commonFileName".
                imageMsg.commonFileName = JOUtil.get<string>(j, "orgImageFileName");
                return imageMsg;
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                WXMsgDoc imageMsg = msg as WXMsgDoc;
                // Documents also take commonFileName from "orgImageFileName"; refineMsgByInfo
                // builds the document path from this file's folder.
                imageMsg.commonFileName = JOUtil.get<string>(j, "orgImageFileName");
                return msg;
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO || msg.Type == WXMsgDefine.WX_M_VIDEO_CHAT)
            {
                WXMsgVideo wxmsgVideo = msg as WXMsgVideo;
                if (wxmsgVideo == null) return null;
                wxmsgVideo.orgImageFileName = JOUtil.get<string>(j, "orgImageFileName");
                wxmsgVideo.Content = JOUtil.get<string>(j, "content");
                // A video without content is dropped.
                if (msg.Content == null || msg.Content.Trim().Equals(""))
                    return null;
                int imgW = 0;
                // Width and height are read again as strings; when parsing fails, the values
                // json2Msg set stay.
                if (int.TryParse(JOUtil.get<string>(j, "imgWidth"), out imgW)) wxmsgVideo.ImgWidth = imgW;
                if (int.TryParse(JOUtil.get<string>(j, "imgHeight"), out imgW)) wxmsgVideo.ImgHeight = imgW;

            }
            else if (msg.Type == WXMsgDefine.WX_M_POSITION)
            {
                WXMsgLocation locationMsg = msg as WXMsgLocation;
                // Anything other than a location object comes back unchanged.
                if (locationMsg == null) return msg;
                locationMsg.Msg = JOUtil.get<string>(j, "msg");
                locationMsg.x = JOUtil.get<string>(j, "x");
                locationMsg.y = JOUtil.get<string>(j, "y");
                locationMsg.poiname = JOUtil.get<string>(j, "poiname");
                locationMsg.label = JOUtil.get<string>(j, "label");
                locationMsg.scale = JOUtil.get<string>(j, "scale");
                locationMsg.maptype = JOUtil.get<string>(j, "maptype");
                locationMsg.Url = JOUtil.get<string>(j, "url");
            }
            return msg;
        }

        /// <summary>
        /// True when the text holds a run of 11 or more digits, e.g. "id 12345678901 ok";
        /// "1234-5678" does not match, and null gives false.
        /// </summary>
        private bool hasTelephone(string str) {
            if (str == null) return false;
            return Regex.IsMatch(str, ".*[0-9]{11,11}.*");
        }

        private void saveMediaMsgData(JObject jObj)
        {
            
				// Only image and audio rows trigger the bridge, which gets the favourite's msgId
				// and mMe.Uin; an exception goes to InfoToWXMsg's catch and drops that row.
				int type = JOUtil.get<int>(jObj, "type");
				string msgId = JOUtil.get<string>(jObj, "msgId");
				if (type == WXMsgDefine.WX_M_IMAGE)
				{
					WechatHistoryScriptBridge.genBigImageFile(msgId, this.mMe.Uin,null);
				}
				if (type == WXMsgDefine.WX_M_AUDIO)
				{
					WechatHistoryScriptBridge.saveAudioRawData2File(msgId, this.mMe.Uin,null);
				
			}
        }

        private List<WXMsg> InfoToWXMsg(List<string[]> infoList) {
            // One entry per row, null for a row that is not shown, so that result[i] stays paired
            // with infoList[i] (remark, time).
            List<WXMsg> result = new List<WXMsg>();
            for (int i = 0; i < infoList.Count; i++)
            {
                // A row needs exactly three fields, [remark, JSON, time], with non-empty JSON; any
                // other row gets a null placeholder.
                if (infoList[i].Length != 3 || infoList[i][1] == null || infoList[i][1] == "")
                {
                    result.Add(null);
                    continue;
                }

                // Parse is outside the try, so malformed JSON leaves the loop and ends in
                // ShowFavouriteMessageImpl's catch, after the old rows were already removed.
                JObject jobj = JObject.Parse(infoList[i][1]);
                string uin = JOUtil.get<string>(jobj, "uin");
                WXMsg msg = json2Msg(jobj);
                if (msg != null)
                    msg.UIN = uin;
                msg = completeMsg(msg, jobj);
                // Any failure while saving media, refining or downloading turns the row into null;
                // a null from completeMsg stays null here as well.
                try
                {
                    saveMediaMsgData(jobj);
                    ChatCoreApp.refineHistoryMsg(msg, mMe);
                    // refineMsgByInfo may download files synchronously, and since the whole load
                    // runs inside Invoke, it blocks the UI thread.
                    refineMsgByInfo(msg);
                    
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("ERROR HIS:" + e.Message);
                    msg = null;
                }
                result.Add(msg);



            }
            return result;
        }

        /// <summary>
        /// addPage is the page step: -1, 0 or +1. Starts a background STA thread whose only job is
        /// to Invoke the load back onto the UI thread, so the caller returns at once.
        /// </summary>
        public void ShowFavouriteMessage(int addPage) {
            Thread mThread;
			mThread = new Thread(new ThreadStart(() => { ShowFavouriteMessage2(addPage); }));
			mThread.IsBackground = true;
			mThread.TrySetApartmentState(ApartmentState.STA);
			mThread.Start();
            
        }

        private void ShowFavouriteMessage2(int addPage)
        {
            // The load reads the form's controls and clears the shown messages, so it runs on the
            // form's thread, one load at a time.
            this.Invoke(new System.Action(() => {
                // Invoked delegates run one after another, so this flag only drops a load that
                // starts while another is still inside ShowFavouriteMessageImpl.
                if (mbShowing) return;
                mbShowing = true;
                ShowFavouriteMessageImpl(addPage);
                mbShowing = false;
            }));
        }

        /// <summary>
        /// 通过数据库查询，显示收藏内容
        /// </summary>
        /// <param name="addPage">
        /// 页码增量
        /// </param>
        public void ShowFavouriteMessageImpl(int addPage) {
            // A load needs an account, a loaded browser and a selected filter item; otherwise it
            // does nothing.
            if (mMe == null) return;
            if (!mIsLoad) return;
            
            if (comboBoxFlag == null || comboBoxFlag.SelectedItem == null) return;

            try
            {
                //page breakdown; jump direactly is not allowed
                string remark = comboBoxFlag.SelectedItem.ToString();
				
                // The all-entry or an empty item means no remark filter.
                if (remark == "-- 全部 --" || remark == "") remark = null;
				// 搜索
				string search_content = textBox_search.Text;
				if (search_content == "") search_content = null;

                // Counts with the same filters as the page query, so the page range matches what
                // can be listed.
                mSum = mFavouriteDb.getUserFavouriteCount(mMe.User_id, null, remark, search_content);
                // pageSum is the last valid zero-based page: 45 rows give 2 (pages 0 to 2, shown
                // as "1/3"), and 0 rows give page 0 ("1/1"). A step out of range returns and
                // leaves the page as it was.
                int pageSum = mSum / mPageSize;
                if (mCurPage + addPage > pageSum) return;
                if (mCurPage + addPage < 0) return;
                mCurPage += addPage;

                toolStripTextBox_Number.Text = (mCurPage+1) + "/" + (mSum / mPageSize +1);
                        //clean current page 
                foreach(int key in mWXMsgList.Keys)
                    this.runJavaScript("RemoveMsg(" + key + ")");
                // RemoveMsg is sent for every old key before the map is cleared and before the
                // query, so any early return below leaves an empty page.
                mWXMsgList.Clear();
				
                List<string[]> infoList = new List<string[]>();
                // Reads page mCurPage of size 20 with the same filters; -1 means failure and
                // leaves the page empty.
                int state = mFavouriteDb.getFavouriteContent(infoList, mMe.User_id, null, remark, search_content, mPageSize, mCurPage);
                if (state == -1) return;
               
                List<WXMsg> wxMsgList = InfoToWXMsg(infoList);
                // Adds rows from last to first and skips null placeholders, so the first database
                // row gets the highest key.
                for (int i = wxMsgList.Count - 1; i >= 0; i--)
                {
                    if (wxMsgList[i] == null) continue;
                    String time = null;
                    try{
                        // Reformats to "yyyy-MM-dd HH:mm"; unparseable text is shown raw, and a
                        // null time makes addMsgToHtml use the current time.
                        time = DateTime.Parse(infoList[i][2]).ToString("yyyy-MM-dd HH:mm");;
                    }catch (Exception) {
                        if(infoList[i][2] != null ) 
                            time = infoList[i][2];
                    }
                    // A null remark becomes "", which shows no badge.
                    if(infoList[i][0] != null) 
                        addMsgToHtml(wxMsgList[i], infoList[i][0],time);
                    else addMsgToHtml(wxMsgList[i],"",time);
                }
            }
            catch (Exception e){
                // Every error is swallowed; the page keeps whatever rows were added before it.
                string msg = e.Message;

            }
            
        }

        /// <summary>
        /// 在收藏消息页面添加一条消息
        /// </summary>
        /// <param name="msg"></param>
        private void addMsgToHtml(WXMsg msg,string remark = null , string time = null) {
            // Builds the AddMsg call with five arguments in order: avatar image, remark badge,
            // time, content HTML, key.
            string[] tmpScript = new string[5];
            tmpScript[0] = "image/male.jpg";
            // The remark is HTML-encoded inside a grey nobr badge; an empty remark gives no badge.
            if (remark == null || remark.Length <= 0) tmpScript[1] = "";
            else tmpScript[1] = "<nobr style=\"background-color: #e0e0e0; width:auto; padding:4px\">" + encodeHtml(remark) + "</nobr>";

            if (time == null) tmpScript[2] = (DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            else tmpScript[2] = time;
            
            string content = msgContentToHtml(msg);
            // Empty content (hidden types, texts with 11 digits, images without a file) adds
            // nothing and uses no key, so the message cannot be reached from the page.
            if (content == "") return;
            tmpScript[3] = content;
            tmpScript[4] = mMsgIndex+"";
            
            for (int i = 0; i < tmpScript.Length; i++) { 
                // Backslashes are doubled before quotes are escaped, so the backslash added for a
                // quote is not doubled again; e.g. it's becomes it\'s inside the single-quoted
                // argument.
                tmpScript[i] = tmpScript[i].Replace("\\","\\\\").Replace("'","\\'");
            }
            string cmd = "AddMsg('"+tmpScript[0]+"','"+ tmpScript[1]+"','"+ tmpScript[2]+"','"+ tmpScript[3]+"','"+ tmpScript[4]+"')";
            this.runJavaScript(cmd);
            // The key is registered after the script is sent, and the page and the map use the
            // same number for the row.
            mWXMsgList.Add(mMsgIndex++, msg);
        }

        /// <summary>
        /// On the UI thread the script runs at once; on any other thread it is posted with
        /// BeginInvoke and true is returned before it runs, with failures only logged. The script's
        /// result is discarded.
        /// </summary>
        private bool runJavaScript(string jsFunction) {
            try
            {
                if (!this.InvokeRequired)
                {
                    webBrowser_list.StringByEvaluatingJavaScriptFromString(jsFunction);
                }
                else
                {
                    Action ac = () =>
                    {
                        try
                        {
                            webBrowser_list.StringByEvaluatingJavaScriptFromString(jsFunction);
                        }
                        catch (Exception e)
                        { 
                            System.Console.WriteLine(e.Message+e.StackTrace);
                        }
                    };
                    this.BeginInvoke(ac);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 转换一条消息内容成html
        /// </summary>
        /// <param name="msg">消息对象，不可以为null</param>
        /// <returns>消息对应的html</returns>
        private string msgContentToHtml(WXMsg msg)
        {
            // Builds the HTML shown for one message by type; "" means the message is not shown.
            // msg must be non-null.
            if (msg.Type == WXMsgDefine.WX_M_TEXXT)
            {
                if (hasTelephone(msg.Content)) return "";
                return QQEmoji.genHtmlFromTextString(msg.Content);
            }
            else if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                WXMsgImage imageMsg = (WXMsgImage)msg;
                string url = "";
                if (imageMsg.orgImageFileName != null && imageMsg.orgImageFileName.Length > 0)
                {
                    url += "<img class='img_msg'  src='";
                    // The thumbnail shows the original file; localFileUri gives "" for relative
                    // paths, which leaves src empty.
                    url += encodeHtml(localFileUri(imageMsg.orgImageFileName));

                    // The thumbnail is shown at most 50×50; the click passes the file's real size
                    // capped at 500×500, or 300×300 when the file cannot be read.
                    Size wh = GetImgLimitSize(new Size(imageMsg.ImgWidth, imageMsg.ImgHeight));
                    Size imgWh = GetImgSize(imageMsg.orgImageFileName);
                    url += "' width='" + wh.Width + "px' height='" + wh.Height + "px'  onclick='OpenBigImg(this," + imgWh.Width + ","+imgWh.Height+")'></img>";

                }
                return url;
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUDIO)
            {
                return "";
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                    WXMsgAutomation autoMsg = (WXMsgAutomation)msg;
                    string url = "";
                    
                            // An empty commonFileName falls back to FileName; a name without a
                            // drive part is placed under the startup folder's image\Tuzki\, e.g.
                            // "a.gif" becomes "<startup>\image\Tuzki\a.gif". This changes the
                            // message, so RelayMsg later gets the full path.
                            if (autoMsg.commonFileName == null || autoMsg.commonFileName.Length == 0) autoMsg.commonFileName = autoMsg.FileName;
                            if (autoMsg.commonFileName != null && autoMsg.commonFileName.IndexOf(":\\") < 0 && autoMsg.commonFileName.IndexOf(":/") < 0)
                            {
                                string path = Application.StartupPath;
                                if (path[path.Length - 1] != '\\') path += "\\image\\Tuzki\\";
                                else path += "image\\Tuzki\\";
                                autoMsg.commonFileName = path + autoMsg.commonFileName;
                            }
                            if (autoMsg.commonFileName != null && autoMsg.commonFileName.Length > 0)
                            {
                                url += "<img class='img_msg'  src='";
                                url += encodeHtml(localFileUri(autoMsg.commonFileName));

                                Size wh = GetImgLimitSize(new Size(autoMsg.ImgWidth, autoMsg.ImgHeight));
                                // The click size for animations is fixed at 200×200.
                                Size imgWh = new Size(200, 200);
                                url += "' width='" + wh.Width + "px' height='" + wh.Height + "px'  onclick='OpenBigImg(this,"+imgWh.Width+","+imgWh.Height+")'></img>";
                            }
                    return url;
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                WXMsgDoc imageMsg = (WXMsgDoc)msg;
                string url = "";
                if (imageMsg.isWXDocument)
                {
                    String FileName = imageMsg.FileName;
                    if (FileName != null)
                    {
                        // Only the part after the last backslash is shown as link text; OpenFile
                        // gets the file URI of orgImageFileName.
                        int pLast = FileName.LastIndexOf("\\");
                        if (pLast >= 0)
                            FileName = FileName.Substring(pLast + 1);
                    }
                    // encodeJsInHtml keeps the path inside the JS string of the double-quoted
                    // onclick attribute.
                    url += "文件：<a href='javascript:' style='color:black' onclick=\"OpenFile('" 
                        + encodeJsInHtml(localFileUri(imageMsg.orgImageFileName)) +"')\">"+encodeHtml(FileName)+"</a>";
                }
                else {
                    // Every non-document link gives "", so it is not shown.
                    if (imageMsg.AppMsgType == WXMsgDefine.WX_APP_MSG_SHARE_LINK)
                    {
                        return "";
                    }
                    else {
                        return "";
                    }
                }
                return url;
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                
                WXMsgVideo imageMsg = (WXMsgVideo)msg;
                // Width is capped at 100 and height scaled to match: 320×240 gives 100×75, while
                // 80×60 stays as it is.
                int wVideo = imageMsg.ImgWidth > 100 ? 100 : imageMsg.ImgWidth;
                int hVideo = (wVideo == imageMsg.ImgWidth ? imageMsg.ImgHeight :
                    (int)((float)wVideo / imageMsg.ImgWidth * imageMsg.ImgHeight));
                // The 40px play icon sits over the thumbnail, pulled up by (h/2 - 20) and left by
                // (w/2 + 20); for 100×75 that is 17px up and 70px left. It carries MsgId as id and
                // passes the video path with forward slashes to OpenVideo.
                string url = "<div style='height:"+hVideo+"px; cursor:hand;'>"
                        + "    <img style='z-index: 9;position: relative; width: "+wVideo+"px; height: "+hVideo+"px;' src='"+encodeHtml(localFileUri(imageMsg.commonFileName))+"' />"
                        + "    <img style='z-index: 10;position: relative; width: 40px; height: 40px;  top: -"+(hVideo/2 - mPageSize) + "px; left: -"+(wVideo/2 + mPageSize) + "px;' src='image/icon/playLogo.png' id='"+encodeHtml(msg.MsgId)+"' onclick=\"OpenVideo(this,'" + encodeJsInHtml(imageMsg.orgImageFileName.Replace("\\","/")) + "')\" /></div>";
                return url;
                
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_CARD)
            {
				return "";
            }
            else if (msg.Type == WXMsgDefine.WX_M_POSITION)
            {
                WXMsgLocation imageMsg = (WXMsgLocation)msg;
                String title = imageMsg.label;
                // The title is the label, or "poiname label" when both exist and differ.
                if (imageMsg.poiname != null && title != null && !(title.Equals(imageMsg.poiname)))
                    title = imageMsg.poiname + " " + imageMsg.label;
                String url = "<div ><p>位置共享：<a href='javascript:' onclick=\"OpenSharePos('"+encodeJsInHtml(imageMsg.Url)+"')\"> "+encodeHtml(title)+"</a></p></div>";
                return url;
            }
            else
                return "";
        }

        /// <summary>
        /// Scales only down, keeping the aspect ratio, by the smaller of the two limit ratios:
        /// 200×100 with 50×50 limits gives 0.25 and then 50×25. Sizes within the limits, zero
        /// included, come back unchanged.
        /// </summary>
        private Size GetImgLimitSize(Size orgImgSize, int wLimit = 50, int hLimit = 50)
        {
            float wh = 1.0f;
            if (orgImgSize.Width > wLimit) wh = (float)wLimit / orgImgSize.Width;
            if (orgImgSize.Height > hLimit)
            {
                float temp_wh = (float)hLimit / orgImgSize.Height;
                wh = wh > temp_wh ? temp_wh : wh;
            }
            return new Size((int)(orgImgSize.Width * wh), (int)(orgImgSize.Height * wh));
        }

        /// <summary>
        /// Gives the file's size capped at 500×500, or 300×300 when the image cannot be loaded.
        /// </summary>
        private Size GetImgSize(String path)
        {
            try
            {
                Image image = FileUtils.FromFile(path);
                if (image == null) return new Size(300, 300);
                return GetImgLimitSize(new Size(image.Width, image.Height), 500, 500);
            }
            catch (Exception)
            {
                return new Size(300, 300);
            }
        }

        /// <summary>
        /// Null becomes "", so callers can concatenate without checks.
        /// </summary>
        private static string encodeHtml(string s)
        {
            if (s == null) return "";
            return System.Net.WebUtility.HtmlEncode(s);
        }

        /// <summary>
        /// JS-escapes first, then HTML-encodes, because the HTML parser decodes the attribute
        /// before the JS engine reads the string.
        /// </summary>
        private static string encodeJsInHtml(string s)
        {
            if (s == null) return "";
            return encodeHtml(s.Replace("\\", "\\\\").Replace("'", "\\'"));
        }

        private String mAudioNoPlayImageUri = "";               //Audio没有播放时显示的图片

        /// <summary>
        /// Gives the file URI of image\voice.png under the startup folder, built on first use and
        /// cached.
        /// </summary>
        public String _audio_no_play_base64
        {
            get
            {
                if (mAudioNoPlayImageUri != null && mAudioNoPlayImageUri.Length > 0)
                    return mAudioNoPlayImageUri;
                else
                {
                    String path = Application.StartupPath;
                    if (path[path.Length - 1] == '\\') path += "image\\voice.png";
                    else path += "\\image\\voice.png";
                    mAudioNoPlayImageUri = (new Uri(path, UriKind.Absolute)).AbsoluteUri;
                    return mAudioNoPlayImageUri;
                }
            }
        }
        /// <summary>
        /// 检查路径是否完整，否则空，反之，返回FileUri.ToString()
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        protected string localFileUri(string strFileName)
        {
            if (strFileName == null || strFileName.Length == 0)
                return "";
            try
            {
                if (strFileName.IndexOf(":\\") < 0 && strFileName.IndexOf(":/") < 0)
                {
                    return "";
                }
                string s = (new Uri(strFileName, UriKind.Absolute)).AbsoluteUri;
                return s;
            }
            catch (Exception ) { }
            return "";
        }

        /// <summary>
        /// 本地缺少媒体文件时，从服务器下载
        /// </summary>
        /// <param name="msg"></param>
        private void refineMsgByInfo(WXMsg msg)
        {
            // Downloads missing local media files for a message; text, system, verify and card
            // messages need none.
            if (msg.Type == WXMsgDefine.WX_M_SYS || msg.Type == WXMsgDefine.WX_M_TEXXT 
                || msg.Type == WXMsgDefine.WX_M_VERIFY
                || msg.Type == WXMsgDefine.WX_M_SHARE_CARD) return;
            
            //可能为语音，图片，视频，动画表情，收藏表情
            WeixinDocumentInfo info = null;
            if (msg.Type == WXMsgDefine.WX_M_AUDIO)
            {
                WXMsgAudio audioMsg = msg as WXMsgAudio;
                // Audio needs only commonFileName; the first document record is downloaded to that
                // path.
                if (File.Exists(audioMsg.commonFileName)) return;
                WeixinDocumentDB documentDB = new WeixinDocumentDB();
                List<WeixinDocumentInfo> wdoclist = new List<WeixinDocumentInfo>();
                documentDB.getByMsgId(msg.MsgId, msg.UIN, wdoclist);
                if (wdoclist.Count == 0) return;
                info = wdoclist[0];
                info.file_name = audioMsg.commonFileName;
                weixinDocumentDownloal(info);
            }
            else if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                WXMsgImage imageMsg = msg as WXMsgImage;
                // An image is complete only when both files exist; the first record's file_name is
                // replaced by the local target path before the download.
                if (File.Exists(imageMsg.commonFileName) && File.Exists(imageMsg.orgImageFileName)) return;
                WeixinDocumentDB documentDB = new WeixinDocumentDB();
                List<WeixinDocumentInfo> wdoclist = new List<WeixinDocumentInfo>();
                documentDB.getByMsgId(msg.MsgId, msg.UIN, wdoclist);
                if (wdoclist.Count == 0) return;
                info = wdoclist[0];
                info.file_name = imageMsg.orgImageFileName;
                weixinDocumentDownloal(info);           //下载原图
                // The thumbnail is then built from the downloaded original.
                genThumbnailImage(imageMsg);            //生成缩略图
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                WXMsgAutomation imageMsg = msg as WXMsgAutomation;

                // For directs 0 the Msg JSON supplies EMoticonMd5 and sets EmojiFlag to 2; bad
                // JSON or a missing key is ignored. This runs before the file check, so it happens
                // even when the file exists.
                if (imageMsg.directs == 0)
                {
                    if (imageMsg.Msg != null && imageMsg.Msg.Length > 0)
                    {
						try
						{
							JObject tmpJson = JsonConvert.DeserializeObject<JObject>(imageMsg.Msg);
							imageMsg.EmojiFlag = 2;
							imageMsg.EMoticonMd5 = tmpJson["EMoticonMd5"].ToString();
						}
						catch (Exception) { }
					}
                }

                if (File.Exists(imageMsg.commonFileName)) return;
                WeixinDocumentDB documentDB = new WeixinDocumentDB();
                List<WeixinDocumentInfo> wdoclist = new List<WeixinDocumentInfo>();
                documentDB.getByMsgId(msg.MsgId, msg.UIN, wdoclist);
                if (wdoclist.Count == 0) return;
                info = wdoclist[0];
                info.file_name = imageMsg.commonFileName;
                weixinDocumentDownloal(info);         //下载原图
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                WXMsgVideo imageMsg = msg as WXMsgVideo;
                if (File.Exists(imageMsg.commonFileName)
                    && File.Exists(imageMsg.orgImageFileName)
                   ) return;
                WeixinDocumentDB documentDB = new WeixinDocumentDB();
                List<WeixinDocumentInfo> wdoclist = new List<WeixinDocumentInfo>();
                documentDB.getByMsgId(msg.MsgId, msg.UIN, wdoclist);
                if (wdoclist.Count == 0) return;
                // Every record is downloaded: a name containing ".mp4" goes to orgImageFileName
                // (the video), any other to commonFileName (the thumbnail).
                foreach (WeixinDocumentInfo info1 in wdoclist)
                {
                    info = info1;
                    //缩略图，视频文件
                    if (info.file_name.LastIndexOf(".mp4") != -1)
                        info.file_name = imageMsg.orgImageFileName;
                    else
                        info.file_name = imageMsg.commonFileName;
                    weixinDocumentDownloal(info);
                }
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                WXMsgDoc wxMsgDoc = msg as WXMsgDoc;
                if (wxMsgDoc == null || !wxMsgDoc.isWXDocument) return;

                if (wxMsgDoc.commonFileName == null) return;
                    // The document path is commonFileName's folder plus MsgId plus its extension:
                    // "C:\f\a%20b.pdf" becomes "C:\f\<MsgId>.pdf". RelayMsg builds the same path.
                    string path2 = System.Uri.UnescapeDataString(wxMsgDoc.commonFileName);
                    if (path2 == null || path2.Length <= 0) return;
                    FileInfo fi = new FileInfo(path2);
                    path2 = fi.DirectoryName + "\\" + msg.MsgId + fi.Extension;
                    if (File.Exists(path2))
                    {
                        wxMsgDoc.orgImageFileName = path2;
                        if (!File.Exists(wxMsgDoc.commonFileName))
                            wxMsgDoc.commonFileName = wxMsgDoc.orgImageFileName;
                    }
                    else
                    {
                        WeixinDocumentDB documentDB = new WeixinDocumentDB();
                        List<WeixinDocumentInfo> infolist = new List<WeixinDocumentInfo>();
                        documentDB.getByMsgId(msg.MsgId, msg.UIN, infolist);
                        if (infolist.Count == 0) return;
                        info = infolist[0];
                        info.file_name = path2;
                        // A failed download only sets Msg; the shown link is unaffected.
                        if (weixinDocumentDownloal(info) != 0)
                        {
                            msg.Msg = "download failed";
                        }
                    }
            }
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="msg"></param>
        private void genThumbnailImage(WXMsgImage msg)
        {
                // Needs the original and does nothing when the thumbnail already exists.
                if (!File.Exists(msg.orgImageFileName)) return;
                if (File.Exists(msg.commonFileName)) return;
                Image img = FileUtils.FromFile(msg.orgImageFileName);
                if (img == null) return;

                int w = img.Width;
                int h = img.Height;

                if (msg.ImgHeight > 0 && msg.ImgWidth > 0)
                {
                    w = msg.ImgWidth;
                    h = msg.ImgHeight;
                }
                //图片大于320时，缩小尺寸
                if (w > 320 || h > 320)
                {
                    // The check uses the stored size, but the scaling uses the loaded image:
                    // 1280×720 gives 160×90 (wide), and 600×900 gives 160×240 (tall).
                    if (w > h)
                    {
                        w = 160;
                        h = img.Height * w / img.Width;
                    }
                    else
                    {
                        h = 240;
                        w = img.Width * h / img.Height;
                    }
                }
                // The abort callback always returns false; the original is disposed before the PNG
                // thumbnail is saved.
                Image tmpForThumb = img.GetThumbnailImage(w, h, () => false, IntPtr.Zero);
                img.Dispose();
                tmpForThumb.Save(msg.commonFileName, System.Drawing.Imaging.ImageFormat.Png);
                tmpForThumb.Dispose();
                // The stored size now describes the thumbnail, which msgContentToHtml uses for
                // display.
                msg.ImgHeight = h;
                msg.ImgWidth = w;
        
		}

        /// <summary>
        /// Fetches a stored document by its id over HTTP from the record's server_ip and writes it
        /// to info.file_name. Returns 0 on success and -1 on null input or any exception.
        /// </summary>
        private static int weixinDocumentDownloal(WeixinDocumentInfo info)
        {
            if (info == null) return -1;
            try
            {
                string url = "http://" + info.server_ip + ":90/readweixin.php?id=" + info.id;
                string localPath = info.file_name;
                System.Net.HttpWebRequest request = System.Net.WebRequest.Create(url) as System.Net.HttpWebRequest;
                System.Net.HttpWebResponse response = request.GetResponse() as System.Net.HttpWebResponse;
                Stream responseStream = response.GetResponseStream();
                Stream fileStream = new FileStream(localPath, FileMode.Create);
                byte[] bArr = new byte[1024];
                // Copies in 1 KB chunks; FileMode.Create replaces an existing file, and an
                // exception mid-transfer returns -1 and leaves what was already written.
                int size = responseStream.Read(bArr, 0, (int)bArr.Length);
                while (size > 0)
                {
                    fileStream.Write(bArr, 0, size);
                    size = responseStream.Read(bArr, 0, (int)bArr.Length);
                }
                fileStream.Dispose();
                fileStream.Close();
                responseStream.Dispose();
                responseStream.Close();
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Navigates to Favorites.html in the startup folder as a file URI; the completion event
        /// then starts the first load.
        /// </summary>
        private void InitWeb() {
            string filePath = Application.StartupPath;
            if (filePath[filePath.Length - 1] != '\\') filePath += "\\Favorites.html";
            else filePath += "Favorites.html";
            
            string urlpath = new Uri(filePath, UriKind.RelativeOrAbsolute).AbsoluteUri;

            webBrowser_list.Navigate(urlpath);
        }
        /// <summary>
        /// Rebuilds the filter and reloads; the filter rebuild itself already queues a load that
        /// resets mCurPage to 0.
        /// </summary>
        private void onDocumentLoadComplete(object sender,EventArgs e)
        {
            initComboBoxFlag();
            ShowFavouriteMessage(0);
            
        }

        /// <summary>
        /// Shape of a page request read from the document title, e.g.
        /// {"method":"DeleteFavorite","_params":"7"}; _params is always a string.
        /// </summary>
        [ComVisible(true)]
        public class JsonRpc {
        	public string method;
        	public string _params; //这个组件无法序列化lis数组
        }

        /// <summary>
        /// The page sends requests by setting its title to a JsonRpc JSON; an empty title is
        /// ignored.
        /// </summary>
        public void webBrowser_list_DocumentTitleChanged(object sender, EventArgs e)
        {
            string json = ((WebKitBrowser)sender).DocumentTitle;
            if (json == null || json.Length <= 0) return;
            JsonRpc jsonRpc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonRpc>(json); 
            
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

            // A new timer for each title change; timerCallBack stops it on the first tick, so each
            // request runs once, 300 ms later, from the UI message loop.
            timer.Tick += (source, ev) => timerCallBack(source, ev, jsonRpc, timer);
            timer.Interval = 300;
            timer.Enabled = true;
        }

        /// <summary>
        /// Dispatches a page request by method name; unknown names are ignored. Integer params are
        /// keys from addMsgToHtml; string params are the paths or URLs that msgContentToHtml wrote
        /// into the page.
        /// </summary>
        public void timerCallBack(object source, EventArgs ev, JsonRpc jsonRpc, System.Windows.Forms.Timer timer)
        {
            if (timer == null) return;
            if (jsonRpc == null) return;
            timer.Stop();

            if (jsonRpc.method == "DeleteFavorite")
            {
                this.DeleteFavorite(int.Parse(jsonRpc._params));
            }
            else if (jsonRpc.method == "RelayMsg")
            {
                RelayMsg(int.Parse(jsonRpc._params));
            }
            else if (jsonRpc.method == "EditRemark")
            {
                EditRemark(int.Parse(jsonRpc._params));
            }
            else if (jsonRpc.method == "OpenBigImg")
            {
                OpenBigImg(jsonRpc._params);
            }
            else if (jsonRpc.method == "SendMsg")
            {
                SendFavoritesMsg(int.Parse(jsonRpc._params));
            }
            else if (jsonRpc.method == "OpenVideo")
            {
                OpenVideo(jsonRpc._params);
            }
            else if (jsonRpc.method == "OpenSharePos")
            {
                OpenSharePos(jsonRpc._params);
            }
            else if (jsonRpc.method == "OpenFile")
            {
                OpenFile(jsonRpc._params);
            }
        }

        /// <summary>
        /// 通过索引从表中获取消息内容
        /// 下标意义为，从显示页面中点击的下标
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private WXMsg getWXMsg(int index)
        {
            WXMsg msg = null;
            // Gives null for a key that is not on the current page.
            if (mWXMsgList.TryGetValue(index, out msg))
            {
                return msg;
            }
            return null;
        }

		private void searchBox_Click(object sender, EventArgs e)
		{
		}

        private void FavoritesListForm_Click(object sender, EventArgs e)
        {

        }

        private void toolPrev_Click(object sender, EventArgs e)
        {
            ShowFavouriteMessage(-1);
        }

        private void toolNext_Click(object sender, EventArgs e)
        {
            ShowFavouriteMessage(1);
        }
        
        /// <summary>
        /// Deletes every favourite row with this MsgId and drops the key; no RemoveMsg is sent from
        /// here.
        /// </summary>
        public void DeleteFavorite(int favouriteMsgKey) { 
            WXMsg msg = getWXMsg(favouriteMsgKey);
            if(msg == null) return;
            mFavouriteDb.delFavourite(msg.MsgId);
            mWXMsgList.Remove(favouriteMsgKey);
        }

        /// <summary>
        /// Forwards the message to the main UI's relay method for its type; audio and cards do
        /// nothing.
        /// </summary>
        public void RelayMsg(int relayMsgKey)
        {
            WXMsg msg = getWXMsg(relayMsgKey);
            if (this.mMainUI == null) return;
            if (msg == null) return;
            if (msg.Type == WXMsgDefine.WX_M_TEXXT)
            {
                this.mMainUI.relayText(msg.Content);
            }
            else if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                WXMsgImage img = (WXMsgImage)msg;
                this.mMainUI.relayImage(img.orgImageFileName);
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUDIO)
            {
                return;
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                WXMsgAutomation msg1 = (WXMsgAutomation)msg;
                this.mMainUI.relayGif(msg1.commonFileName);
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                WXMsgDoc msg1 = (WXMsgDoc)msg;
                if (!msg1.isWXDocument) return;
                FileInfo info = new FileInfo(msg1.commonFileName);
                // Same document path that refineMsgByInfo downloads to: folder + MsgId +
                // extension.
                string path = info.Directory + "\\" + msg1.MsgId + info.Extension;
                this.mMainUI.relayShareLink(path,msg1.FileName);
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                this.mMainUI.relayVeido(msg);
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_CARD)
            {
                //不实现
            }
            else if (msg.Type == WXMsgDefine.WX_M_POSITION)
            {
                this.mMainUI.relayPosition(msg);
            }
        }
        
        /// <summary>
        /// One remark box reused for every edit.
        /// </summary>
        private FavouriteChangeRemarkFormBox mChangeRemarkBox = new FavouriteChangeRemarkFormBox();
        public void EditRemark(int editRemarkMsgKey)
        {
            // The choices copied include the all-entry at index 0.
            string[] flags = new string[comboBoxFlag.Items.Count];
            comboBoxFlag.Items.CopyTo(flags,0);
            WXMsg msg = getWXMsg(editRemarkMsgKey);
            if (msg == null || msg.MsgId == null || msg.MsgId.Length == 0 || mMe == null) return;
            try
            {
                // The box gets the MsgId and owner, then the form, MsgId, page key and choices;
                // any exception is ignored.
                mChangeRemarkBox.setInfo(msg.MsgId, mMe.User_id);

               mChangeRemarkBox.ShowRemarkBox(this, msg.MsgId,editRemarkMsgKey,flags);
            }
            catch (Exception)
            {
            } 
        }

        /// <summary>
        /// Saves a new remark for msgId and updates the row with key editRemarkMsgKey on the page;
        /// an empty remark, an empty id or key -1 does nothing.
        /// </summary>
        public void changeRemark(string newRemark, string msgId , int editRemarkMsgKey)
        {
            if (newRemark == null || newRemark.Length == 0)
                return;
            if (msgId == null || msgId.Length == 0) return;
            if (editRemarkMsgKey == -1) return;
            mFavouriteDb.updateRemark(msgId, newRemark);
            // The remark is JS-escaped like addMsgToHtml's arguments; the filter list shows it
            // only after a refresh.
            runJavaScript("UpdateRemark(" + editRemarkMsgKey + ",'" + newRemark.Replace("\\", "\\\\").Replace("'", "\\'") + "')");
        
        }

        public void SendFavoritesMsg(int msgKey) {
            WXMsg msg = getWXMsg(msgKey);
            if (this.mMe == null) return;
            if (msg == null) return;
            // The main UI gets a copy made by RelayMessageWrap for mMe, not the object shown on
            // the page.
            RelayMessageWrap relay = new RelayMessageWrap(mMe, null);
            WXMsg clone = relay.clone(msg);
            mMainUI.sendFavoritesMsg(clone);
        }

        private void OpenBigImg(String file)
        {
            // Hands the page's string to Explorer.exe unchanged.
            Process.Start("Explorer.exe", file);
        }

        private void OpenVideo(String file)
        {
            try
            {
                // Opens the video path with wmplayer.exe; failures are ignored.
                Process.Start("wmplayer.exe", file);
            }
            catch (Exception)
            { 
                
            }
        }

        private void OpenSharePos(String url)
        {
            try
            {
                // Only http or https URLs are passed to the shell; anything else is ignored.
                if (url == null || !(url.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                    || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))) return;
                Process.Start(url);
            }
            catch (Exception)
            {

            }
        }

        private void OpenFile(String filePath)
        {
			// openNewUrl returning 0 means it handled the path; otherwise Explorer opens the
			// folder with the file selected.
			if (CSharpJavaScriptObject.openNewUrl(filePath) == 0) return;
			try
			{
				Process.Start("Explorer.exe", "/select," + filePath);
			}
			catch (Exception)
			{

			}
        }

        private void webBrowser_list_Error(object sender, WebKitBrowserErrorEventArgs e)
        {

        }

        private void webBrowser_list_Load(object sender, EventArgs e)
        {
            // From here on loads run; this first one shows the current page.
            mIsLoad = true;
            ShowFavouriteMessage(0);
        }

        private void toolStripRefurb_Click(object sender, EventArgs e)
        {
            // Picks up remarks added since the last load, then reloads.
            initComboBoxFlag();
            ShowFavouriteMessage(0);
        }

        private void comboBoxFlag_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new filter always starts at the first page.
            mCurPage = 0;
            ShowFavouriteMessage(0);
        }

        private void webFavourite_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            ShowFavouriteMessage(0);
        }

        private void button_search_Click(object sender, EventArgs e)
        {
            // Search keeps mCurPage; the range check in ShowFavouriteMessageImpl decides whether
            // that page can still be shown.
            ShowFavouriteMessage(0);
        }

        private void textBox_search_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box searches like the button.
            if (e.KeyCode == Keys.Return)
            {
                ShowFavouriteMessage(0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the filter at the top, the search box and button at y 23, the browser from y 48
        /// anchored on all sides, and the pager toolbar docked at the bottom; it wires the
        /// browser's title, error and load events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FavoritesListForm));
            this.webBrowser_list = new WebKit.WebKitBrowser();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolPrev = new System.Windows.Forms.ToolStripButton();
            this.toolNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBox_Number = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripRefurb = new System.Windows.Forms.ToolStripButton();
            this.comboBoxFlag = new System.Windows.Forms.ComboBox();
            this.textBox_search = new System.Windows.Forms.TextBox();
            this.button_search = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser_list
            // 
            this.webBrowser_list.AllowDrop = true;
            this.webBrowser_list.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.webBrowser_list.AutoScroll = true;
            this.webBrowser_list.BackColor = System.Drawing.Color.White;
            this.webBrowser_list.Location = new System.Drawing.Point(0, 48);
            this.webBrowser_list.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_list.Name = "webBrowser_list";
            this.webBrowser_list.Padding = new System.Windows.Forms.Padding(4);
            this.webBrowser_list.Size = new System.Drawing.Size(164, 260);
            this.webBrowser_list.TabIndex = 0;
            this.webBrowser_list.Url = null;
            this.webBrowser_list.DocumentTitleChanged += new System.EventHandler(this.webBrowser_list_DocumentTitleChanged);
            this.webBrowser_list.Error += new WebKit.WebKitBrowserErrorEventHandler(this.webBrowser_list_Error);
            this.webBrowser_list.Load += new System.EventHandler(this.webBrowser_list_Load);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolPrev,
            this.toolNext,
            this.toolStripTextBox_Number,
            this.toolStripLabel3,
            this.toolStripRefurb});
            this.toolStrip1.Location = new System.Drawing.Point(0, 308);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(164, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolPrev
            // 
            this.toolPrev.Name = "toolPrev";
            this.toolPrev.Size = new System.Drawing.Size(36, 22);
            this.toolPrev.Text = "上页";
            this.toolPrev.Click += new System.EventHandler(this.toolPrev_Click);
            // 
            // toolNext
            // 
            this.toolNext.Name = "toolNext";
            this.toolNext.Size = new System.Drawing.Size(36, 22);
            this.toolNext.Text = "下页";
            this.toolNext.Click += new System.EventHandler(this.toolNext_Click);
            // 
            // toolStripTextBox_Number
            // 
            this.toolStripTextBox_Number.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox_Number.Name = "toolStripTextBox_Number";
            this.toolStripTextBox_Number.ReadOnly = true;
            this.toolStripTextBox_Number.Size = new System.Drawing.Size(30, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(20, 22);
            this.toolStripLabel3.Text = "页";
            // 
            // toolStripRefurb
            // 
            this.toolStripRefurb.Name = "toolStripRefurb";
            this.toolStripRefurb.Size = new System.Drawing.Size(36, 21);
            this.toolStripRefurb.Text = "刷新";
            this.toolStripRefurb.Click += new System.EventHandler(this.toolStripRefurb_Click);
            // 
            // comboBoxFlag
            // 
            this.comboBoxFlag.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFlag.FormattingEnabled = true;
            this.comboBoxFlag.Location = new System.Drawing.Point(0, -1);
            this.comboBoxFlag.Name = "comboBoxFlag";
            this.comboBoxFlag.Size = new System.Drawing.Size(164, 20);
            this.comboBoxFlag.TabIndex = 5;
            this.comboBoxFlag.SelectedIndexChanged += new System.EventHandler(this.comboBoxFlag_SelectedIndexChanged);
            // 
            // textBox_search
            // 
            this.textBox_search.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right;
            this.textBox_search.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_search.Location = new System.Drawing.Point(0, 23);
            this.textBox_search.Name = "textBox_search";
            this.textBox_search.Size = new System.Drawing.Size(118, 21);
            this.textBox_search.TabIndex = 6;
            this.textBox_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_search_KeyDown);
            // 
            // button_search
            // 
            this.button_search.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.button_search.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_search.ForeColor = System.Drawing.Color.White;
            this.button_search.Location = new System.Drawing.Point(120, 23);
            this.button_search.Name = "button_search";
            this.button_search.Size = new System.Drawing.Size(39, 22);
            this.button_search.TabIndex = 7;
            this.button_search.Text = "搜索";
            this.button_search.UseVisualStyleBackColor = false;
            this.button_search.Click += new System.EventHandler(this.button_search_Click);
            // 
            // FavoritesListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(164, 333);
            this.ControlBox = false;
            this.Controls.Add(this.button_search);
            this.Controls.Add(this.textBox_search);
            this.Controls.Add(this.comboBoxFlag);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.webBrowser_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FavoritesListForm";
            this.Text = "FavoritesListForm";
            this.Click += new System.EventHandler(this.FavoritesListForm_Click);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
