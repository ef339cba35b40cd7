/*
 * Shows a contact's chat history in a WebKit page one page at a time, building on WebKitUIMessage.
 * reset sets the friend and owner, and initUserInfo loads both display users and the total record
 * count from the search store. It then hands the users to the base class. Pages are fetched lazily
 * into mPagedMessage and rendered message by message through Show_Message, which downloads missing
 * media before pushing each message to the page's script. Page navigation only updates mPageIndex
 * and reloads the page. The actual rendering happens later in onDocumentComplete, gated by
 * mbRequireShow.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.objs;
using ChatCore;
using WeChatDB;
using WebKit;
using Image = System.Drawing.Image;
using Path = System.IO.Path;

#endregion

namespace Wechat.WXForm.Controls
{
    /// <summary>
    ///     微信历史记录显示，基于WebKitUIMessage
    ///     分页显示微信历史记录
    /// </summary>
    internal class WebKitUIMessageHistory : WebKitUIMessage
    {
        private static Image.GetThumbnailImageAbort cs;
        private readonly CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Messages per page, always kept between 1 and 100 by the countPerPage setter.
        /// </summary>
        private int mCountPerPage = 5;
        /// <summary>
        /// Set to -1 by cleanPre so that the next reset call is never skipped by its same-friend
        /// check.
        /// </summary>
        private int mFriendUserID = 0;
        private string mFriendShowName = "";

        // 页面控制参数
        private int mPageIndex = 0;

        // 已经分页的数据
        private readonly Dictionary<int, List<WeixinMessageInfo>> mPagedMessage = new Dictionary<int, List<WeixinMessageInfo>>();
        private string mMeShowName = "";

        // 微信拥有者信息
        private string mOwnerUin = "";
        /// <summary>
        /// Set by the navigation methods before the page reload and consumed once by
        /// onDocumentComplete. Reloads that no navigation asked for therefore render nothing.
        /// </summary>
        private bool mbRequireShow = false;

        // 总计记录数
        private int mTotalCount = 0;

        private int mTotalPage = 0;

        public WebKitUIMessageHistory(WebKitBrowser br) : base(br)
        {
        }

        public int countPerPage
        {
            get { return mCountPerPage; }
            // Values of zero or less, or above 100, fall back to 5; for example, setting 200
            // stores 5. The page count is then recomputed from the stored total, rounding up.
            set
            {
                mCountPerPage = value;
                if (!(mCountPerPage > 0)) mCountPerPage = 5;

                if (mCountPerPage > 100) mCountPerPage = 5;

                mTotalPage = mTotalCount/mCountPerPage;

                if (mTotalCount%mCountPerPage > 0) mTotalPage++;
            }
        }

        public int pageIndex
        {
            get { return mPageIndex; }
        }

        public int totalCount
        {
            get { return mTotalCount; }
        }

        public int totalPage
        {
            get { return mTotalPage; }
        }

        /// <summary>
        /// Unlike reset, this does not empty the page cache or the display names.
        /// </summary>
        public void cleanPre()
        {
            mTotalCount = 0;
            mTotalPage = 0;
            mPageIndex = 0;
            mFriendUserID = -1;
            mOwnerUin = "";
            clear();
        }

        public void reset(int friendUserID, string strOwnerUin)
        {
            // Selecting the same friend again keeps the cached pages and the current page index
            // untouched.
            if (mFriendUserID == friendUserID) return;
            // 关闭上一个分页显示
            mbRequireShow = false;

            // 清除数据
            mPagedMessage.Clear();
            // The old page count is captured before it is zeroed. This lets the check below blank
            // the view when the previous friend had pages and the new one has none.
            int nPage = mTotalPage;
            mFriendUserID = friendUserID;
            mOwnerUin = strOwnerUin;
            mTotalPage = 0;

            mPageIndex = 0;
            mTotalCount = 0;
            mMeShowName = "";
            mFriendShowName = "";


            // 尝试刷新历史记录所需要的信息 1. 用户信息
            initUserInfo();

            // 更新完之后有效页数为0，并且之前的有效页数大于0，那么直接显示空白
            if (nPage > 0 && mTotalPage == 0)
            {
                clear();
            }
        }

        /// <summary>
        /// Returns -1 when the owner is empty, the contact lookup fails or the contact has no
        /// records. In each of those cases mTotalPage stays 0 and base.reset is not reached.
        /// Returns 0 after both users have been passed to the base class.
        /// </summary>
        private int initUserInfo()
        {
            if (mOwnerUin == null || mOwnerUin.Length == 0) return -1;
            // 查询相关信息
            mMeShowName = cache.getWeixinNickName(mOwnerUin);

            // 查找my
            var cinfo = new WeixinRcontactInfo();
            cinfo.uin = mOwnerUin;
            cinfo.nick_name = mMeShowName;

            // 查找Friend
            var rinfo = new WeixinRcontactInfo();

            int res = WeChatDBApp.getRContact().get(mFriendUserID, rinfo);

            // A non-zero result or a non-positive id both count as "contact not found".
            if (res != 0 || rinfo.id <= 0) return -1;

            // The contact's content field serves as the remark name (info2User maps it to
            // RemarkName). The nickname is used only when it is empty.
            mFriendShowName = rinfo.content;
            if (mFriendShowName == null || mFriendShowName.Length == 0)
            {
                mFriendShowName = rinfo.nick_name;
            }

            // 尝试更新总数
            var wxSolr = WeixinMessageSolrDAO.getInst();
            int nTotal = wxSolr.getTotalCount(mFriendUserID, mOwnerUin);
            if (nTotal == 0) return -1;
            // Rounds up the same way as countPerPage: 11 records at 5 per page give 3 pages.
            // mTotalCount keeps the total so totalCount and countPerPage can use it.
            mTotalCount = nTotal;
            mTotalPage = nTotal/mCountPerPage;//计算总页数
            if (nTotal%mCountPerPage > 0) mTotalPage++;

            // 填充基类需要的用户信息
            var meUser = info2User(cinfo);
            var frUser = info2User(rinfo);
            base.reset(meUser, frUser);
            ChatCoreApp.initOwnerUinDir(meUser);

            return 0;
        }

        /// <summary>
        /// Field-for-field copy into the WXUser shape the base class expects; attr_status and sex
        /// become strings.
        /// </summary>
        private WXUser info2User(WeixinRcontactInfo info)
        {
            return new WXUser
            {
                id = info.id,
                Group_id = info.group_id,
                User_id = info.user_id,
                Customer_id = info.customer_id,
                UserName = info.user_name,
                Uin = info.uin,
                Owner_Uin = info.owner_uin,
                Signature = info.signature,
                Alias = info.alias,
                NickName = info.nick_name,
                RemarkName = info.content,
                attr_status = info.attr_status.ToString(),
                City = info.city,
                Province = info.province,
                Sex = info.sex.ToString()
            };
        }

        #region 前后翻译页操作

        // 保存获得的多媒体二级制文件
        private void saveMediaMsgData(WeixinMessageInfo info)
        {
            if (info.msg_type == WXMsgDefine.WX_M_IMAGE)
            {
                WechatHistoryScriptBridge.genBigImageFile(info.msg_id, mOwnerUin, null);
            }

            if (info.msg_type == WXMsgDefine.WX_M_AUTOMATION)
            {
                WechatHistoryScriptBridge.genGifFile(info.msg_id, mOwnerUin, null);
            }

            if (info.msg_type == WXMsgDefine.WX_M_AUDIO)
            {
                // 音频文件也在此处完毕
                WechatHistoryScriptBridge.saveAudioRawData2File(info.msg_id, mOwnerUin, null);
            }
        }

        // 显示一个消息到WebKit中
        private void Show_Message(WeixinMessageInfo info, bool bShowBottom)
        {
            if (info == null) return;

            if (FriendUser == null || MeUser == null) return;

            // 处理用户情况
            if (info.directs == 1)
            {
                if (FriendUser.UserName != null && FriendUser.UserName.Length > 0
                    && !FriendUser.UserName.Equals(info.from_username))
                    info.from_username = FriendUser.UserName;
                else if (FriendUser.UserName == null ||
                         FriendUser.UserName.Length == 0) FriendUser.UserName = info.from_username;

                if (MeUser.UserName != null && MeUser.UserName.Length > 0
                    && !MeUser.UserName.Equals(info.to_username))
                    info.to_username = MeUser.UserName;
                else if (MeUser.UserName == null ||
                         MeUser.UserName.Length == 0) MeUser.UserName = info.to_username;
            }
            else // 我发给对方的
            {
                if (FriendUser.UserName != null && FriendUser.UserName.Length > 0
                    && !FriendUser.UserName.Equals(info.to_username))
                    info.to_username = FriendUser.UserName;
                else if (FriendUser.UserName == null ||
                         FriendUser.UserName.Length == 0) FriendUser.UserName = info.to_username;

                if (MeUser.UserName != null && MeUser.UserName.Length > 0
                    && !MeUser.UserName.Equals(info.from_username))
                    info.from_username = MeUser.UserName;
                else if (MeUser.UserName == null ||
                         MeUser.UserName.Length == 0) MeUser.UserName = info.from_username;
            }


            // Stays null if the exception handler below is reached before inf2Msg returns.
            var msg = default(WXMsg);
            try
            {
                // Media files are written out before conversion, presumably so the converted
                // message can point at files on disk.
                saveMediaMsgData(info);
                msg = ChatCoreApp.inf2Msg(info);
                if (msg == null) return;
                ChatCoreApp.refineHistoryMsg(msg, MeUser);
                refineMsgByInfo(msg, info);

                // Applies the same document-file handling that refineMsgByInfo performs for share
                // links.
                if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
                {
                    var docMsg = msg as WXMsgDoc;
                    if (docMsg != null && docMsg.isWXDocument)
                    {
                        // The document is stored as the message id plus the original extension, in
                        // the same folder. For example, "C:\d\a%20b.pdf" becomes "C:\d\" followed
                        // by the MsgId and ".pdf".
                        String fileName = Uri.UnescapeDataString(docMsg.commonFileName);
                        String dirpath = fileName.Substring(0, fileName.LastIndexOf('\\') + 1);

                        //获取文件扩展名
                        String fileExt = Path.GetExtension(fileName);
                        fileName = dirpath + docMsg.MsgId + fileExt;
                        //设置原始文件名
                        if (docMsg.orgImageFileName == null || docMsg.orgImageFileName.Length == 0)
                        {
                            // 只要文件名不为空就认为已经下载了文件
                            if (File.Exists(fileName))
                            {
                                docMsg.orgImageFileName = fileName;

                                // 设置通用文件名
                                if (!File.Exists(docMsg.commonFileName))
                                {
                                    // 通用文件名用源文件名
                                    docMsg.commonFileName =
                                        docMsg.orgImageFileName;
                                }
                            }
                            else
                            {
                                var oper = new WeixinDocumentDB();
                                var listInfo = new List<WeixinDocumentInfo>();
                                oper.getByMsgId(msg.MsgId, msg.UIN, listInfo);
                                // With no document record, the method returns here and the message
                                // is never displayed.
                                if (listInfo.Count == 0) return;

                                WeixinDocumentInfo wInfo = listInfo[0];
                                wInfo.file_name = fileName;

                                if (weixinDocumentDownloal(wInfo) != 0)
                                {
                                    msg.Msg = "download failed";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR HIS:" + e.Message + e.StackTrace);
            }

            // 向左、向右显示
            if (info.directs == 0)
            {
                ShowSendMsg(msg, bShowBottom);
            }
            else
                ShowReceiveMsg(msg, bShowBottom);
        }

        /// <summary>
        /// An out-of-range index falls back to page 0. A page is fetched from the search store only
        /// once and served from mPagedMessage afterwards. An empty result is not cached, so it is
        /// queried again next time.
        /// </summary>
        private void showPageByIndex(int nPageIndex)
        {
            if (nPageIndex < 0 || nPageIndex >= mTotalPage) nPageIndex = 0;

            List<WeixinMessageInfo> coll = null;
            if (mPagedMessage.ContainsKey(nPageIndex))
            {
                coll = mPagedMessage[nPageIndex];
            }
            else
            {
                coll = new List<WeixinMessageInfo>();
                var wxSolr = WeixinMessageSolrDAO.getInst();
                wxSolr.search_history(coll, mFriendUserID, mOwnerUin, mCountPerPage,
                    nPageIndex);
                if (coll.Count == 0) return;
                mPagedMessage.Add(nPageIndex, coll);
            }

            foreach (WeixinMessageInfo info in coll)
            {
                Show_Message(info, false);
            }
        }

        /// <summary>
        /// Appends the current page and advances the index, for incremental loading. It returns -1
        /// once no page remains after the one just shown. With 3 pages, the first two calls return
        /// 0 and the third shows page 2 and returns -1. Afterwards mPageIndex points one past the
        /// last page shown.
        /// </summary>
        public int showPage()
        {
            if (mPageIndex >= mTotalPage)
            {
                return -1;
            }

            showPageByIndex(mPageIndex);
            mPageIndex++;
            if (mPageIndex >= mTotalPage)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Every history message goes to the page script's addHistoryMessage function, regardless
        /// of bShowInLast.
        /// </summary>
        protected override void ShowSendMsg(WXMsg msg, bool bShowInLast)
        {
            string content = createShowSendObject(msg, false);
            sendMessageToJS("addHistoryMessage", content);
        }

        protected override void ShowReceiveMsg(WXMsg msg, bool bShowInLast)
        {
            string content = createShowReceiveObject(msg, false);
            sendMessageToJS("addHistoryMessage", content);
        }

        /// <summary>
        /// Builds an HTTP request from the record's server IP and id. It streams the body in 1 KB
        /// chunks into info.file_name, which is created or overwritten. Returns 0 on success and -1
        /// on a null record or any exception.
        /// </summary>
        private static int weixinDocumentDownloal(WeixinDocumentInfo info)
        {
            if (info == null) return -1;
            try
            {
                string url = "http://" + info.server_ip + ":90/readweixin.php?id=" + info.id;
                string fileName = info.file_name;

                // 创建数据请求
                var request = WebRequest.Create(url) as HttpWebRequest;
                var response = request.GetResponse() as HttpWebResponse;
                Stream reader = response.GetResponseStream();
                Stream writer = new FileStream(fileName, FileMode.Create);
                var buff = new byte[1024];
                int c = reader.Read(buff, 0, buff.Length);
                while (c > 0)
                {
                    writer.Write(buff, 0, c);
                    c = reader.Read(buff, 0, buff.Length);
                }
                writer.Dispose();
                writer.Close();
                reader.Dispose();
                reader.Close();
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        //刷新消息内容
        private void refineMsgByInfo(WXMsg msg, WeixinMessageInfo inf)
        {
            if (msg.Type == WXMsgDefine.WX_M_SYS
                || msg.Type == WXMsgDefine.WX_M_TEXXT
                || msg.Type == WXMsgDefine.WX_M_VERIFY
                || msg.Type == WXMsgDefine.WX_M_SHARE_CARD)
                return;

            WeixinDocumentInfo wInfo = null;
            if (msg.Type == WXMsgDefine.WX_M_AUDIO)
            {
                WXMsgAudio audio = msg as WXMsgAudio;
                if (File.Exists(audio.commonFileName))
                    return;
                var oper = new WeixinDocumentDB();
                var listInfo = new List<WeixinDocumentInfo>();
                oper.getByMsgId(msg.MsgId, msg.UIN, listInfo);
                if (listInfo.Count == 0) return;
                // Only the first document record is used; for video, every record is used.
                wInfo = listInfo[0];
                wInfo.file_name = audio.commonFileName;
                if (weixinDocumentDownloal(wInfo) != 0)
                {
                    msg.Msg = "download failed";
                }
            }
            else if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                // 下载源图片
                WXMsgImage image = msg as WXMsgImage;
                if (File.Exists(image.commonFileName) && File.Exists(image.orgImageFileName))
                    return;
                var oper = new WeixinDocumentDB();
                var listInfo = new List<WeixinDocumentInfo>();
                oper.getByMsgId(msg.MsgId, msg.UIN, listInfo);
                if (listInfo.Count == 0) return;
                wInfo = listInfo[0];
                wInfo.file_name = image.orgImageFileName;
                if (weixinDocumentDownloal(wInfo) != 0)
                {
                    msg.Msg = "download failed";
                }
                // Runs even when the download failed; genThumbnailImage returns early if the
                // original file is missing.
                genThumbnailImage(image);
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                var automObj = msg as WXMsgAutomation;
                if (automObj.directs == 0)
                {
                    if (automObj.Msg != null && automObj.Msg.Length > 0)
                    {
                        try
                        {
                            // 解析表情的JSON串
                            Newtonsoft.Json.Linq.JObject obj =
                                Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(automObj.Msg);

                            // 替换EmojiFlag
                            automObj.EmojiFlag = 2;
                            automObj.EMoticonMd5 = obj["EMoticonMd5"].ToString();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                if (File.Exists(automObj.commonFileName)) return;
                var oper = new WeixinDocumentDB();
                var listInfo = new List<WeixinDocumentInfo>();
                oper.getByMsgId(msg.MsgId, msg.UIN, listInfo);
                if (listInfo.Count == 0) return;
                wInfo = listInfo[0];
                wInfo.file_name = automObj.commonFileName;
                if (weixinDocumentDownloal(wInfo) != 0)
                {
                    msg.Msg = "download failed";
                }
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                WXMsgVideo image = msg as WXMsgVideo;
                if (File.Exists(image.commonFileName) && File.Exists(image.orgImageFileName))
                    return;
                var oper = new WeixinDocumentDB();
                var listInfo = new List<WeixinDocumentInfo>();
                oper.getByMsgId(msg.MsgId, msg.UIN, listInfo);
                if (listInfo.Count == 0) return;
                foreach (WeixinDocumentInfo weixinDocumentInfo in listInfo)
                {
                    wInfo = weixinDocumentInfo;
                    // Records whose file name contains ".mp4" are saved as the original video, and
                    // all others go to commonFileName.
                    if (wInfo.file_name.LastIndexOf(".mp4") != -1)
                        wInfo.file_name = image.orgImageFileName;
                    else
                        wInfo.file_name = image.commonFileName;
                    if (weixinDocumentDownloal(wInfo) != 0)
                    {
                        msg.Msg = "download failed";
                    }
                }
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                var docMsg = msg as WXMsgDoc;
                if (docMsg != null && docMsg.isWXDocument)
                {
                    String fileName = Uri.UnescapeDataString(docMsg.commonFileName);
                    String dirpath = fileName.Substring(0, fileName.LastIndexOf('\\') + 1);

                    //获取文件扩展名
                    String fileExt = Path.GetExtension(fileName);
                    fileName = dirpath + docMsg.MsgId + fileExt;
                    //设置原始文件名
                    if (docMsg.orgImageFileName == null || docMsg.orgImageFileName.Length == 0)
                    {
                        // 只要文件名不为空就认为已经下载了文件
                        if (File.Exists(fileName))
                        {
                            docMsg.orgImageFileName = fileName;

                            // 设置通用文件名
                            if (!File.Exists(docMsg.commonFileName))
                            {
                                // 通用文件名用源文件名
                                docMsg.commonFileName =
                                    docMsg.orgImageFileName;
                            }
                        }
                        else
                        {
                            var oper = new WeixinDocumentDB();
                            var listInfo = new List<WeixinDocumentInfo>();
                            oper.getByMsgId(msg.MsgId, msg.UIN, listInfo);
                            if (listInfo.Count == 0) return;

                            wInfo = listInfo[0];
                            wInfo.file_name = fileName;

                            if (weixinDocumentDownloal(wInfo) != 0)
                            {
                                msg.Msg = "download failed";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a PNG thumbnail to commonFileName only when the original exists and no thumbnail
        /// does. Large images are scaled from the original's own dimensions: 800x600 becomes
        /// 160x120 (landscape, width 160), and 600x900 becomes 160x240 (portrait or square, height
        /// 240). Smaller images keep their size. The final size is written back to the message.
        /// </summary>
        private void genThumbnailImage(WXMsgImage msg)
        {
            if (!File.Exists(msg.orgImageFileName)) return;
            if (File.Exists(msg.commonFileName)) return;

            // 加载原图
            Image orgImg = fileutils.FileUtils.FromFile(msg.orgImageFileName);

            if (orgImg == null) return;

            int thumbWidth = orgImg.Width;
            int thumbHeight = orgImg.Height;

            // Dimensions recorded on the message take precedence over the file's own dimensions
            // for the size check. The scaling below still uses the file's dimensions.
            if (msg.ImgHeight > 0 && msg.ImgWidth > 0)
            {
                thumbWidth = msg.ImgWidth;
                thumbHeight = msg.ImgHeight;
            }

            if (thumbWidth > 320 || thumbHeight > 320)
            {
                // 获得长还是宽较大
                if (thumbWidth > thumbHeight)
                {
                    thumbWidth = 160;
                    thumbHeight = orgImg.Height*thumbWidth/orgImg.Width;
                }
                else
                {
                    thumbHeight = 240;
                    thumbWidth = orgImg.Width*thumbHeight/orgImg.Height;
                }
            }

            Image thumbNailImg = orgImg.GetThumbnailImage(thumbWidth, thumbHeight,
                () => false, IntPtr.Zero);
            orgImg.Dispose();
            thumbNailImg.Save(msg.commonFileName, ImageFormat.Png);
            thumbNailImg.Dispose();
            msg.ImgHeight = thumbHeight;
            msg.ImgWidth = thumbWidth;
        }

        /// <summary>
        /// Reloads the page only after it has finished loading, and leaves the load flag as it is.
        /// </summary>
        public override void clear()
        {
            try
            {
                if (mBrowser == null || !bWebPageLoadComplete) return;
                mBrowser.StringByEvaluatingJavaScriptFromString("window.location.reload();");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marks the page as not loaded before reloading it. If the page has not finished loading
        /// yet, no reload is issued; rendering then waits for the pending load to complete.
        /// </summary>
        private void interClear()
        {
            if (!bWebPageLoadComplete)
            {
                return;
            }

            try
            {
                bWebPageLoadComplete = false;
                mBrowser.StringByEvaluatingJavaScriptFromString("window.location.reload();");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves back one page and only schedules a redraw. The page is drawn in onDocumentComplete
        /// after the reload, so mPageIndex and mbRequireShow must be set before interClear.
        /// </summary>
        internal int showPrePage()
        {
            if (mPageIndex <= 0 || mTotalPage <= 0) return -1;

            mbRequireShow = true;

            mPageIndex--;

            interClear();

            return 0;
        }

        internal int showNextPage()
        {
            // The last page has no next page.
            if (mPageIndex >= mTotalPage - 1) return -1;

            mPageIndex++;

            mbRequireShow = true;

            interClear();

            return 0;
        }

        /// <summary>
        /// Jumps to a valid zero-based page index and schedules a redraw. Out-of-range indexes
        /// return -1 and change nothing.
        /// </summary>
        internal int gotoPage(int nIndex)
        {
            if (nIndex < 0 || nIndex >= mTotalPage) return -1;

            mPageIndex = nIndex;
            mbRequireShow = true;
            interClear();
            return 0;
        }

        /// <summary>
        /// Draws the page chosen by the last navigation call. Clearing the flag first makes later
        /// reloads draw nothing until another navigation call.
        /// </summary>
        internal void onDocumentComplete()
        {
            if (!mbRequireShow) return;

            mbRequireShow = false;

            showPageByIndex(mPageIndex);
        }

        /// <summary>
        /// Renders a single message outside the paging state; it neither caches it nor moves the
        /// page index.
        /// </summary>
        public void showSpecialOneMessage(WeixinMessageInfo msgInfo)
        {
            Show_Message(msgInfo, false);
        }

        #endregion
    }
}
