/*
 * Runs one logged-in chat account session on its own background thread. start launches two worker
 * queues, one for downloads, uploads and contact saves and one for message persistence, and then
 * starts the main thread. That thread's run method logs in by QR code, initialises the session and
 * loads contacts, then loops on sync-check and sync until mbStop leaves 0. Each sync result is
 * split into contact changes, deletions and new messages; messages get their media fetched, are
 * attached to their contact in mDicUser, move that contact up in mLatestContact and are broadcast
 * to every IWXAccountListener. The contact map, recent list, blocked-contact map and verification
 * list are shared between the main thread and public callers, and only some paths lock them, while
 * counts of friends, groups and other contact types follow every add, remove, block and unblock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;

using Newtonsoft.Json.Linq;

using com.solvetec.crm.objs;
using com.solvetec.crm.utils;
using com.solvetec.crm.threads;

namespace com.solvetec.crm.WeixinApp
{
    /// <summary>
    /// Members used below but not declared in this class, such as GetQRCode, LoginCheck, GetSidUid,
    /// getb, skey, passTicket, WX_HOST, cookies, mClient and initClient, come from WXLoginService;
    /// heavy work is pushed onto the two BaseThread queues rather than done on the caller's thread.
    /// </summary>
    public class WXAccountService : WXLoginService, IWXAccountService
    {
        /// <summary>
        /// Holds the avatar image that LoginCheck returns when the QR code is scanned;
        /// processSelfIcon later writes it to disk or reloads it from disk, so it outlives the
        /// login step.
        /// </summary>
        private System.Drawing.Image mSelfIcon = null;

        /// <summary>
        /// Not locked; onLoginResult, onWeixinInitComplete and onWXLogOut iterate over a copy so a
        /// listener may remove itself during the callback, while the other notifiers iterate the
        /// list directly.
        /// </summary>
        private List<IWXAccountListener> mListenerLst = null;

        private WXUser mMe = null;

        private WXProtocol mProtocol = null;

        //最近保存的联系人
        private void saveLatestContact()
        {
            // mSQLiteSaved stays -1 until run has finished loading contacts and sets it to 0, so
            // nothing is saved before the recent list is complete; setting it back to -1 before
            // saving makes the save happen once, e.g. stop() saves during the loop and the later
            // call at the end of run is skipped.
            if (mSQLiteSaved == 0)
            {
                mSQLiteSaved = -1;
                zenbetec.nets.LastStateSaver.save(this);
            }
        }

        //最近联系人对象
        private List<WXUser> mLatestRestoreContact;

        /// <summary>
        /// Owns the sync key and sync host; setSyncKey, setSyncCheckKey and getSyncKey forward to
        /// it, and sync() calls its WxSyncCheck before every full sync.
        /// </summary>
        private WXSyncObject mSyncObject = null;

        /// <summary>
        /// Worker queue for everything posted through postImageMessage, postImageMessagePriority,
        /// postDocumentMessage, postVideoMessage and postUploadDocument, including contact saves,
        /// group member saves, batch user lookups and unread clearing, not only image downloads.
        /// </summary>
        private BaseThread<IThreadMessage> mDownImgThread = null;

        private IThreadImpl<IThreadMessage> mDownImgImpl = null;

        /// <summary>
        /// Runs run(); it is created here but started only by start(), and it is a background
        /// thread, so it does not keep the process alive on its own.
        /// </summary>
        private System.Threading.Thread mMainThread = null;

        /// <summary>
        /// Separate queue used only by triggerSaveMsg, so message persistence is never stuck behind
        /// slow media downloads on the other queue.
        /// </summary>
        private BaseThread<IThreadMessage> mSaveWxMsgThread = null;

        private IThreadImpl<IThreadMessage> mSaveWxMsgImpl = null;
        //返回给服务器的退出代码
        private int mLogOutInt = 0;
        //是否同步到了最近联系人
        private bool mbSyncContractOK = false;
        /// <summary>
        /// Consecutive failure counters: mSyncErrorCount counts nonzero BaseResponse.Ret values
        /// from full syncs, mSyncCheckErrorCount counts failed sync checks; both reset on the next
        /// success, and passing their limits sets mbStop to 3.
        /// </summary>
        private int mSyncErrorCount = 0;
        private int mSyncCheckErrorCount = 0;

        private int mVersion;

        /// <summary>
        /// Counts per contact type (types 1 to 4) kept in step by add, remove, blackFriend and
        /// unBlackFriend and exposed by friendCount, groupCount, pubCount and sysCount; blocked
        /// friends are left out of mRawFriendCount.
        /// </summary>
        int mRawFriendCount = 0;
        int mRawGroupCount = 0;
        int mRawPubCount = 0;
        int mRawSysCount = 0;
        Thread mCheckSendStopWordThread;

        private zenbetec.nets.RestoreLastFriendFromDB mRestoreLastFriend;

        private Random mRandom = new Random();

        /// <summary>
        /// Split tokens for the plain-text sync-check reply parsed in sync(): the text after
        /// "selector:" and the text after "retcode:" up to the first comma.
        /// </summary>
        private string[] mSelectTokenFlag = new string[] { "selector:" };
        private string[] mRetcodeTokenFlag = new string[] { "retcode:" };
        private string[] mRetcodeVTokenFlag = new string[] { "," };

        /// <summary>
        /// Called from the main loop with false on every pass and with true for every incoming
        /// message, so it sees both idle time and traffic.
        /// </summary>
        private zenbetec.nets.SilenceCheck mSilenceCheck = new zenbetec.nets.SilenceCheck();

        public WXAccountService()
        {
            if (mRandom == null) { mRandom = new Random(); }
            // The protocol object receives this service, so it is created first, before any
            // request is made; the media and resource directories are also made ready before any
            // download can write into them.
            mProtocol = new WXProtocol(this);
            WXConfig.initMediaDir();
            WXConfig.initResDir();

            mDownImgImpl = new BaseThreadImpl();
            mDownImgThread = new BaseThread<IThreadMessage>(mDownImgImpl);

            // A Thread can be started only once, so start() is meant to succeed once per instance;
            // calling it again after stop() reaches Thread.Start a second time, which throws
            // ThreadStateException.
            mMainThread = new Thread(run);
            mMainThread.IsBackground = true;
            // STA apartment is set before Start, because the apartment state cannot be changed
            // once the thread is running.
            mMainThread.SetApartmentState(ApartmentState.STA);
            
            mListenerLst = new List<IWXAccountListener>();
            mSaveWxMsgImpl = new BaseThreadImpl();
            mSaveWxMsgThread = new BaseThread<IThreadMessage>(mSaveWxMsgImpl);

            mSyncObject = new WXSyncObject(this);
        }

        /// <summary>
        /// Builds a new random 17-character ID on every read, so two reads of deviceId never return
        /// the same value by design.
        /// </summary>
        private string mDeviceID
        {
            get
            {
                // Multiplies the current tick count by a random number and turns the product into
                // text; the product can wrap around on long overflow and start with '-', which the
                // later Substring(2, 17) still accepts.
                string strid = (System.DateTime.Now.Ticks * this.mRandom.Next(mRandom.Next())) + "";
                // Pads short results by appending each index from the current length up to 18,
                // e.g. "0" (random value 0) gets "1".."9" and "10".."18" appended, giving 28
                // characters, enough for Substring(2, 17).
                if (strid.Length < 19)
                {
                    for (int idx = strid.Length; idx < 19; idx++)
                    {
                        strid += idx;
                    }
                }
                string strDeviceID = strid.Substring(2, 17);
                return strDeviceID;
            }
        }
        public  void start()
        {
            onLogMessage("START WORK THREAD ");
            // mbStop starts at 1, so the first call passes; a second call while the session runs
            // (mbStop 0) returns without starting anything.
            if (mbStop == 0)
            {
                return;
            }
            onLogMessage("START WORK THREAD ->DOWNLOAD THREAD ");
            // Each worker queue is started only if it is not already running, and both are started
            // before the main thread so work posted by run has a consumer.
            if (!mDownImgThread.isRunning())
            {
                mDownImgThread.start();
            }
            if (!mSaveWxMsgThread.isRunning())
            {
                mSaveWxMsgThread.start();
            }
            mbStop = 0;
            mMainThread.Start();
            onLogMessage("START WORK THREAD -> MAIN THREAD ");
        }
        public void stop()
        {
            // Saves the recent-contact list first, while the data is still in memory; the stop
            // request is only a flag that run checks at its next loop or stage, so the session
            // ends some time after this returns.
            saveLatestContact();
            // Only the running state 0 changes to 1; a session already marked 3 keeps that value
            // so run still calls onWXLogOut at its end.
            if (mbStop == 0)
            { mbStop = 1; }
        }
        public void setSyncKey(JObject j)
        {
            mSyncObject.syncKey.setSyncKey(j);
        }

        public void setSyncCheckKey(JObject j)
        {
            mSyncObject.syncKey.setSyncCheckKey(j);
        }

        public string getSyncKey()
        {
            return mSyncObject.syncKey.getSyncKey();
        }

        public int user_id { get; set; }

        public int group_id { get; set; }

        public string wx_http_host { get { return mProtocol.wx_http_host; } }

        /// <summary>
        /// Host names stored by callers; wx_http_host instead always reflects the protocol object's
        /// current host, which login changes through changeWXHost.
        /// </summary>
        public string wx_file_host { get; set; }

        public string wx_sync_host { get; set; }

        public byte[] GetIcon(string userName)
        {
            return mProtocol.GetIcon(userName);
        }

        public byte[] GetHeadImg(string userName)
        {
            return mProtocol.GetHeadImg(userName);
        }


        /// <summary>
        /// Discards the status from getPlayVideo_impl; callers that need to know whether the video
        /// file is ready should call getPlayVideo_impl directly.
        /// </summary>
        public void getPlayVideo(WXMsgVideo msg)
        {
            getPlayVideo_impl(msg);
        }
        
        /// <summary>
        /// Fetches a video's thumbnail and playable file only when no local copy exists, and keeps
        /// the downloaded bytes on the message; it returns 0 when the play file already exists or
        /// was saved, and -1 when the video download returned null.
        /// </summary>
        public int getPlayVideo_impl(WXMsgVideo msg)
        {
            WXMsgVideo wm = msg as WXMsgVideo;
            wm.Url = mProtocol.CreateViderUrl(msg.MsgId, skey, true);
            wm.Msg = null;
            byte[] thumnailImgData = null;
            // The thumbnail is fetched only when commonFileName is empty or points to a missing
            // file, so a cached thumbnail saves a request.
            if (wm.commonFileName == null || wm.commonFileName.Length == 0
                || !File.Exists(wm.commonFileName))
            {
                thumnailImgData = mProtocol.GetImgRaw(msg.MsgId, skey, true);
            }
            if (thumnailImgData != null)
            {
                wm.orgRawData = thumnailImgData;
                wm.commonFileName = WXMediaUtil.saveVideoImgData(wm, me);
            }

            byte[] videoRawData = null;
            // An existing play file ends the method right away with 0, even if the thumbnail step
            // above has just run.
            if (wm.orgImageFileName == null || wm.orgImageFileName.Length == 0 || (!File.Exists(wm.orgImageFileName)))
            {
                videoRawData = mProtocol.GetVideoRaw(msg, skey, true);
            }
            else
            {
                return 0;
            }
            if (videoRawData != null)
            {
                wm.rawData = videoRawData;
                wm.orgImageFileName = WXMediaUtil.saveVideoPlayData(wm, me);
                return 0;
            }
            return -1;
        }
        
        /// <summary>
        /// Sends one message and on success records it locally: stores the send status, copies
        /// media to their saved locations, stamps account ids and queues an upload; it returns -1
        /// for a null message or failed send and 0 on success.
        /// </summary>
        public int onSendMsg(WXUser sender, WXUser receiver, WXMsg msg)
        {
            if (msg == null) { return -1; }
            int nRet = -1;
            // The message is attached to the receiver before the request, so the conversation
            // shows it while it is still being sent.
            if (receiver != null)
            { receiver.add(msg); }
            // Makes sure the shared HTTP client carries an Origin header before any send.
            addHeaderOrgin();
            try
            {
                nRet = mProtocol.sendMsg(msg);
            }
            catch (Exception e)
            {
                onLogMessage("onSendMsg=>ERROR:", e);
                nRet = -1;
            }

            // sendingState keeps the raw protocol result, including -1 for an exception; any
            // nonzero result returns here, so failed sends get no file copies and no upload.
            msg.sendingState = nRet;
            if (nRet != 0) { return nRet; }
            //发送成功了
            if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                // Video files already saved under temporary names are copied to the paths
                // WXMediaUtil computes for this account; File.Copy does not overwrite, so an
                // existing target throws and the empty catch skips that copy.
                WXMsgVideo wm = msg as WXMsgVideo;
                string orgImageFileName = WXMediaUtil.saveVideoPlayData(wm, me);
                string commonFileName = WXMediaUtil.saveVideoImgData(wm, me);
                try
                {
                    if (wm.orgImageFileName != null && File.Exists(wm.orgImageFileName))
                    {
                        System.IO.File.Copy(wm.orgImageFileName, orgImageFileName);
                    }
                    if (wm.commonFileName != null && File.Exists(wm.commonFileName))
                    {
                        System.IO.File.Copy(wm.commonFileName, commonFileName);
                    }
                }
                catch (Exception) { }
            }

            // Only documents flagged isWXDocument get their original file copied to the saved
            // path, with copy errors ignored.
            WXMsgDoc doc = msg as WXMsgDoc;
            if (doc != null && doc.isWXDocument)
            {
                //save document presist file；
                string orgdocFile = WXMediaUtil.saveDocumentFile(doc, me);
                try
                {
                    System.IO.File.Copy(doc.orgImageFileName, orgdocFile);
                }
                catch (Exception) { }
            }

            msg.Group_id = group_id;
            msg.User_id = user_id;
            // Verification messages are not attached to the receiver's history on success.
            if (receiver != null && msg.Type != WXMsgDefine.WX_M_VERIFY)
            {
                receiver.add(msg);
            }
            // Sent images and automation messages are uploaded through the download queue, so the
            // upload runs after this method returns.
            if (msg.Type == WXMsgDefine.WX_M_IMAGE || msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                //上传
                this.postUploadDocument(msg);
            }
            return 0;
        }
        
        /**
         *  添加消息通知回调
         */
        public void addListener(IWXAccountListener l)
        {
            // Adding the same listener twice has no effect, so each registered listener gets every
            // event exactly once.
            if (mListenerLst.Contains(l))
            {
                return;
            }
            mListenerLst.Add(l);
        }
        public void removeListener(IWXAccountListener l)
        {
            mListenerLst.Remove(l);
        }
        
        /// <summary>
        /// Persistence runs on the message-save queue; the pending count is logged so a growing
        /// backlog is visible in the log.
        /// </summary>
        public void triggerSaveMsg(WXMsg msg, WXUser friend)
        {
            //1，同步保存WX消息到数据库中
            com.solvetec.crm.db.BaseSaveWXMsgMessage t = new com.solvetec.crm.db.BaseSaveWXMsgMessage(msg, me, friend);
            mSaveWxMsgThread.postMessage(t);
            logutils.AppLog.logd("SaveMsg->pendingCount:" + mSaveWxMsgThread.pendingCount());
        }
        public int pendingSaveCount()
        {
            return mSaveWxMsgThread.pendingCount();
        }

        /// <summary>
        /// Handles only verification messages (other types return -1 so refineMessage tries the
        /// next handler): loads the requester's avatar, creates the friend-recommendation pseudo
        /// contact when it is missing, then records the request.
        /// </summary>
        private int refineVerMessage(WXMsg msg, WXAccountService was)
        {
            if (msg.Type != WXMsgDefine.WX_M_VERIFY)
            {
                return -1;
            }
            WXMsgVerify wmv = (WXMsgVerify)msg;
            byte[] icon_data = GetVerData(wmv);
            wmv.icon_data = icon_data;
            WXUser friend = get(wmv.From);
            // The "fmessage" pseudo contact is built locally, since it is not created from any
            // contact list in this class, and saved at once with saveContact(1).
            if (friend == null && wmv.From!=null && wmv.From.Equals("fmessage") )
            {
                friend = new WXUser();
                friend.Alias = "fmessage";
                friend.contact_flag = 1;
                friend.NickName = "朋友推荐消息";
                friend.hasDefaultAlias = true;
                friend.Owner_Uin = me.Uin;
                friend.User_id = user_id;
                friend.Group_id = group_id;
                friend.UserName = "fmessage";
                friend.HeadImgUrl = "";
                friend.headerImageFileName = WXConfig.RESOURCE_ROOT_DIR + "fmessage.jpg";
                friend.wxService = this;
                friend.headerImageFileName = WXMediaUtil.getExistHeaderImageFileName(friend, me);
                // If no existing header file is found, one is loaded; if that still leaves no file
                // on disk, the bundled fmessage.jpg from the resource directory is copied in its
                // place.
                if (friend.headerImageFileName == null)
                {
                    friend.headerImageFileName = WXMediaUtil.loadHeaderImage(friend, me);
                    if (! System.IO.File.Exists(friend.headerImageFileName))
                    {
                        string from_file = WXConfig.RESOURCE_ROOT_DIR + "fmessage.jpg";
                        System.IO.File.Copy(from_file, friend.headerImageFileName);
                    }
                }
                add(friend);
                saveContact(1);
            }
            // onNewVerifyReq drops requests whose Ver_UserName is already recorded, so a repeated
            // request is not listed twice.
            onNewVerifyReq(wmv); 
            return 0;
        }

        /// <summary>
        /// Loads a verification or card sender's small and big avatars and writes both to files; it
        /// returns the small avatar's bytes, or null when the message is null, the URL is missing
        /// or the download fails.
        /// </summary>
        public byte[] GetVerData(WXMsgVerify msg)
        {
            if (msg == null) { return null; }
            byte[] iconData = null;
            // A small-avatar URL shorter than 10 characters counts as missing: both image buffers
            // are cleared, but the save calls below still run with null data.
            if (msg.smallheadimgurl == null || msg.smallheadimgurl.Length < 10)
            {
                msg.orgRawData = null;
                msg.rawData = null;
            }
            else
            {
                try
                {
                    // The small image becomes rawData and the return value, the big one becomes
                    // orgRawData and icon_data; the callers then set icon_data to the returned
                    // small image.
                    iconData = getb(msg.smallheadimgurl);
                    byte[] bigIconData = getb(msg.bigheadimgurl);
                    msg.orgRawData = bigIconData;
                    msg.rawData = iconData;
                    msg.icon_data = bigIconData;
                }
                catch (Exception e)
                {
                    // A failed download is only written to the console; the save calls below still
                    // run with whatever data was set.
                    Console.WriteLine("GetVerData()=>FAILED:" + e.Message);
                }
            }
            msg.commonFileName = WXMediaUtil.saveSmallImage2File(msg, me);
            msg.orgImageFileName = WXMediaUtil.saveBigImage2File(msg, me);
            return iconData;
        }

        public int updateRemarkByUI(WXUser user, string strNewRemark)
        {
            return mProtocol.updateRemarkByUI(user, strNewRemark);
        }

        public int changeRemark(WXUser user, string strNewRemark)
        {
            return mProtocol.changeRemark(user, strNewRemark);
        }

        //微信业务的接口，不是服务器接口
        private int wxbatchGetContacts(List<WXUser> uGroupChatRoom)
        {
            // Looks up the given groups in one batch request and merges each result into the
            // contact map; it returns -1 when the request gives nothing or Count is 0, otherwise
            // 0.
            JObject obj = mProtocol.wxbatchGetContacts(uGroupChatRoom);
            if (obj == null) { return -1; }
            int iRetCount = JOUtil.get<int>(obj, "Count");
            
            if (iRetCount == 0)
            {
                return -1;
            }
            string strEnyRoomId = null;
            string strUserName = null;
            WXUser userTmp = null;
            foreach (JObject list in obj["ContactList"])
            {
                strEnyRoomId = JOUtil.get<string>(list, "EncryChatRoomId");
                 strUserName = JOUtil.get<string>(list, "UserName");
                 userTmp = this.get(strUserName);
                // Unknown contacts are built from the reply and a contact save with level 3 is
                // queued before the user is added; known contacts are reused and only get their
                // member list merged.
                if (userTmp == null)
                {
                    userTmp = new WXUser();
                    userTmp.UserName = strUserName;
                    userTmp.NickName = JOUtil.get<string>(list, "NickName");
                    userTmp.RemarkName = JOUtil.get<string>(list, "RemarkName");
                    userTmp.HeadImgUrl = JOUtil.get<string>(list, "HeadImgUrl");
                    userTmp.wxService = this;
                    userTmp.User_id = user_id;
                    userTmp.Group_id = group_id;
                    userTmp.Owner_Uin = me.Uin;
                    saveContact(3);
                }
                parseRoomMembers(userTmp, list);
                // A group (types 2) whose member list lacks the own account is not added to the
                // map.
                if (userTmp.types == 2 && userTmp.findMemberByUserName(mMe.UserName) == null) {
                    continue; 
                }
                add(userTmp);
            }
            return 0;
        }

        /// <summary>
        /// Precondition: strUserName must not be null, because Dictionary.ContainsKey throws
        /// ArgumentNullException on a null key; a missing name gives null.
        /// </summary>
        public WXUser get(string strUserName)
        {
            if (mDicUser.ContainsKey(strUserName))
            {
                return mDicUser[strUserName];
            }
            return null;
        }

        public WXUser me { get { return this.mMe; } set { mMe = value; } }
        
        /// <summary>
        /// Contact map keyed by UserName; add only inserts names that are not there yet, and remove
        /// is the only path that deletes from it.
        /// </summary>
        private Dictionary<string, WXUser> mDicUser = new Dictionary<string, WXUser>();
        /// <summary>
        /// Recent-contact list shown to listeners; pinned entries (isTop 1) are kept at the front
        /// by userTopByNewMessage and insertIntoUnTopUser.
        /// </summary>
        private List<WXUser> mLatestContact = new List<WXUser>();
        /// <summary>
        /// Blocked-contact map, keyed by UserName, or by the id as text for entries restored from
        /// the database in onAddBackFriend.
        /// </summary>
        private Dictionary<string, WXUser> mDicBackUser = new Dictionary<string, WXUser>();
        /// <summary>
        /// -1 blocks saveLatestContact; run sets it to 0 after the initial contact load, and
        /// saveLatestContact sets it back to -1 after one save.
        /// </summary>
        private volatile int mSQLiteSaved = -1;

        /**
         *  保存WXUser联系人信息，不能重复调用
         */
        public void saveContact(int s)
        {
            // Queues a save of the whole contact map with the given level s, which is only logged
            // when above 1 and passed to the save message; level 4 also sends the full list to
            // every listener.
            ChatCore.db.BaseSaveWXContactMessage t = null;
            int raw = mRawFriendCount;
            recalcRawFriendCount();
            if (s > 1)
            {
                logutils.AppLog.log("saveContact:" + me.Uin + " old=" + raw + ",recal:" + mRawFriendCount + ",many=" + s);
            }
            t = new ChatCore.db.BaseSaveWXContactMessage(mDicUser, me, s);
            // Sent through the priority lane, so the contact save goes ahead of downloads already
            // waiting on the worker queue.
            this.postImageMessagePriority(t);
            if (s == 4)
            {
                onGetAllContract();
            }
        }

        public bool bSyncContactOK { get { return mbSyncContractOK; } }

        /// <summary>
        /// Session state shared across threads: 1 means stopped or not started, 0 means running,
        /// and 3 means the session ended from the server side or from repeated errors, which makes
        /// run call onWXLogOut.
        /// </summary>
        private volatile int mbStop = 1;

        /// <summary>
        /// Takes syncContact's return value, the BaseResponse Ret or -1 with no reply;
        /// refine51Message sets it to 1 to ask for another contact sync.
        /// </summary>
        private int mSyncContactOK = -1; /*没有同步，-1，已经同步，0，需要再同步，1*/ 
        /// <summary>
        /// Session body on the main thread, run as a ladder of stages: each failed stage, or a stop
        /// request, reports onLoginResult(-1) and falls through to stopping the worker queues.
        /// </summary>
        public void run()
        {
            initClient();
            onLogMessage("main THREAD-> " + System.Threading.Thread.CurrentThread.Name);
            //如果已经登录过，那么进入运营后
            int nLoginRet = 0;
            try
            {
                nLoginRet = login();
            }
            catch (Exception e)
            {
                onLogMessage("login=>error:", e);
            }
            // mbStop is checked as well as the login result, so a stop() during the QR wait counts
            // as a failed login.
            if (nLoginRet < 0 || mbStop != 0)
            {
                onLogMessage("login FAILED!");
                onLoginResult(-1); 
            }
            else
            {
                onLogMessage("LOGIN COMPLETE");
                if (this.WX_HOST == null || WX_HOST.Length == 0)
                {
                    onLoginResult(-1);
                }
                else
                {
                    // Later requests use the logged-in host as their Referer base, so this must
                    // run after login has set WX_HOST.
                    this.initClientRefer("https://" + WX_HOST + "/");
                    if (initWxWrap() < 0 || mbStop!=0)
                    {
                        mbStop = 1;
                        onLogMessage("initWxWrap FAILED!");
                        onLoginResult(-1);
                    }
                    else
                    {
                        onLogMessage("login OK=>UIN:" + mMe.Uin + "," + mMe.ShowName);
                        // Any listener returning nonzero from onWeixinInitComplete aborts the
                        // session before success is reported.
                        if (onWeixinInitComplete() != 0)
                        {
                            mbStop = 1;
                            onLoginResult(-1);
                        }
                        else
                        {
                            onLoginResult(0);
                            // Success is reported before contacts load, so listeners can show the
                            // account while contacts are still arriving.
                            saveLoginInfo(me, 0, -1, 0);
                            WXConfig.initMediaDir();
                            // The saved recent-contact state is loaded before the first contact
                            // save; onMatchedInDB later consumes it entry by entry.
                            mLatestRestoreContact = zenbetec.nets.LastStateSaver.load(this);
                            saveContact(1);
                            // Threads are named only now, once the account's name and uin are
                            // known, so each session's threads can be told apart in logs.
                            mDownImgThread.setThreadName("downImageThread:" + me.ShowName + ":uin=" + me.Uin);
                            mSaveWxMsgThread.setThreadName("saveMsgThread:" + me.ShowName + ":uin=" + me.Uin);
                            mMainThread.Name = "accountServiceThread:" + me.ShowName + ":uin=" + me.Uin;
                            //执行初始化任务
                            onLogMessage("INIT COMPLETE");
                            onGetSelfInfo();
                            onGetLatestContract();
                            onLogMessage("syncContactWrap START");
                            // The first contact sync runs outside syncContactWrap, so an exception
                            // from it is not caught here.
                            mSyncContactOK = syncContact();
                            onLogMessage("syncContactWrap END => " + mSyncContactOK);
                            if (mSyncContactOK == 0)
                            {
                                mbSyncContractOK = true;
                                onGetAllContract();
                                // contactSyncSeq 0 means the contact list came complete in one
                                // reply; save level 2 is used in that case, level 1 when more
                                // pages remain.
                                if (mProtocol.contactSyncSeq == 0)
                                {
                                    saveContact(2); /*通过同步发现联系人有变化*/
                                }
                                else
                                {
                                    saveContact(1);//代表第二次开始同步联系人
                                }
                            }
                            onLogMessage("initDownUserHeaderImage END");
                            // Opens saveLatestContact for exactly one save, by stop() or at the
                            // end of the loop.
                            mSQLiteSaved = 0;
                            this.mSyncObject.checkSyncHost(this);
                            int nCounterContact = 0;
                            // Each pass runs a silence check, a sync and a logout check, and
                            // refreshes the recent list when setLastFriendChangedFlag asked for
                            // it; after that, contact paging is scheduled.
                            while (mbStop == 0)
                            {
                                try
                                {
                                    mSilenceCheck.checkTimeoutSilence(false, this);
                                    JObject jo = this.sync();
                                    checkIfLogout(jo);
                                    if(mLastFriendChangedFlag == 1){
                                        mLastFriendChangedFlag = 0;
                                        this.onGetLatestContract();
                                    }
                                }
                                catch (Exception e)
                                {
                                    onLogMessage("checkIfLogout:",e);
                                }
                                // Once a contact sync succeeded and no pages remain, every pass
                                // continues here, so only message sync runs from then on.
                                if (mSyncContactOK == 0)
                                {
                                    if (mProtocol.contactSyncSeq == 0)
                                    {
                                        continue;
                                    }
                                }
                                // While the server reports more contact pages, up to 16 paged
                                // fetches are made; the full list goes to listeners and is saved
                                // once a fetch succeeds with no pages left.
                                if (mProtocol.contactSyncSeq != 0 && nCounterContact < 16)
                                {
                                    mSyncContactOK = syncContactWrap();
                                    if (mSyncContactOK == 0 &&  mProtocol.contactSyncSeq == 0)
                                    {
                                        onGetAllContract();
                                        saveContact(2);
                                    }
                                    nCounterContact++;
                                }
                                else
                                {
                                    // A resync request (state 1) is honoured only when no contact
                                    // fetch has run yet; otherwise the pass skips it. With state
                                    // -1 the fetch is retried on every pass until it succeeds.
                                    if (mSyncContactOK == 1)
                                    {
                                        if (nCounterContact > 0)
                                        {
                                            continue;
                                        }
                                    }
                                    mSyncContactOK = syncContactWrap();
                                    if (mSyncContactOK == 0)
                                    {
                                        onGetAllContract();
                                        saveContact(2);
                                    }
                                    nCounterContact++;
                                }
                            }
                            // The recent list is saved and passed to exit() only on the path that
                            // reached the main loop.
                            saveLatestContact();
                            exit();
                        }
                    }
                }
            }
            // Worker queues are stopped on every exit path, including failed logins; listeners
            // hear of a logout only when the session ended in state 3.
            mDownImgThread.stop();
            mSaveWxMsgThread.stop();
            if (mbStop == 3)
            {
                onWXLogOut();
            }
        }

        /// <summary>
        /// Swallows any exception from syncContact and returns -1, so a failing contact fetch never
        /// ends the main loop.
        /// </summary>
        private int syncContactWrap()
        {
            int ret = -1;
            try
            {
                ret = syncContact();
            }
            catch (Exception)
            {
            }
            return ret;
        }

        //是否需要再次同步？,-1，出错，0，获取新列表 1，获取失败，需要再次同步
        //return 0 => success
        //return other => failed
        private int syncContact()
        {
            // Fetches the contact list once and merges each entry into the map; it returns the
            // reply's BaseResponse.Ret, 0 meaning success, or -1 with no reply.
            int syncRet = 1;
            List<object> tmpLst = new List<object>();
            JObject rs = mProtocol.GetContact();
            if (rs == null)
            {
                return -1;
            }
            syncRet = JOUtil.get<int>(JOUtil.get<JObject>(rs, "BaseResponse"), "Ret");
            foreach (JObject j in rs["MemberList"])
            {
                WXUser user = null;
                string strUserName = JOUtil.get<string>(j, "UserName");

                user = this.get(strUserName);
                if (user == null)
                {
                    user = new WXUser();
                    user.UserName = strUserName;
                }

                // Groups with one member or fewer are skipped before any field of an existing
                // contact is changed.
                if (strUserName.StartsWith("@@"))
                {
                    int member_count = JOUtil.get<int>(j, "MemberCount");
                    if (member_count <= 1)
                    {
                        continue;
                    }
                }
                string strAlias = JOUtil.get<string>(j, "Alias");
                string strNickName = JOUtil.get<string>(j, "NickName");
                string strRemarkName = JOUtil.get<string>(j, "RemarkName");

                // Nickname and alias are overwritten only by non-empty values, while the remark
                // name is taken only when the local one is empty, so a remark set locally wins
                // over the server's.
                if (strNickName != null && strNickName.Length > 0)
                {
                    user.NickName = strNickName;
                }

                if (user.RemarkName == null || user.RemarkName.Length == 0)
                {
                    user.RemarkName = strRemarkName;
                }

                if (strAlias != null && strAlias.Length > 0)
                {
                    user.Alias = strAlias;
                }
                // These keys must be present: a missing key makes the indexer return null and
                // ToString throws, which ends this call.
                user.Province = j["Province"].ToString();
                user.PYQuanPin = j["PYQuanPin"].ToString();
                user.City = j["City"].ToString();
                user.HeadImgUrl = j["HeadImgUrl"].ToString();
                user.RemarkPYQuanPin = j["RemarkPYQuanPin"].ToString();
                user.Sex = j["Sex"].ToString();
                user.Signature = j["Signature"].ToString();
                user.attr_status = JOUtil.get<string>(j, "AttrStatus");
                user.VerifyFlag = JOUtil.get<int>(j, "VerifyFlag");
                user.contact_flag = JOUtil.get<int>(j, "ContactFlag");
                // Groups with bit 4 of ContactFlag and any contact with bit 8 (the bit
                // isBlackFriend tests) are skipped; an existing contact skipped here has already
                // had its names and flag changed in place.
                if (strUserName.StartsWith("@@"))
                {
                    if ((user.contact_flag & 4) > 0)
                    {
                        continue;//群聊不添加这些的
                    }
                }
                if ((user.contact_flag & 8) > 0)
                {
                    logutils.AppLog.log("UserName:" + user.NickName + " = > black");
                    continue;
                }
                user.Uin = JOUtil.get<string>(j, "Uin");
                user.keyWord = JOUtil.get<string>(j, "KeyWord");
                user.IsOwner = JOUtil.get<int>(j, "IsOwner");
                user.Statues = JOUtil.get<int>(j, "Statues");
                user.Owner_Uin = me.Uin;
                user.Group_id = group_id;
                user.User_id = user_id;
                user.wxService = this;
                if (user.Alias != null && user.Alias.Length > 0)
                {
                    user.hasDefaultAlias = true;
                    // The own account's entry also fills me.Alias and notifies listeners, since
                    // that alias is not set by initWx.
                    if (user.UserName.Equals(me.UserName))
                    {
                        me.Alias = user.Alias;
                        onGetSelfWeixinAlias();
                    }
                }
                if (user.Alias != null && user.Alias.Length > 0)
                {
                    user.headerImageFileName = WXMediaUtil.getExistHeaderImageFileName(user, me);
                }
                //如果是群消息，那么添加本用户到消息列表当中
                if ((user.contact_flag & 2048) > 0)
                {
                    WXMsgOwn wo = new WXMsgOwn();
                    wo.type = 1;
                    wo.To = user.UserName;
                    wo.From = me.UserName;
                    onNewMessage(wo);
                }
                parseRoomMembers(user, j);
                // Groups whose member list lacks the own account are not added; add ignores names
                // already in the map, so known contacts are updated only through the changes
                // above.
                if (user.UserName.StartsWith("@@") && user.findMemberByUserName(mMe.UserName) == null)
                {
                    continue;
                }
                add(user);
            }
            return syncRet;
        }



        private int refineMessage(WXMsg msg, WXAccountService was)
        {
            // Tries each media handler in turn; each returns -1 for types it does not handle, so
            // at most one does work. Exceptions are printed and give -1, a result sync() does not
            // check.
            try
            {
                if (refineImageMessage(msg, was) == 0)
                {
                    return 0;
                }
                if (refineAudioMessage(msg, was) == 0)
                {
                    return 0;
                }
                if (refineAutomationMessage(msg, was) == 0)
                {
                    return 0;
                }
                if (refineVerMessage(msg, was) == 0)
                {
                    return 0;
                }
                if (refineVideoMessage(msg, was) == 0)
                {
                    return 0;
                }
                if (refineCardMessage(msg, was) == 0)
                {
                    return 0;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("refineMessage=>FAILED:" + e.Message);
            }
            return -1;
        }

        /// <summary>
        /// Downloads the thumbnail of an incoming image, saves it as the small file and records the
        /// large-image path, then drops the bytes so the message does not hold them in memory.
        /// </summary>
        private int refineImageMessage(WXMsg msg, WXAccountService was)
        {
            if (msg.Type != WXMsgDefine.WX_M_IMAGE) { return -1; }
            WXMsgImage wm = msg as WXMsgImage;
            // Msg is cleared once the download URL is set, so the raw content text is not kept on
            // image messages.
            wm.Url = mProtocol.CreateImageUrl(msg.MsgId, skey, true);
            wm.Msg = null;
            byte[] rawData = mProtocol.GetImgRaw(msg.MsgId, skey, true);
            wm.rawData = rawData;
            wm.commonFileName = WXMediaUtil.saveSmallImage2File(wm, me);
            wm.orgImageFileName = WXMediaUtil.loadBigImage(wm, me);
            onLogMessage("refineImageMessage: LEN=" + ((rawData == null) ? 0 : rawData.Length) + ",save FileName:" + wm.commonFileName+",send-from:"+wm.from_group_member_show_name);
            wm.rawData = null;
            return 0; 
        }

        /// <summary>
        /// Same fetch-if-missing steps as getPlayVideo_impl, but always returns 0 and clears both
        /// buffers afterwards, since these messages stay in memory.
        /// </summary>
        private int refineVideoMessage(WXMsg msg, WXAccountService was)
        {
            if (msg.Type != WXMsgDefine.WX_M_VIDEO) { return -1; }
            WXMsgVideo wm = msg as WXMsgVideo;
            wm.Url = mProtocol.CreateViderUrl(msg.MsgId, skey, true);
            wm.Msg = null;
            byte[] thumnailImgData = null;
            if (wm.commonFileName == null || wm.commonFileName.Length == 0
                || !File.Exists(wm.commonFileName))
            {
                thumnailImgData = mProtocol.GetImgRaw(msg.MsgId, skey, true);
            }
            if (thumnailImgData != null)
            {
                wm.orgRawData = thumnailImgData;
                wm.commonFileName = WXMediaUtil.saveVideoImgData(wm, me); 
            }

            byte[] videoRawData = null;
            if (wm.orgImageFileName == null || wm.orgImageFileName.Length == 0 ||  (! File.Exists(wm.orgImageFileName)) )
            {
                videoRawData = mProtocol.GetVideoRaw(msg, skey, true);
            }
            if (videoRawData != null)
            {
                wm.rawData = videoRawData; 
                wm.orgImageFileName = WXMediaUtil.saveVideoPlayData(wm, me);
            }
            wm.rawData = null;
            wm.orgRawData = null;
            return 0;
        }

        /// <summary>
        /// Downloads an automation message's image through its generated URL and saves it; it
        /// returns 0 even when nothing could be saved, in which case the buffer is dropped early.
        /// </summary>
        private int refineAutomationMessage(WXMsg msg, WXAccountService was)
        {
            if (msg.Type != WXMsgDefine.WX_M_AUTOMATION) { return -1; }
            WXMsgAutomation wm = msg as WXMsgAutomation;
            wm.Url = mProtocol.CreateAutomationUrl(msg.MsgId, skey, true);
            wm.Msg = null;
            byte[] rawData = getb(wm.Url);
            wm.rawData = rawData;
            wm.commonFileName = WXMediaUtil.saveAutomationRawData2File(wm, me);
            wm.orgImageFileName = wm.commonFileName;
            if (wm.commonFileName == null || wm.commonFileName.Length == 0)
            {
                wm.rawData = null;
                return 0;
            }
            // Width and height are read from the saved file only when both are 0, and a file that
            // cannot be opened as an image leaves them at 0.
            if (wm.ImgHeight == 0 && wm.ImgWidth == 0)
            {
                try
                {
                    System.Drawing.Image img = fileutils.FileUtils.FromFile(wm.commonFileName);
                    if (img != null)
                    {
                        wm.ImgWidth = img.Width;
                        wm.ImgHeight = img.Height;
                    }
                }
                catch (Exception) { }
            }
            wm.rawData = null;
            return 0;
        }

        /// <summary>
        /// Downloads the voice data and saves it; with no data the message keeps only its URL, and
        /// the method still returns 0.
        /// </summary>
        private int refineAudioMessage(WXMsg msg, WXAccountService was)
        {
            if (msg.Type != WXMsgDefine.WX_M_AUDIO) { return -1; }
            WXMsgAudio wm = msg as WXMsgAudio;
            wm.Url = mProtocol.CreateAudioUrl(msg.MsgId, skey);
            byte[] rawData = getb(wm.Url);
            if (rawData != null)
            {
                wm.rawData = rawData;
                wm.commonFileName = WXMediaUtil.saveAudioRawData2File(wm, me);
                wm.orgImageFileName = wm.commonFileName;
                wm.rawData = null;
            }
            return 0;
        }
        /// <summary>
        /// Shows a QR code to listeners, then polls LoginCheck until the user confirms: an Image
        /// result means the code was scanned, a string result carries the login redirect; it
        /// returns -1 on a missing QR code, a missing pass ticket or a stop request.
        /// </summary>
        private int login()
        {
            onLogMessage("LOGIN START");
            System.Drawing.Image qrCodeImage = GetQRCode();
            if (qrCodeImage == null)
            {
                onLogMessage("ERROR :login GetQRCode null");
                return -1;
            }
            onLogMessage("GET QRCode image ok");
            onGetQRCode(qrCodeImage);
            object retObj = null;
            // Results that are neither an Image nor a string keep the loop polling; only stop()
            // ends it without a login.
            while (mbStop == 0)
            {
                retObj = LoginCheck();
                if (retObj is System.Drawing.Image)
                {
                    onUserScanQRCode(retObj as System.Drawing.Image);
                    this.mSelfIcon = (retObj as System.Drawing.Image);
                }
                if (retObj is string)
                {
                    GetSidUid(retObj as string);
                    if (passTicket == null || passTicket.Length == 0)
                    {
                        return -1;
                    }
                    // After the redirect is parsed, the sync host is chosen and the protocol's
                    // host switched to WX_HOST, so every later request targets the logged-in host.
                    mSyncObject.checkSyncHost(this);
                    mProtocol.changeWXHost(WX_HOST);
                    return 0;
                }
            }
            return -1;
        }
        /// <summary>
        /// Tries the session init up to three times while running and sends the status notice only
        /// after the first success; it returns 0 on success and -1 after three failures, a stop or
        /// an exception.
        /// </summary>
        private int initWxWrap()
        {
            int nRetInit = -1;
            try
            {
                for (int iTryInit = 0; iTryInit < 3 && mbStop == 0; iTryInit++)
                {
                    if (initWx() >= 0)
                    {
                        mProtocol.webWxStatusNotify();
                        nRetInit = 0;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                nRetInit = -1;
            }
            return nRetInit;
        }

        /// <summary>
        /// Builds the own-account user from the init reply's "User" object and merges the init
        /// contact list into the map; me must be set first because each contact's Owner_Uin copies
        /// me.Uin.
        /// </summary>
        private int initWx()
        {
            JObject obj = mProtocol.WxInit();
            if (obj == null) { return -1; }
            WXUser wxMe = new WXUser();
            wxMe.UserName = obj["User"]["UserName"].ToString();
            wxMe.City = "";
            wxMe.HeadImgUrl = obj["User"]["HeadImgUrl"].ToString();
            wxMe.NickName = obj["User"]["NickName"].ToString();
            wxMe.Province = "";
            wxMe.PYQuanPin = obj["User"]["PYQuanPin"].ToString();
            wxMe.RemarkName = obj["User"]["RemarkName"].ToString();
            wxMe.RemarkPYQuanPin = obj["User"]["RemarkPYQuanPin"].ToString();
            wxMe.Sex = obj["User"]["Sex"].ToString();
            wxMe.Signature = obj["User"]["Signature"].ToString();
            wxMe.wxService = this;
            wxMe.Uin = this.wxuin;
            wxMe.User_id = user_id;
            wxMe.Group_id = group_id;
            wxMe.Owner_Uin = "";
            // The account's media directory is created before processSelfIcon, which writes the
            // avatar file into it.
            WXMediaUtil.genUserMediaDir(wxMe);
            wxMe.Icon = processSelfIcon(wxMe);
            me = wxMe;
            onLogMessage("initWx => me.NickName=" + me.NickName + ", me.UserName=" + me.UserName + ",uin=" + me.Uin);
            //保存用户的列表

            string strUserName = null;
            WXUser user = null;
            foreach (JObject ct in obj["ContactList"])
            {
                strUserName = JOUtil.get<string>(ct, "UserName");
                // As in syncContact, groups with one member or fewer, contacts with bit 8 and
                // groups with bit 4 of ContactFlag are skipped; every group kept is pinned with
                // isTop = 1.
                if (strUserName.StartsWith("@@") && (JOUtil.get<int>(ct, "MemberCount") <= 1))
                {
                    continue;
                }
                user = this.get(strUserName);
                if (user == null)
                {
                    user = new WXUser();
                    user.UserName = strUserName;
                }
                user.Statues = JOUtil.get<int>(ct, "Statues");
                user.City = ct["City"].ToString();
                user.HeadImgUrl = ct["HeadImgUrl"].ToString();
                user.NickName = ct["NickName"].ToString();
                user.Province = ct["Province"].ToString();
                user.PYQuanPin = ct["PYQuanPin"].ToString();
                user.RemarkName = ct["RemarkName"].ToString();
                user.RemarkPYQuanPin = ct["RemarkPYQuanPin"].ToString();
                user.Sex = ct["Sex"].ToString();
                user.Signature = ct["Signature"].ToString();
                user.wxService = this;
                user.attr_status = ct["AttrStatus"].ToString();
                //判断是否为合法用户

                user.contact_flag = System.Convert.ToInt32(ct["ContactFlag"].ToString());
                if ((user.contact_flag & 8) > 0)
                {
                    continue;
                }
                if (strUserName.StartsWith("@@") && (user.contact_flag & 4) > 0)
                {
                    continue; //我无法申请的群
                }
                if (strUserName.StartsWith("@@"))
                {
                    user.isTop = 1;
                }
                user.VerifyFlag = JOUtil.get<int>(ct, "VerifyFlag");
                user.Uin = JOUtil.get<string>(ct, "Uin");
                user.Alias = JOUtil.get<string>(ct, "Alias");
                user.IsOwner = JOUtil.get<int>(ct, "IsOwner");
                user.Owner_Uin = me.Uin;
                user.Group_id = group_id;
                user.User_id = user_id;
                user.keyWord = JOUtil.get<string>(ct, "KeyWord");
                if (user.Alias != null && user.Alias.Length > 0)
                {
                    user.hasDefaultAlias = true;
                }
                // Individual contacts, whose names do not start with '@', fall back to their
                // UserName as alias so they always have one; this needs a non-empty UserName.
                if (user.UserName[0] != '@') //如果是个人用户
                {
                    if (user.Alias == null || user.Alias.Length == 0)
                    {
                        user.Alias = user.UserName;
                    }
                }
                if (user.Alias != null && user.Alias.Length > 0)
                {
                    user.headerImageFileName = WXMediaUtil.getExistHeaderImageFileName(user, me);
                }


                // Checked before add, so only contacts new to the map, of types 1 or 2, enter the
                // recent list here.
                if (get(strUserName) == null)
                {
                    if (user.types == 1 || user.types == 2)
                    {
                        mLatestContact.Add(user);
                    }
                }

                parseRoomMembers(user, ct);

                add(user);

                //如果自己在群聊中，但是群成员中没有自己，那么就删除掉它
                if (user.UserName.StartsWith("@@") && user.findMemberByUserName(mMe.UserName) == null)
                {
                    remove(user.UserName);
                }
            }

            return 0;
        }
        private void parseRoomMembers(WXUser u, JObject jo)
        {
            // Only names whose second character is '@' (groups, "@@...") carry members; a name
            // shorter than two characters throws here.
            if (u.UserName[1] != '@')
            {
                return;
            }
            // Merges each member entry into the group's member list by user name; the entry must
            // have a MemberList, or enumeration throws.
            foreach (JObject j in jo["MemberList"])
            {
                string strUin = JOUtil.get<string>(j, "Uin");
                string strUserName = JOUtil.get<string>(j, "UserName");
                WeixinGroupMembersInfo wgmi = null;
                wgmi = u.findMemberByUserName(strUserName);
                if (wgmi == null)
                {
                    wgmi = new WeixinGroupMembersInfo();
                    wgmi.user_name = strUserName;
                    wgmi.uin = strUin;
                    wgmi.headImgUrl = JOUtil.get<string>(j, "HeadImgUrl");
                    u.addMembers(wgmi);
                }
                wgmi.attr_status = JOUtil.get<string>(j, "AttrStatus");
                wgmi.display_name = JOUtil.get<string>(j, "DisplayName");
                // A stored uin shorter than 3 characters is replaced by a longer one from the
                // reply, so a real uin wins over a placeholder.
                if (wgmi.uin.Length < 3 && strUin.Length > 3)
                {
                    wgmi.uin = strUin;
                }
                string strNickName = JOUtil.get<string>(j, "NickName");
                string strRemarkName = JOUtil.get<string>(j, "RemarkName");
                // Remark and nickname are set only when still empty, and the remark falls back to
                // the display name, so the first non-empty value for each member is kept.
                if (wgmi.remark_name == null || wgmi.remark_name.Length == 0)
                {
                    if (strRemarkName != null && strRemarkName.Length > 0)
                    {
                        wgmi.remark_name = strRemarkName;
                    }
                }
                if (wgmi.nick_name == null || wgmi.nick_name.Length == 0)
                {
                    if (strNickName != null && strNickName.Length > 0)
                    {
                        wgmi.nick_name = strNickName;
                    }
                }

                wgmi.attr_status = JOUtil.get<string>(j, "AttrStatus");
                if (wgmi.remark_name == null || wgmi.remark_name.Length == 0)
                {
                    if (wgmi.display_name != null && wgmi.display_name.Length > 0)
                    {
                        wgmi.remark_name = wgmi.display_name;
                    }
                }
                wgmi.Alias = JOUtil.get<string>(j, "Alias");
                wgmi.City = JOUtil.get<string>(j, "City");
                wgmi.Province = JOUtil.get<string>(j, "Province");
                wgmi.Signature = JOUtil.get<string>(j, "Signature");
            }
        }

        /// <summary>
        /// Applies the ModContactList of one sync: unknown contacts are created and reported as
        /// new, known ones are updated in place, then block and unblock rules run; group member
        /// saves are queued for every group seen.
        /// </summary>
        private void processModContactList(JObject rs)
        {
            int nCount = JOUtil.get<int>(rs, "ModContactCount");
            if (nCount == 0) { return; }
            List<WXUser> lstGroup = new List<WXUser>();
            foreach (JObject j in rs["ModContactList"])
            {
                bool bNewUser = false;
                string strUserName = JOUtil.get<string>(j, "UserName");
                WXUser user = get(strUserName);
                string nick_name = JOUtil.get<string>(j, "NickName");
                string alias = JOUtil.get<string>(j, "Alias");
                string remark_name = JOUtil.get<string>(j, "RemarkName");
                string attr = JOUtil.get<string>(j, "AttrStatus");
                string signature = JOUtil.get<string>(j, "Signature");
                int nContactFlag = JOUtil.get<int>(j, "ContactFlag");

                string strKeyWord = JOUtil.get<string>(j, "KeyWord");
                if (user == null)
                {
                    // New groups with Statues 0 or with one member or fewer are ignored.
                    if (strUserName != null && strUserName.StartsWith("@@") && JOUtil.get<int>(j, "Statues") == 0)
                    {
                        continue;
                    }
                    if (strUserName != null && strUserName.StartsWith("@@") && JOUtil.get<int>(j, "MemberCount") <= 1)
                    {
                        continue;
                    }
                    user = new WXUser();
                    user.UserName = strUserName;
                    if (user.UserName.StartsWith("@@"))
                    {
                        user.IsOwner = JOUtil.get<int>(j, "IsOwner");
                    }
                    user.Uin = "";
                    user.Owner_Uin = me.Uin;
                    user.Group_id = me.Group_id;
                    user.User_id = me.User_id;
                    user.contact_flag = JOUtil.get<int>(j, "ContactFlag");
                    bNewUser = true;
                    user.Alias = alias;
                    user.RemarkName = remark_name;
                    user.NickName = nick_name;
                    user.Signature = signature;

                    user.keyWord = strKeyWord;
                }
                else
                {
                    // A changed nickname of a known contact is written to the local database at
                    // once, before the in-memory value is replaced below.
                    if (nick_name != null && nick_name.Length > 0 && user.NickName != nick_name)
                    {
                        WeChatDB.IRcontact contact = WeChatDB.WeChatDBApp.getRContact();
                        contact.updateNickName(user.id, nick_name);
                    }
                }
                user.Group_id = group_id;
                user.User_id = user_id;
                user.wxService = this;
                user.HeadImgUrl = JOUtil.get<string>(j, "HeadImgUrl");
                user.Statues = JOUtil.get<int>(j, "Statues");

                // unBlackFriend must run before contact_flag is overwritten, because it compares
                // the stored flag with the new one; e.g. stored 9, new 1: bit 8 goes away, so the
                // friend is restored.
                if (!bNewUser) { unBlackFriend(user, nContactFlag); }

                user.contact_flag = nContactFlag;

                // Known contacts take only non-empty values, so a partial change record cannot
                // blank a field.
                if (!bNewUser)
                {
                    if (nonEmpty(signature))
                    {
                        user.Signature = signature;
                    }
                    if (nonEmpty(alias))
                    {
                        user.Alias = alias;
                    }
                    if (nonEmpty(remark_name))
                    {
                        user.RemarkName = remark_name;
                    }
                    if (nonEmpty(nick_name))
                    {
                        user.NickName = nick_name;
                    }
                    if (nonEmpty(strKeyWord))
                    {
                        user.keyWord = strKeyWord;
                    }
                }

                user.attr_status = attr;;
                if (user.Alias != null && user.Alias.Length > 0)
                {
                    user.hasDefaultAlias = true;
                }
                parseRoomMembers(user, j);
                if (user.UserName != null && user.UserName.StartsWith("@@"))
                {
                    lstGroup.Add(user);
                    // A group with no nickname gets one generated from its members by
                    // genDefaultGroupNickName.
                    if ( user.NickName == null || user.NickName.Length == 0)
                    {
                        if (user.groupMembers() != null)
                        {
                            user.NickName = user.groupMembers().genDefaultGroupNickName();
                        }
                    }
                }
                // New groups without the own account are not added, but they stay in lstGroup, so
                // their member save is still queued below.
                if (bNewUser)
                {
                    if (user.types == 2 && user.findMemberByUserName(me.UserName) == null)
                    {
                        continue;
                    }
                    this.add(user);
                    onGetNewUser(user);
                    if (user.types == 1)
                    {
                        syncPhoneAgreeVer(user.UserName);
                    }
                }
                else
                {
                    mProtocol.updateUserInfoModified(user);
                }
                // Runs for every contact processed, so a contact whose new flag has bit 8 is
                // removed from the recent list and, if a friend, recorded as blocked.
                blackFriend(user);
            }
            foreach (WXUser u in lstGroup)
            {
                ChatCore.db.BaseSaveGroupMemberMessage sgmm = new ChatCore.db.BaseSaveGroupMemberMessage(u, mDicUser);
                postImageMessage(sgmm as IThreadMessage);
            }
        }
        

        private void processDelContactList(JObject rs)
        {
            // Removes every contact named in DelContactList; contacts with a database id are
            // marked ineffective in one batch call after the loop.
            int nCount = JOUtil.get<int>(rs, "DelContactCount");
            if (nCount == 0) { return; }
            List<int> sendingCustomersLst = new List<int>();
            foreach (JObject j in rs["DelContactList"])
            {
                string strUserName = JOUtil.get<string>(j, "UserName");
                // Called before remove because it looks up the contact in the map to save the
                // deletion record.
                saveDeleteUserInfo(strUserName);
                WXUser del = get(strUserName);
                if (del != null && del.id > 0)
                {
                    sendingCustomersLst.Add(del.id);
                }
                remove(strUserName);
            }
            if (sendingCustomersLst.Count > 0)
            {
                ChatCore.db.DBObjTransfer.updateEffective(sendingCustomersLst, 0);
            }
        }

        private void processModChatRoomMemberList(JObject rs)
        {
            int nCount = JOUtil.get<int>(rs, "ModChatRoomMemberCount");
            if (nCount == 0) { return; }
            foreach (JObject j in rs["ModChatRoomMemberList"])
            {
            }
        }

        /// <summary>
        /// Reads BaseResponse.Ret from a full sync reply: 1101 ends the session at once with state
        /// 3, and eleven nonzero replies in a row do the same, while any 0 resets the count.
        /// </summary>
        private void checkIfLogout(JObject jo)
        {
            if (jo == null) { return; }
            JObject obj = JOUtil.get<JObject>(jo, "BaseResponse");
            if (obj == null) { return; }
            mLogOutInt = JOUtil.get<int>(obj, "Ret");
            if (mLogOutInt == 1101)
            {
                logutils.AppLog.loge(String.Format("checkIfLogout:{0},session失效正常退出", jo.ToString()));
                this.mbStop = 3;
            }
            if (this.mLogOutInt == 0)
            {
                mSyncErrorCount = 0;
            }
            else
            {
                mSyncErrorCount++;
            }
            if (mSyncErrorCount > 10)
            {
                logutils.AppLog.loge(String.Format("checkIfLogout:{0},Reinit:{1}", jo.ToString(), mLogOutInt));
                this.mbStop = 3;
            }
        }


        private int refineAndCheckGroupMessage(WXMsg msg)
        {
            // Handles messages from groups ("@@" prefix) only; other senders return -1.
            if (msg.From == null || msg.From.Length < 3) { return -1; }
            if (msg.From[0] != '@' || msg.From[1] != '@') { return -1; } //Not a group chat message
            //Save Group Member
            List<WXUser> tmpLst = new List<WXUser>();
            WXUser group = null;
            WXUser tempUser = null;
            if (mDicUser.ContainsKey(msg.From))
            {
                tempUser = mDicUser[msg.From];
            }
            else
            {
                //临时聊天室，有人从我的组群中退出
                tempUser = new WXUser();
                tempUser.UserName = msg.From;
                tempUser.wxService = this;
                tempUser.Owner_Uin = me.Uin;
                tempUser.User_id = user_id;
                tempUser.Group_id = group_id;
                add(tempUser);
                tmpLst.Add(tempUser);
                this.wxbatchGetContacts(tmpLst);
            }
            // The message is attached to the group after sender parsing; the member save is queued
            // when the group has no database id yet.
            if (mDicUser.ContainsKey(msg.From))
            {
                group = mDicUser[msg.From];
                msg.Rcontact_id = group.id;
                refineGroupChatMessage(group, msg);
                group.add(msg);
            }
            //1 在database将群成员保存一下

            if (group == null || group.id <= 0)
            {
                ChatCore.db.BaseSaveGroupMemberMessage sgmm = new ChatCore.db.BaseSaveGroupMemberMessage(tempUser, mDicUser);
                postImageMessage(sgmm as IThreadMessage);
            }
            return 0;
        }


        private JObject syncImpl()
        {
            // Retries the full sync up to 10000 times with 10 ms pauses, ending early when mbStop
            // leaves 0; it returns null only when no attempt succeeded.
            for (int i = 0; i < 10000 && mbStop == 0; i++)
            {
                try
                {
                    JObject j = mProtocol.WxSync();
                    return j;
                }
                catch (Exception e)
                {
                    logutils.AppLog.log(String.Format("同步错误 syncImpl=>uin={0},tryCount={1}", me.Uin, i), e);
                }
                Thread.Sleep(10);
            }
            return null;
        }

        /// <summary>
        /// One sync step: a cheap sync check decides whether a full sync is needed, then contact
        /// changes are applied before messages so new senders are already in the map when their
        /// messages are routed.
        /// </summary>
        private JObject sync()
        {
            string checkResult = null;
            JObject jo = null;
            try
            {
                checkResult = mSyncObject.WxSyncCheck();
                if (checkResult == null || checkResult.Length == 0)
                {
                    Thread.Sleep(100);
                    return null;
                }
                string selector, retcode;
                try
                {
                    // Parses the plain-text check reply, e.g. retcode:"0",selector:"2"}: the
                    // selector becomes 2 after trimming quotes and the closing brace, the retcode
                    // 0 from the text up to the first comma.
                    selector = checkResult.Split(mSelectTokenFlag, StringSplitOptions.None)[1];
                    string selector_0 = selector.TrimStart(new char[] { '\"' });
                    selector = selector_0.TrimEnd(new char[] { '}', '\"' });
                    retcode = checkResult.Split(mRetcodeTokenFlag, StringSplitOptions.None)[1].Split(mRetcodeVTokenFlag, StringSplitOptions.None)[0];
                    string retcode_0 = retcode.TrimStart(new char[] { '\"' });
                    retcode = retcode_0.TrimEnd(new char[] { '\"' });
                    // Selector 0 with retcode 0 means nothing new; it resets the error count and
                    // skips the full sync.
                    if (selector != null && selector.Equals("0") && retcode != null && retcode.Equals("0"))
                    {
                        mSyncCheckErrorCount = 0;
                        return null;
                    }
                    if (retcode != null && !retcode.Equals("0"))
                    {
                        mSyncCheckErrorCount++;
                        Thread.Sleep(10);
                    }
                    else
                    {
                        mSyncCheckErrorCount = 0;
                    }
                    // Eleven failed checks in a row end the session; the logout code is the
                    // retcode with a "0" appended, e.g. "7" gives 70, and a non-numeric retcode
                    // makes int.Parse throw into the catch below.
                    if (mSyncCheckErrorCount > 10)
                    {
                        mLogOutInt = int.Parse(retcode + "0");
                        logutils.AppLog.log(String.Format("同步检查错误，现在退出:Uin={0},检查结果:{1}", me.Uin, checkResult));
                        mbStop = 3;
                    }
                }
                catch (Exception e)
                {
                    logutils.AppLog.log(String.Format("分析同步检查结果错误:uin={0},{1}", me.Uin, checkResult), e);
                }
            }
            catch (Exception)
            {
                // A check that throws counts towards the same counter with a limit of 600, then
                // ends the session with logout code 2000.
                mSyncCheckErrorCount++;
                Thread.Sleep(10);
                if (mSyncCheckErrorCount > 600)
                {
                    mLogOutInt = 2000;
                    logutils.AppLog.loge(String.Format("同步检查错误次数达到现在，logout-rest=2000,现在退出:Uin={0},检查结果:{1}", me.Uin, checkResult));
                    mbStop = 3;
                }
                return null;
            }
            try
            {
                jo = syncImpl();
            }
            catch (Exception e)
            {
                logutils.AppLog.log(String.Format("同步错误:uin={0}", me.Uin), e);
            }
            if (jo == null)
            {
                return null;
            }
            processModContactList(jo);
            processDelContactList(jo);
            processModChatRoomMemberList(jo);
            // A reply with no new messages returns after the contact changes have been applied.
            if (jo["AddMsgCount"] == null || jo["AddMsgCount"].ToString() == "0")
            {
                Thread.Sleep(10);
                return jo;
            }
            foreach (JObject msg in jo["AddMsgList"])
            {
                WXMsg wx = WXMsgUtil.createMsgByJson(msg);
                if (wx == null) { continue; }
                mSilenceCheck.checkTimeoutSilence(true, this);
                wx.sendingState = 0;
                // Messages from "newsapp" are disposed and dropped before any handling.
                if (wx.From != null && wx.From[0] != '@' && wx.From.Equals("newsapp"))
                {
                    wx.Dispose();
                    wx = null;
                    continue;
                }
                refineMessage(wx, this);
                // Type 51 carries status notices such as read marks and contact-list hints,
                // handled from the raw JSON by refine51Message.
                if (wx.Type == 51)
                {
                    //KN(StatusNotifyCode)==>2,我查看消息导致消息设置为了已读状态
                    refine51Message(msg);
                }
                if (wx.Type == WXMsgDefine.WX_M_SYS && wx.Content.StartsWith("你已添加了"))
                {
                    processAddQuestList(jo, JOUtil.get<string>(msg, "Content"));
                }
                // Messages of types not listed here are logged and skipped; they reach neither
                // contacts nor listeners.
                if (wx.Type != WXMsgDefine.WX_M_TEXXT && wx.Type != WXMsgDefine.WX_M_IMAGE
                    && wx.Type != WXMsgDefine.WX_M_AUTOMATION
                    && wx.Type != WXMsgDefine.WX_M_AUDIO
                    && wx.Type != WXMsgDefine.WX_M_SYS
                    && wx.Type != WXMsgDefine.WX_M_INIT
                    && wx.Type != WXMsgDefine.WX_M_SHARE_CARD
                    && wx.Type != WXMsgDefine.WX_M_VIDEO
                    && wx.Type != WXMsgDefine.WX_M_VERIFY
                    && wx.Type != WXMsgDefine.WX_M_SHARE_LINK
                    && wx.Type != WXMsgDefine.WX_M_POSITION
                )
                {
                    onLogMessage("un-impl msg: " + msg.ToString());
                    continue;
                }
                // 1. 看看发送人是我自己还是其它人
                WXUser senderUser = null, recverUser = null;
                wx.UIN = this.me.Uin;
                wx.User_id = user_id;
                wx.Group_id = group_id;
                // Routing: addressed to the own account means incoming (directs 1), sent by the
                // own account means outgoing (directs 0), and a sender starting with "@@" means a
                // group message not matched by either test.
                if (wx.To == me.UserName) //不是我自己发送的消息
                {
                    wx.directs = 1;
                    //是否在mDicUser中，是否是群聊，1，在，群聊，2，不在，群聊，3，非群聊
                    if (mDicUser.ContainsKey(wx.From))
                    {
                        senderUser = mDicUser[wx.From];
                        wx.Rcontact_id = senderUser.id;
                        //判断是否是群聊
                        refineGroupChatMessage(senderUser, wx);
                        // Verification messages are not added here, since onNewVerifyReq already
                        // attaches them to the sender.
                        if (wx.Type != WXMsgDefine.WX_M_VERIFY)
                        {
                            senderUser.add(wx);
                        }
                    }
                    else
                    {
                        //非联系人
                        refineAndCheckGroupMessage(wx);
                    }
                }
                else if (wx.From == me.UserName) //我自己发送的消息
                {
                    // Outgoing messages to contacts not in the map are not attached to any
                    // history, but are still broadcast below.
                    if (mDicUser.ContainsKey(wx.To))
                    {
                        senderUser = mDicUser[wx.To];
                        wx.directs = 0;
                        wx.Rcontact_id = senderUser.id;
                        senderUser.add(wx);
                    }
                }
                else if (wx.From.StartsWith("@@"))
                {
                    //来源是某个群聊天
                    wx.directs = 1;
                    //判断此群是否在我们已加入的群里面,这个时候是群发消息

                    refineAndCheckGroupMessage(wx);
                    // For group messages, a recipient that is not an '@' name is replaced by the
                    // own account's name.
                    if (wx.To != null && wx.To.Length > 0 && wx.To[0] != '@')
                    {
                        wx.To = me.UserName;
                    }

                }
                // Incoming images get a full-size download queued, and shared documents a download
                // plus a local file path.
                if (wx.Type == WXMsgDefine.WX_M_IMAGE)
                {
                    postImageMessage(wx as WXMsgImage);
                }
                if (wx.Type == WXMsgDefine.WX_M_SHARE_LINK)
                {
                    //回话中的文件
                    WXMsgDoc doc = (WXMsgDoc)wx;
                    if (doc.AppMsgType == WXMsgDefine.WX_APP_MSG_DOCUMENT)
                    {
                        postDocumentMessage(doc);
                        doc.commonFileName = WXMediaUtil.saveDocumentFile(doc, me);
                        doc.orgImageFileName = doc.commonFileName;
                    }
                }
                // senderUser stays null for group messages routed through
                // refineAndCheckGroupMessage, so only direct chats move up the recent list.
                userTopByNewMessage(senderUser);
                onNewMessage(wx);
            }
            return jo;
        }

        private void userTopByNewMessage(WXUser user)
        {
            // Moves a contact with new traffic to the front of the non-pinned part of the recent
            // list; a null user changes nothing.
            if (user == null) { return; }

            if (mLatestContact.Count == 0)
            {
                mLatestContact.Add(user);
                return;
            }
            //如果用户在更新的列表里面
            int curIdx = mLatestContact.IndexOf(user);
            // A pinned contact, or one already first, keeps its place; anyone else is taken out
            // and reinserted below.
            if (curIdx >= 0)
            {
                if (user.isTop == 1 || curIdx == 0)
                {
                    return;
                }
                mLatestContact.Remove(user);
            }
            int nIdx = -1;
            // Inserts before the first entry that is neither pinned nor a group, e.g. [A pinned, G
            // group, B] with C moving gives [A, G, C, B]; with no such entry, the user is
            // appended.
            foreach (WXUser u in mLatestContact)
            {
                nIdx++;
                if (u.isTop == 1)
                {
                    continue;
                }
                if (u.UserName == null || u.UserName.Length <= 1 || u.UserName[1] != '@')
                {
                    mLatestContact.Insert(nIdx, user);
                    // Returning right after Insert matters, since changing a List during foreach
                    // makes the next MoveNext throw InvalidOperationException.
                    return;
                }
            }

            mLatestContact.Add(user);
        }

        private void refineGroupChatMessage(WXUser user, WXMsg msg)
        {
            // Group contents look like "sender:<br/>text"; for any other user the message is left
            // as it is.
            if (user.UserName[1] != '@')
            {
                return;//这个方法是专门分析 @@之下的作者姓名的
            }
            string strWhole = msg.Content;
            string strBody = msg.Content;
            int idx = strWhole.IndexOf(':');
            // A ':' at position 0 or no ':' at all leaves the message without sender details.
            if (idx <= 0)
            {
                return;
            }
            strWhole = strWhole.Substring(0, idx);
            try
            {
                strBody = strBody.Substring(idx + 1);
                // For text, Msg becomes the part after "<br/>", e.g. "@abc:<br/>hello" gives
                // sender "@abc" and Msg "hello".
                if (msg.Type == WXMsgDefine.WX_M_TEXXT)
                {
                    string prefix = "<br/>";
                    if (strBody.StartsWith(prefix))
                    {
                        msg.Msg = strBody.Substring(prefix.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
            //用户名
            msg.from_group_member_userName = strWhole;
            WeixinGroupMembersInfo wgmi = user.findMemberByUserName(strWhole);
            // Missing member data (no entry, no uin, or a head URL shorter than 16 characters)
            // triggers a batch lookup of the group; a sender still not found afterwards leaves the
            // show name unset.
            if (wgmi == null || wgmi.uin == null || wgmi.headImgUrl == null || wgmi.headImgUrl.Length < 16)
            {
                //需要重新获取一下群聊信息了，因为可能未获取群成员
                List<WXUser> lst = new List<WXUser>();
                lst.Add(user);
                this.wxbatchGetContacts(lst);
                wgmi = user.findMemberByUserName(strWhole);
                if (wgmi == null)//没找到，证明系统中已经没有这个人了
                {
                    return;
                }
            }
            msg.from_group_member_uin = wgmi.uin;
            msg.from_group_member_show_name = wgmi.nick_name;
            //设定群成员头像
            WXUser uu = this.get(wgmi.user_name);
            // When the member is also a contact, that contact's avatar and non-blank remark name
            // are used; otherwise the avatar is downloaded and saved on first use.
            if (uu != null)
            {
                wgmi.icon = uu.Icon;
                wgmi.headerImageFileName = uu.headerImageFileName;
                if (uu.RemarkName != null && !uu.RemarkName.Trim().Equals(""))
                {
                    msg.from_group_member_show_name = uu.RemarkName;
                }
            }
            else
            {
                if (wgmi.headerImageFileName == null || wgmi.headerImageFileName.Length == 0)
                {
                    if ((wgmi.headImgUrl == null) || (wgmi.headImgUrl.Length < 16))
                    {
                        mProtocol.getGroupMember(wgmi, msg.From);
                    }
                    if (wgmi.iconData == null || wgmi.iconData.Length < 100)
                    {
                        wgmi.iconData = mProtocol.GetGroupInfoData(wgmi.headImgUrl);
                    }
                    wgmi.headerImageFileName = WXMediaUtil.loadGroupMemberHeaderFile(wgmi, this.me);
                    wgmi.icon = WXMediaUtil.fromBytes(wgmi.iconData, wgmi.headerImageFileName);
                }
            }

            // A member with no nickname falls back to its remark name, then its display name.
            if (wgmi.nick_name == null || wgmi.nick_name.Length == 0)
            {
                if (wgmi.remark_name != null && wgmi.remark_name.Length > 0)
                {
                    msg.from_group_member_show_name = wgmi.remark_name;
                    return;
                }
                if (wgmi.display_name != null && wgmi.display_name.Length > 0)
                {
                    msg.from_group_member_show_name = wgmi.display_name;
                }
            }
        }

        private void onLoginResult(int nError)
        {
            // Copies the listener list first, so a listener may add or remove listeners from
            // inside onLoginResult.
            List<IWXAccountListener> lst = new List<IWXAccountListener>();
            foreach (IWXAccountListener il in mListenerLst)
            {
                lst.Add(il);
            }
            foreach (IWXAccountListener il in lst)
            {
                il.onLoginResult(nError, this);
            }
        }
        private void onGetQRCode(System.Drawing.Image img)
        {
            foreach (IWXAccountListener il in mListenerLst)
            {
                il.onGetQRCode(img, this);
            }
        }
        private void onUserScanQRCode(System.Drawing.Image img)
        {
            foreach (IWXAccountListener il in mListenerLst)
            {
                il.onUserScanQRCode(img, this);
            }
        }
        private void onGetSelfInfo()
        {
            foreach (IWXAccountListener il in mListenerLst)
            {
                il.onGetSelfInfo(this.me, this);
            }
        }
        private void onGetSelfWeixinAlias()
        {
            foreach (IWXAccountListener il in mListenerLst)
            {
                il.onGetSelfWeixinAlias(this.me);
            }
        }
        private void onGetLatestContract()
        {
            foreach (IWXAccountListener il in mListenerLst)
            {
                il.onGetLatestContract(mLatestContact, this);
            }
        }
        private void onGetAllContract()
        {
            // Passes an empty keyword, which counts unread messages but does not promote unread
            // users into the recent list, since that needs a null keyword.
            List<object> allUserLst = new List<object>();
            getAll("", allUserLst);
            foreach (IWXAccountListener il in this.mListenerLst)
            {
                il.onGetAllContract(allUserLst, this);
            }
        }
        public void onNewMessage(WXMsg msg)
        {
            foreach (IWXAccountListener il in mListenerLst)
            {
                il.onNewMessage(msg, this);
            }
        }
        private void onGetNewUser(WXUser newUser)
        {
            // A new contact is added to the recent list once, listeners are told, and a level-3
            // contact save is queued.
            if (!mLatestContact.Contains(newUser)) {
                mLatestContact.Add(newUser);
            }
            foreach (IWXAccountListener il in mListenerLst)
            {
                il.onGetNewUser(newUser, this);
            }
            this.saveContact(3);
        }
        private int onWeixinInitComplete()
        {
            List<IWXAccountListener> lst = new List<IWXAccountListener>();
            foreach (IWXAccountListener il in mListenerLst)
            {
                lst.Add(il);
            }
            int nRet = 0;
            foreach (IWXAccountListener il in lst)
            {
                // ORs every listener's result, so the total is 0 only if every listener returned
                // 0; run treats anything else as a failed init.
                nRet |= il.onWeixinInitComplete(this);
            }
            lst.Clear();
            lst = null;
            return nRet;
        }
        public void onLogMessage(string msg)
        {
            logutils.AppLog.log(msg);
        }
        public void onLogMessage(string msg, Exception e)
        {
            logutils.AppLog.log(msg, e);
        }
        public void onWXLogOut()
        {
            List<IWXAccountListener> lst = new List<IWXAccountListener>();
            foreach (IWXAccountListener il in mListenerLst)
            {
                lst.Add(il);
            }
            foreach (IWXAccountListener il in lst)
            {
                il.onWXLogOut(this);
            }
            // Listeners are told first, then dropped together with all contacts, so this instance
            // sends no further events.
            mListenerLst.Clear();
            mDicUser.Clear();
        }
        public void postVideoMessage(WXMsgVideo wm)
        {
            if (wm == null) { return; }

            ImgMsg.BaseDownloadVideoMessage d = new ImgMsg.BaseDownloadVideoMessage(wm, this);
            mDownImgThread.postMessage(d);
        }
        public void postDocumentMessage(WXMsgDoc wm)
        {
            if (wm == null) { return; }

            ImgMsg.BaseDownloadDocument d = new ImgMsg.BaseDownloadDocument(wm, this);
            mDownImgThread.postMessage(d);
        }

        public void postImageMessage(WXMsgImage wm)
        {
            if (wm == null) { return; }

            ImgMsg.BaseDownloadImageMessage d = new ImgMsg.BaseDownloadImageMessage(wm, this);
            mDownImgThread.postMessage(d);
        }
        /// <summary>
        /// Posts any prepared work item to the download queue in arrival order.
        /// </summary>
        public void postImageMessage(IThreadMessage wm)
        {
            mDownImgThread.postMessage(wm);
        }

        public void postImageMessagePriority(IThreadMessage wm)
        {
            // Goes ahead of items already waiting, which saveContact relies on.
            mDownImgThread.postPriority(wm);
        }

        /// <summary>
        /// Downloads the full image right away on the caller's thread (the false flag asks
        /// CreateImageUrl for the non-thumbnail URL) and saves both the small and the big file.
        /// </summary>
        public void getOrgImage(WXMsg msgImg)
        {
            WXMsgImage wm = msgImg as WXMsgImage;
            if (wm == null) { return; }

            string strUrl = mProtocol.CreateImageUrl(wm.MsgId, skey,false);
            byte[]  mImageData = SendGetImageRequest(strUrl,  cookies, this.wx_http_host);
            wm.orgRawData = mImageData;
            wm.commonFileName = WXMediaUtil.saveSmallImage2File(wm, me); 
            wm.orgImageFileName =WXMediaUtil.saveBigImage2File(wm, me);
        }

        public void postUploadDocument(WXMsg msg)
        {
            if (msg == null) { return; }
            // The upload host is read from ClientConfig on every call, so a change to the config
            // applies to the next upload.
            string hostInConfigFile = new com.solvetec.crm.util.ClientConfig().host;
            ImgMsg.BaseUploadDocument d = new ImgMsg.BaseUploadDocument(msg, this, hostInConfigFile);
            mDownImgThread.postMessage(d);
        }


        public void groupPostUploadDocument(WXMsg msg, List<string> msg_id_list)
        {
            if (msg == null) { return; }
            string hostInConfigFile = new com.solvetec.crm.util.ClientConfig().host;
            // Packs the message with the ids of every copy sent, so one upload covers a whole
            // group send.
            Dictionary<WXMsg, List<string>> send_msg = new Dictionary<WXMsg, List<string>>();
            send_msg.Add(msg, msg_id_list);
            ImgMsg.BaseGroupUploadDocument d = new ImgMsg.BaseGroupUploadDocument(send_msg, this, hostInConfigFile);
            mDownImgThread.postMessage(d);
        }

        private int refineCardMessage(WXMsg msg, WXAccountService was)
        {
            if (msg.Type != WXMsgDefine.WX_M_SHARE_CARD) { return -1; }
            WXMsgCard wm = msg as WXMsgCard;
            // Cards reuse the verification avatar loader and keep the small avatar as icon_data.
            byte[] icon_data = GetVerData(wm);
            wm.icon_data = icon_data;
            return 0;
        }

        public void saveLoginInfo(WXUser user, int directs, int way, int sync_number)
        {
            // Needs a known own uin; the login record is saved for me, while directs 0 also
            // updates the last-login time for the given user's uin.
            if (me == null || me.Uin == null || me.Uin.Length == 0)
            {
                return;
            }
            ChatCore.db.DBObjTransfer.saveLoginInfo(me, directs, way, sync_number);
            if (directs == 0 )
            {
                ChatCore.db.DBObjTransfer.updateLastLogin(new List<string>() { user.Uin });
            }
        }

        public void stopNoHold()
        {
            // Sets state 1 directly, so the stop() that follows only saves the recent list, and
            // then reports a failed login to listeners, with any exception ignored.
            if (mbStop == 0)
            {
                mbStop = 1;
            }
            try
            {
                stop();
                onLoginResult(-1);
            }
            catch (Exception) { }
        }


        public void saveDeleteUserInfo(string strUserName)
        {
            // Saves a deletion record only for known individual contacts with a database id, i.e.
            // names starting with '@' but not "@@"; other names are logged or ignored.
            if (strUserName == null || strUserName.Length == 0 || this.me == null)
            {
                return;
            }
            WXUser del = get(strUserName);

            if (del == null)
            {
                return;
            }
            if (del.id <= 0 || strUserName[0] != '@')
            {
                onLogMessage(String.Format("saveDeleteUserInfo: id is {0},ALIAS={1},SHOWNAME={2}", del.id, del.Alias, del.ShowName));
                return;
            }
            if (strUserName.Length > 2 && strUserName[1] != '@')//过滤群聊
            {
                ChatCore.db.DBObjTransfer.saveDeleInfo(this.me, del);
            }
        }

        public int changeGroupMemberRemarkName(string strGroupUserName, string strNewRemarkName)
        {
            return mProtocol.changeGroupMemberRemarkName(strGroupUserName, strNewRemarkName);
        }

        public int addGroupMemberVerify(string strVerifyContent, string strFriendUserName)
        {
            return mProtocol.addGroupMemberVerify(strVerifyContent, strFriendUserName);
        }

        public int addGroupMember(string friendUserName, string groupUserName)
        {
            return mProtocol.sendAddGroup(friendUserName, groupUserName);
        }

        public int createGroup(List<WXUser> Lst)
        {
            return mProtocol.sendCreateGroup(Lst);
        }

        public int modifyGroupNickName(WXUser group)
        {
            return mProtocol.modifyGroupNickName(group);
        }

        //调试信息
        private void outputContracts()
        {
            // Writes a debug dump of every contact into the working directory, named after the uin
            // and current ticks, with a total count at the end.
            string fileName = me.Uin + DateTime.Now.Ticks + "-contact.log";
            FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
            string fm = "attr={0},alias={1},nickName={2},remarkName={3},signature={4},userName={5}\r\n";
            string strTmp = null;
            byte[] bb = null;
            foreach (var wxu in mDicUser)
            {
                strTmp = string.Format(fm, wxu.Value.attr_status, wxu.Value.Alias, wxu.Value.NickName,
                    wxu.Value.RemarkName, wxu.Value.Signature, wxu.Value.UserName);
                bb = Encoding.UTF8.GetBytes(strTmp);
                fs.Write(bb, 0, bb.Length);

            }
            fm = "\r\ntotal:" + mDicUser.Count;
            byte[] bbTotal = Encoding.UTF8.GetBytes(fm);
            fs.Write(bbTotal, 0, bbTotal.Length);
            fs.Close();
            fs.Dispose();
            fs = null;
        }

        private volatile int mLastFriendChangedFlag = 0;
        private void refine51Message(JObject m)
        {
            // Status notice code 2 with AppMsgType 0 marks a chat read: the contact's unread count
            // is moved off the account total, e.g. 3 unread on the contact and 10 in total leave
            // 7.
            int nStatusNotifyCode = JOUtil.get<int>(m, "StatusNotifyCode");
            int nAppMsgType = JOUtil.get<int>(m, "AppMsgType");
            string strStatusNotifyUserName = JOUtil.get<string>(m, "StatusNotifyUserName");
            if (nStatusNotifyCode == 2 && nAppMsgType == 0) //消息已读
            {
                WXUser usr = this.get(strStatusNotifyUserName);
                if (usr == null) { return; }
                int nTmpUnReadCount = usr.unReadMsgCount;
                usr.unReadMsgCount = 0;
                me.unReadMsgCount = me.unReadMsgCount - nTmpUnReadCount;
                return;
            }
            // Code 4 asks for another contact sync and queues a batch lookup of the
            // comma-separated names in StatusNotifyUserName.
            if (nStatusNotifyCode == 4)
            {
                mSyncContactOK = 1;
                batchGetContactAll(strStatusNotifyUserName);
            }
        }


        private void batchGetContactAll(string strNotifyName)
        {
            if (strNotifyName == null || strNotifyName.Length == 0)
            {
                return;
            }
            // Split on commas with empty entries kept, so a trailing comma yields an empty name in
            // the batch.
            string[] contacts = strNotifyName.Split(new string[] { "," }, StringSplitOptions.None);
            ImgMsg.BaseBatchDownloadUserInfo dui = new ImgMsg.BaseBatchDownloadUserInfo(contacts, this);
            this.postImageMessage(dui);
            logutils.AppLog.log("batchGetContactAll: uin=" + this.me.Uin + ",count=" + contacts.Length);
            contacts = null;
        }

        public void clearUnReadMessageCount(WXUser u)
        {
            // The request is queued; the download queue then calls clearUnReadMessageCountImpl on
            // its own thread.
            ImgMsg.BaseNotifyClearUnReadMessage d = new ImgMsg.BaseNotifyClearUnReadMessage(this, u);
            mDownImgThread.postMessage(d);
        }

        public void clearUnReadMessageCountImpl(WXUser u)
        {
            mProtocol.clearUnReadMessageCount(u);
        }

        public void verifyMsgAgreed(WXMsgVerify msg, WXUser me)
        {
        }

        public int version { get { return mVersion; } set { mVersion = value; } }

        public void resetLastContact(List<WXUser> lst)
        {
            // Replaces the list's contents under its lock, so the list object itself, which
            // lastFriend hands out, stays the same.
            lock (mLatestContact)
            {
                mLatestContact.Clear();
                mLatestContact.AddRange(lst);
            }
            //重置最近联系人
        }
        
        public int setTop(string user_name, string strRemarkname, int op)
        {
            return mProtocol.setTop(user_name, strRemarkname, op); 
        }
        
        public int updateTel(int id, string tel)
        {
            return ChatCore.db.DBObjTransfer.updateTel(id, tel);
        }
        public WXMsg getMsg(string msg_id, string uin)
        {
            return ChatCore.db.DBObjTransfer.getMsgByUinMsgId(msg_id, uin);
        }

        public void updateFriend(WXUser friend)
        {
            // Copies only Customer_id and property_id, into the map entry and into any matching
            // individual contact in the recent list.
            lock (mDicUser)
            {
                if (mDicUser.ContainsKey(friend.UserName))
                {
                    mDicUser[friend.UserName].Customer_id = friend.Customer_id;
                    mDicUser[friend.UserName].property_id = friend.property_id;
                }
            }
            lock (mLatestContact)
            {
                foreach (WXUser u in mLatestContact)
                {
                    if (!u.UserName.StartsWith("@@") && u.UserName[0] == '@' && u.UserName.Equals(friend.UserName))
                    {
                        u.Customer_id = friend.Customer_id;
                        u.property_id = friend.property_id;
                    }
                }
            }
        }

        public void updateFriendNickName(WXUser friend,string nick_name)
        {
            // Groups get the new name as NickName, individuals as RemarkName, in memory first and
            // then in the local database.
            updateFriendRemarkName(friend, nick_name);
            //store into sqlite
            ChatCore.db.DBObjTransfer.updateRemark(friend, nick_name);
        }
        private int checkIfMyselfGroups(WXUser u)
        {
            // Returns -1 for a null user, 0 for non-groups and empty groups; for a group only the
            // first member enumerated is checked, and a name not starting with '@' gives -1.
            if (u == null || u.UserName == null) { return -1; }
            if (!u.UserName.StartsWith("@@")) { return 0; }

            Dictionary<string, WeixinGroupMembersInfo> dic = u.groupMembers().members() ;
            foreach (var item in dic)
            {
                if (item.Value.user_name != null
                    && item.Value.user_name[0] != '@')
                {
                    return -1;
                }
                return 0;
            }
            return 0;
        }

        private bool nonEmpty(string s)
        {
            if (s != null && s.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Merges one batch-lookup entry into a new or known user without adding it to the map; it
        /// returns null when checkIfMyselfGroups rejects the group or an '@' contact has no show
        /// name.
        /// </summary>
        private WXUser parseContactList(JObject c) {
            string UserName = JOUtil.get<string>(c, "UserName");

            if (UserName != null && UserName.StartsWith("@@")) {
                int Statues = JOUtil.get<int>(c, "Statues");
            }
            string NickName = JOUtil.get<string>(c, "NickName");
            string HeadImgUrl = JOUtil.get<string>(c, "HeadImgUrl");
            string Alias = JOUtil.get<string>(c, "Alias");
            string RemarkName = JOUtil.get<string>(c, "RemarkName");
            string Signature = JOUtil.get<string>(c, "Signature");
            string encryptChatRoomId = JOUtil.get<string>(c, "EncryChatRoomId");

            WXUser user = this.get(UserName);
            // A new user takes every field from the reply; a known user only gets an empty keyword
            // filled and its ContactFlag replaced before the shared merges below.
            if (user == null)
            {
                user = new WXUser();
                user.UserName = UserName;
                user.encryptChatRoomId = encryptChatRoomId;
                user.NickName = NickName;
                user.Alias = Alias;
                user.Signature = Signature;
                user.RemarkName = RemarkName;

                user.wxService = this;
                user.Owner_Uin = me.Uin;
                user.User_id = user_id;
                user.Group_id = group_id;
                user.contact_flag = JOUtil.get<int>(c, "ContactFlag");
                user.attr_status = JOUtil.get<string>(c, "AttrStatus");
                user.VerifyFlag = JOUtil.get<int>(c, "VerifyFlag");
                user.contact_flag = JOUtil.get<int>(c, "ContactFlag");
                user.Uin = JOUtil.get<string>(c, "Uin");
                user.keyWord = JOUtil.get<string>(c, "KeyWord");
                user.IsOwner = JOUtil.get<int>(c, "IsOwner");
                user.PYQuanPin = JOUtil.get<string>(c, "PYQuanPin");
                user.RemarkPYQuanPin = JOUtil.get<string>(c, "RemarkPYQuanPin");
                user.Province = JOUtil.get<string>(c, "Province");
                user.Sex = JOUtil.get<string>(c, "Sex");
                user.City = JOUtil.get<string>(c, "City");

            }
            else { 
                if (user.keyWord == null || user.keyWord.Length == 0) {
                    user.keyWord = JOUtil.get<string>(c, "KeyWord");
                }
                user.contact_flag = JOUtil.get<int>(c, "ContactFlag");
            }
            user.encryptChatRoomId = encryptChatRoomId;
            if (HeadImgUrl != null && HeadImgUrl.Length > 0)
            {
                user.HeadImgUrl = HeadImgUrl;
            }
            // An alias is taken only when the user has none yet; nickname, signature and remark
            // are replaced only by non-empty values.
            if (nonEmpty(Alias) && !nonEmpty(user.Alias))
            {
                user.Alias = Alias;
                user.hasDefaultAlias = true;
            }
            if (nonEmpty(NickName))
            {
                user.NickName = NickName;
            }
            if (nonEmpty(Signature))
            {
                user.Signature = Signature;
            }
            if (nonEmpty(RemarkName))
            {
                user.RemarkName = RemarkName;
            }
            parseRoomMembers(user, c);
            if (checkIfMyselfGroups(user) != 0)
            {
                return null;
            }
            genGroupAutoName(user);


            // A missing avatar is downloaded on the worker queue, so the user is returned before
            // its icon exists.
            if (user.Icon == null)
            {
                postImageMessage(new ImgMsg.DownloadUserAvartarMessage(user));
            }
            if (user.ShowName == null || user.ShowName.Length == 0)
            {
                if (user.UserName != null && user.UserName[0] == '@')
                {
                    return null;
                }
            }
            return user;
        }

        private void genGroupAutoName(WXUser u)
        {
            // Builds a nickname for a group with no show name from up to five member names, remark
            // name before nickname, in dictionary order.
            if (u.ShowName != null && u.ShowName.Length > 0)
            {
                return;
            }
            if (u.UserName == null || (!u.UserName.StartsWith("@@")))
            {
                return;
            }
            int ncount = 0;
            string strAutoName = "";

            Dictionary<string, WeixinGroupMembersInfo> lst = u.groupMembers().members();

            foreach (KeyValuePair<string, WeixinGroupMembersInfo> u2 in lst)
            {
                string strName = u2.Value.remark_name;
                if (!nonEmpty(strName))
                {
                    strName = u2.Value.nick_name;
                }
                if (nonEmpty(strName))
                {
                    if (ncount > 0)
                    { strAutoName += ","; }
                    strAutoName += strName;
                    ncount++;
                }
                if (ncount >= 5)
                {
                    break;
                }
            }
            // Adds "..." whenever the group has more members than names used, e.g. three members
            // with two named give "Ann,Bob...", and seven named give the first five plus "...".
            if (lst.Count > ncount)
            {
                strAutoName += "...";
            }
            else
            {
                if (strAutoName.Length > 0 && strAutoName[strAutoName.Length - 1] == ',')
                {
                    strAutoName = strAutoName.Remove(strAutoName.Length - 1);
                }
            }
            u.NickName = strAutoName;
        }

        /// <summary>
        /// Looks up the given groups, adds any new ones that contain the own account, and loads
        /// member avatars; with a callback, each member's avatar is followed by the callback, and a
        /// nonzero callback result ends the whole method.
        /// </summary>
        public void wxbatchGetGroups(List<WXUser> lstGroups, IWXAsyncCallback cb)
        {

            JObject jo = mProtocol.wxbatchGetContacts(lstGroups);
            if (jo == null) { return ; }
            if (JOUtil.get<int>(jo, "Count") <= 0) { return ; }
            bool bChanged = false;
            foreach (JObject list in jo["ContactList"])
            {
                string strEnyRoomId = JOUtil.get<string>(list, "EncryChatRoomId");

                WXUser userTmp = null;
                try
                {
                    // A parse failure is swallowed and the entry skipped.
                    userTmp = parseContactList(list);
                }
                catch (Exception) { 
                }
                if (userTmp != null)
                {
                    if (this.get(userTmp.UserName) == null)
                    {
                        if (userTmp.types == 2 && userTmp.findMemberByUserName(mMe.UserName) == null)
                        {
                            continue;
                        }
                        add(userTmp);
                        bChanged = true;
                    }
                    if (cb == null)
                    {
                        reGetGroupMemberHeadImage(userTmp, strEnyRoomId);
                    }
                    else
                    {
                        if (userTmp.UserName.StartsWith("@@") && userTmp.groupMembers() != null)
                        {
                            Dictionary<String, WeixinGroupMembersInfo> groupMembers = userTmp.groupMembers().members();
                            // A group with no members ends the whole method, so later groups and
                            // the final contact save are skipped.
                            if (groupMembers == null || groupMembers.Count == 0)
                            {
                                return;
                            }
                            foreach (KeyValuePair<String, WeixinGroupMembersInfo> entry in groupMembers)
                            {
                                reGetGroupMemberHeadImage(userTmp, userTmp.encryptChatRoomId, entry.Value);
                                if (cb.runCallback(userTmp, entry.Value) != 0)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            // Contacts are saved once, at level 3, only if a group was added.
            if (bChanged)
            {
                saveContact(3);
            }
        }

        public void wxbatchGetGroups(string[] grps, List<WXUser> lst)
        {
            // Same lookup by user name, but the users are collected into lst for the caller
            // instead of loading avatars.
            JObject jo = mProtocol.wxbatchGetContactsByUserName(grps);
            if (jo == null) { return; }
            if (JOUtil.get<int>(jo, "Count") <= 0) { return; }
            bool bChanged = false;
            foreach (JObject list in jo["ContactList"])
            {
                string strEnyRoomId = JOUtil.get<string>(list, "EncryChatRoomId");

                WXUser userTmp = null;
                try
                {
                    userTmp = parseContactList(list);
                }
                catch (Exception)
                {
                }
                if (userTmp != null)
                {
                    if (this.get(userTmp.UserName) == null)
                    {
                        if (userTmp.types == 2 && userTmp.findMemberByUserName(mMe.UserName) == null)
                        {
                            continue;
                        }
                        add(userTmp);
                        bChanged = true;
                    }
                    lst.Add(userTmp);
                }
            }
            if (bChanged)
            {
                saveContact(3);
            }
        }

        private void reGetGroupMemberHeadImage(WXUser uGroup, string encrytRoomId)
        {
            // Loads avatars for every member of a group; non-groups and groups without members are
            // ignored.
            if (uGroup == null || uGroup.UserName == null || (!uGroup.UserName.StartsWith("@@")) || uGroup.groupMembers() == null)
            {
                return;
            }

            Dictionary<string, WeixinGroupMembersInfo> grpMembers = uGroup.groupMembers().members();
            if (grpMembers == null || grpMembers.Count == 0) { return; }
            WeixinGroupMembersInfo info = null;
            foreach (KeyValuePair<string, WeixinGroupMembersInfo> user in grpMembers)
            {
                info = user.Value;
                reGetGroupMemberHeadImage(uGroup, encrytRoomId, info);
            }
        }

        public void reGetGroupMemberHeadImage(WXUser uGroup, string encrytRoomId,WeixinGroupMembersInfo info)
        {
            if (info == null) { return; }
            // A member without a head URL gets a relative icon URL built from its attr_status
            // (default "0"), user name and the encrypted room id, with an empty skey value.
            if (info.attr_status == null || info.attr_status.Length == 0)
            {
                info.attr_status = "0";
            }
            if (info.headImgUrl == null || info.headImgUrl.Length == 0)
            {
                info.headImgUrl = "/cgi-bin/mmwebwx-bin/webwxgeticon?seq="
                     + info.attr_status
                    + "&username=" + info.user_name
                    + "&chatroomid=" + encrytRoomId
                    + "&skey=";
            }
            genGroupMemberHeaderImage(info);
        }

        private void genGroupMemberHeaderImage(WeixinGroupMembersInfo info)
        {
            // Avatar sources in order: the icon already loaded, icon bytes longer than 100, the
            // icon of a contact with the same user name, and a download as the last resort.
            if (info.icon != null) { return; }

            if (info.iconData != null && info.iconData.Length > 100)
            {
                info.headerImageFileName = WXMediaUtil.saveHeaderImage2FileForGroupMember(info, me);
                info.icon = WXMediaUtil.FromFile(info.headerImageFileName);
                return;
            }
            WXUser user = get(info.user_name);
            if (user != null)
            {
                if (user.Icon != null)
                {
                    info.icon  = user.Icon;
                    info.headerImageFileName = user.headerImageFileName;
                    return;
                }
            }

            info.iconData = mProtocol.GetGroupInfoData(info.headImgUrl);
            if (info.iconData == null)
            {
                return;
            }
            info.headerImageFileName = WXMediaUtil.saveHeaderImage2FileForGroupMember(info, me);
            info.icon = WXMediaUtil.FromFile(info.headerImageFileName);
        }

        public List<WXUser> addUnReadUser2Lastest(WXUser u)
        {
            // A null user returns the list unchanged; a new user with unread messages goes into
            // the front area, and one without is appended.
            if (u == null) { return mLatestContact; }
            if (!mLatestContact.Contains(u))
            {
                if (u.unReadMsgCount > 0)
                {
                    insertIntoLastFriend(u);
                }
                else
                {
                    mLatestContact.Add(u);
                }
            }
            return mLatestContact;
        }

        public bool isUserInLatestContact(WXUser u)
        {
            // The own account never counts as a recent contact.
            if (u == null || u == me) { return false; }

            if (mLatestContact.Contains(u)) { return true; }
            return false;
        }

        //获取用户列表
        private bool searchCompare(string strKey, WXUser u)
        {
            // Blocked contacts never match, and a null or empty key matches every other contact;
            // other matching is a case-insensitive substring test.
            if (u != null && this.isBlackFriend(u)) {
                return false;
            }
            if (strKey == null || strKey.Length == 0)
            {
                return true;
            }
            strKey = strKey.ToLower();
            //判断是否匹配
            string rename = u.RemarkName.ToLower();
            string nickname = u.NickName.ToLower();
            string showname = u.ShowName.ToLower();
            string alias = u.Alias;
            string pyQuanPin = u.PYQuanPin;
            string rePYQuanPin = u.RemarkPYQuanPin;
            if (pyQuanPin == null) { pyQuanPin = ""; }
            if (rePYQuanPin == null) { rePYQuanPin = ""; }
            if (alias != null) { alias = alias.ToLower(); }
            if (rename.IndexOf(strKey) != -1 || nickname.IndexOf(strKey) != -1
                || showname.IndexOf(strKey) != -1
                || pyQuanPin.IndexOf(strKey) != -1
                || rePYQuanPin.IndexOf(strKey) != -1
                || (alias != null && alias.IndexOf(strKey) != -1))
            {
                return true;
            }
            return false;
        }

        //必须按联系人的拼音名字
        public int getAll(string keyword, List<object> orderLst)
        {
            // Fills orderLst with matches sorted by ShowPinYin, each first letter written once as
            // an upper-case header string before its users, e.g. ann, ben, bob give "A", ann, "B",
            // ben, bob; it returns the matched users' total unread count.
            int nCountUnReadMessage = 0;
            List<object> tmpUnReadLst = new List<object>();
            foreach (var it in mDicUser)
            {
                if (searchCompare(keyword, it.Value))
                {
                    if (tmpUnReadLst != null)
                    {
                        tmpUnReadLst.Add(it.Value);
                    }
                    // Negative unread counts are clamped to 0 so they cannot lower the total.
                    if (it.Value.unReadMsgCount < 0) { it.Value.unReadMsgCount = 0; }
                    nCountUnReadMessage += it.Value.unReadMsgCount;
                }
                // Only a null keyword moves users with unread messages into the recent list; an
                // empty keyword does not.
                if (keyword == null && it.Value.unReadMsgCount > 0) {
                    addUnReadUser2Lastest(it.Value);
                }
            }
            // With no keyword the account's unread total is set to the computed sum.
            if (keyword == null || keyword.Length == 0 )
            {
                if (me.unReadMsgCount != nCountUnReadMessage)
                {
                    me.unReadMsgCount = nCountUnReadMessage;
                }
            }
            var u1 = from c in tmpUnReadLst orderby (c as WXUser).ShowPinYin select c;

            foreach (var v in u1)
            {
                WXUser w = v as WXUser;
                // Users with no ShowPinYin get their alias, or "", as PYQuanPin before ShowPinYin
                // is read again.
                if (w.ShowPinYin == null)
                {
                    if (w.Alias != null)
                    {
                        w.PYQuanPin = w.Alias;
                    }
                    else
                    {
                        w.PYQuanPin = "";
                    }
                }
                string ch = w.ShowPinYin == "" ? "" : w.ShowPinYin.Substring(0, 1);
                if (!orderLst.Contains(ch.ToUpper()))
                {
                    orderLst.Add(ch.ToUpper());
                }
                orderLst.Add(w);
            }
            return nCountUnReadMessage;
        }

        public List<object> searchLatest(string keyword)
        {
            // Returns null when the recent list or the contact map is empty; recent contacts are
            // matched before the rest, and groups in the recent list are pinned on the way.
            if (mLatestContact.Count == 0 || mDicUser.Count == 0) { return null; }
            List<object> lstStart = new List<object>();
            List<object> lstContains = new List<object>();
            //1 search latest contact
            List<string> lstStartUserName = new List<string>();
            foreach (WXUser u in mLatestContact)
            {
                if (u.types == 2 && u.isTop == 0)
                {
                    u.isTop = 1;//群聊过来的必定是置顶了
                }
                // With a null or empty keyword nothing is added to either list, so the result is
                // an empty list.
                if (searchCompare(keyword, u, lstStart, lstContains))
                {
                    lstStartUserName.Add(u.UserName);
                }
            }
            //为保证遍历速度,再去遍历
            foreach (var it in mDicUser)
            {
                WXUser u = it.Value;
                if (u == null || lstStartUserName.Contains(u.UserName))
                {
                    continue;
                }
                searchCompare(keyword, u, lstStart, lstContains);
            }
            // Prefix matches come first; substring matches are appended only when there are fewer
            // than 10 prefix matches.
            if (lstStart.Count < 10) { lstStart.AddRange(lstContains); }
            return lstStart;
        }

        private bool searchCompare(string strKey, WXUser u,List<object> startLst, List<object> containLst)
        {
            if (u != null && this.isBlackFriend(u))
            {
                return false;
            }
            if (strKey == null || strKey.Length == 0)
            {
                return true;
            }
            strKey = strKey.ToLower();
            //判断是否匹配
            string rename = u.RemarkName.ToLower();
            string nickname = u.NickName.ToLower();
            string alias = u.Alias;
            string pyQuanPin = u.PYQuanPin;
            string rePYQuanPin = u.RemarkPYQuanPin;
            if (pyQuanPin == null) { pyQuanPin = ""; }
            if (rePYQuanPin == null) { rePYQuanPin = ""; }
            if (alias != null) { alias = alias.ToLower(); }
            // Prefix matches use remark, nickname and pinyin; the alias can only give a substring
            // match, and the show name is not checked here.
            if (rename.StartsWith(strKey) || rename.StartsWith(strKey) || nickname.StartsWith(strKey)
                || pyQuanPin.StartsWith(strKey) || rePYQuanPin.StartsWith(strKey) 
                )
            {
                startLst.Add(u);
                return true;
            }
            if (rename.IndexOf(strKey) != -1 || nickname.IndexOf(strKey) != -1
                || pyQuanPin.IndexOf(strKey) != -1
                || rePYQuanPin.IndexOf(strKey) != -1
                || (alias != null && alias.IndexOf(strKey) != -1))
            {
                containLst.Add(u);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads mDeviceID, so each access returns a newly generated ID.
        /// </summary>
        public string deviceId { get { return mDeviceID; } }

        private void updateFriendRemarkName(WXUser friend, string remarkName)
        {
            lock (mDicUser)
            {
                if (mDicUser.ContainsKey(friend.UserName))
                {
                    // Groups are renamed by NickName and individuals by RemarkName, in the map and
                    // in the recent list.
                    if (friend.UserName.StartsWith("@@"))
                    {
                        mDicUser[friend.UserName].NickName = remarkName;
                    }
                    else
                    {
                        mDicUser[friend.UserName].RemarkName = remarkName;
                    }
                }
            }
            lock (mLatestContact)
            {
                foreach (WXUser u in mLatestContact)
                {
                    if (u.UserName.Equals(friend.UserName))
                    {
                        if (friend.UserName.StartsWith("@@"))
                        {
                            u.NickName = remarkName;
                        }
                        else
                        {
                            u.RemarkName = remarkName;
                        }
                    }
                }
            }
        }

        static bool mHaveInsertActive = false;
        static DateTime mInsertActiveDate = DateTime.Now.Date;
        private void add(WXUser user)
        {
            // The first user stored under a name wins; later adds with the same name are logged
            // and dropped, so updates must change the stored object.
            if (mDicUser.ContainsKey(user.UserName))
            {
                onLogMessage("Alread has user: " + user.NickName + ", " + user.ShowName);
                return;
            }
            int usertype = user.types;
            mDicUser[user.UserName] = user;
            user.is_effective = 1;
            // Blocked friends are put in the blocked-contact map and marked ineffective instead of
            // being counted.
            if (usertype == 1)
            {
                if ( !isBlackFriend(user) )
                {
                    mRawFriendCount++;
                }
                else
                {
                    this.insertBackFriend(user);
                    user.is_effective = 0;
                }
            }
            else if (usertype == 2)
            {
                mRawGroupCount++;
            }
            else if (usertype == 3)
            { mRawPubCount++; }
            else if (usertype == 4)
            {
                mRawSysCount++;
            }
            if (user.UserName != null && user.UserName[0] != '@' && user.UserName.Equals("newsapp")) {
                user.NickName = "新闻";
            }
        }

        /// <summary>
        /// Names matched in lower case; sendHeartbeat excludes them when choosing a target.
        /// </summary>
        static string[] SP_SYS_USERS = new string[] { "newsapp", "fmessage", "filehelper", "weibo", "qqmail", "fmessage", "tmessage", "qmessage", "qqsync",
            "floatbottle","lbsapp","shakeapp","medianote","qqfriend","readerapp","blogapp","facebookapp","masssendapp","meishiapp",
            "feedsapp","voip","blogappweixin","weixin","brandsessionholder","weixinreminder","wxid_novlwrv3lqwv11",
            "gh_22b87fa7cb3c","officialaccounts","notification_messages","wxid_novlwrv3lqwv11", "gh_22b87fa7cb3c", "wxitil",
            "userexperience_alarm","notification_messages"};
              
        private void remove(string userName)
        {
            // Removes a contact from the map and the recent list, lowers the friend count for
            // types 1, and refreshes listeners with any exception ignored.
            if (userName == null || userName.Length == 0) { return; }
            WXUser del = get(userName);
            if (del == null)
            {
                return;
            }
            if (del.types == 1)
            {
                mRawFriendCount--;
            }
            mLatestContact.Remove(del);
            mDicUser.Remove(userName);
            try
            {
                this.onGetLatestContract();
                this.onGetAllContract();
            }
            catch (Exception) { }
        }

        public bool isBlackFriend(WXUser u) {
            if (u == null)
            {
                return false;
            }
            // Bit 8 of ContactFlag marks a blocked contact; a null user is never blocked.
            if ((u.contact_flag & 8) == 0) {
                return false;
            }
            return true;
        }

        private void blackFriend(WXUser u) {
            // Acts only when the current flag has bit 8: it recounts friends, drops the contact
            // from the recent list and refreshes listeners.
            if (!isBlackFriend(u)) { return ; }
            if (u.types == 1)
            {
                mRawFriendCount = recalcRawFriendCount();
            }
            try
            {
                mLatestContact.Remove(u);
                this.onGetAllContract();
                this.onGetLatestContract();
                // Friends are also recorded as blocked in the database, marked ineffective, added
                // to the blocked-contact map and announced with a WX_OWN_BACK message.
                if (u.types == 1) {
                    ChatCore.db.DBObjTransfer.saveBlackFriendInfo(me, u);
                    u.is_effective = 0;
                    if (u.id > 0) {
                        ChatCore.db.DBObjTransfer.updateEffective(new List<int>() { u.id }, 0);
                    }
                    insertBackFriend(u);
                    WXMsgOwn m = new WXMsgOwn(); 
                    m.type = WXMsgDefine.WX_OWN_BACK;
                    m.From = mMe.UserName;
                    m.To = u.UserName;
                    onNewMessage(m);
                }
            }
            catch (Exception) { }
        }
        private void unBlackFriend(WXUser u, int nNewContactFlag)
        {
            // Runs only when the stored flag has bit 8 and the new one does not, and only for
            // friends (types 1).
            if (u == null ||(nNewContactFlag & 8) > 0)
            {
                return;
            }
            if (isBlackFriend(u) && ((nNewContactFlag & 8) == 0 ))
            {
                if (u.types != 1)
                {
                    return;   
                }
                try
                {
                    if (!mLatestContact.Contains(u))
                    {
                        // The restored friend goes back into the recent list, is set effective in
                        // the database, leaves the blocked-contact map and is announced with
                        // WX_OWN_UNBACK.
                        userTopByNewMessage(u);
                    }
                    this.onGetLatestContract();
                    this.onGetAllContract();
                    u.is_effective = 0;//need effective because is_effective is a unread friend 
                    mRawFriendCount = recalcRawFriendCount();
                    if (u.id > 0)
                    {
                        ChatCore.db.DBObjTransfer.updateEffective(new List<int>() { u.id }, 1);
                    }
                    removeBackFriend(u);
                    WXMsgOwn m = new WXMsgOwn();
                    m.type = WXMsgDefine.WX_OWN_UNBACK;
                    m.From = mMe.UserName;
                    m.To = u.UserName;
                    onNewMessage(m);
                }
                catch (Exception) { }
            }
        }

        private int recalcRawFriendCount()
        {
            // Counts contacts of types 1 without bit 8; an empty map gives 0.
            if (mDicUser == null || mDicUser.Count == 0) { return 0; }
            int nRawFriend = 0;
            foreach (var u in mDicUser)
            {
                if (u.Value.types == 1 && !isBlackFriend( u.Value))
                {
                    nRawFriend++;
                }
            }
            return nRawFriend;
        }
        #region FriendControler
        public int friendCount
        {
            get
            {
                return mRawFriendCount;
            }
        }
        public int groupCount
        {
            get
            {
                return mRawGroupCount;
            }
        }
        public int pubCount
        {
            get
            {
                return mRawPubCount;
            }
        }
        public int sysCount
        {
            get
            {
                return mRawSysCount;
            }
        }
        #endregion 

        private List<WXMsgVerify> mVerifyMsgLst = new List<WXMsgVerify>();
        public List<WXMsgVerify> verifyMsgs { get { return mVerifyMsgLst; } }
        private void onNewVerifyReq(WXMsgVerify msg)
        {
            // Records a request once per Ver_UserName and attaches it to the sender if known; the
            // very first request is added without taking the lock.
            if (msg == null) { return; }
            WXUser u = get(msg.From);
            if (mVerifyMsgLst.Count == 0)
            {
                mVerifyMsgLst.Add(msg); 
                if (u != null)
                {
                    u.add(msg);
                }
                return;
            }
            bool bSame = false;
            lock (mVerifyMsgLst)
            {
                foreach (WXMsgVerify m in mVerifyMsgLst)
                {
                    if (m.Ver_UserName != null
                        && m.Ver_UserName.Equals(msg.Ver_UserName))
                    {
                        bSame = true;
                        break;
                    }
                }
                if (!bSame)
                {
                    mVerifyMsgLst.Add(msg);
                    if (u != null)
                    {
                        u.add(msg);
                    }
                }
            }
        }

        public void downDocument(WXMsg msg)
        {
            // Only document app messages flagged isWXDocument are downloaded; the cast throws for
            // other message classes, and the download runs on the caller's thread.
            if (msg == null) { return; }
            WXMsgDoc wmdoc = (WXMsgDoc)msg;
            if (wmdoc.AppMsgType != WXMsgDefine.WX_APP_MSG_DOCUMENT || (!wmdoc.isWXDocument)) { return; }
            //必须是文档

            string destFileName = WXMediaUtil.saveDocumentFile(wmdoc, me);
            string documentUrl = mProtocol.getDocumengUrl(wmdoc, me);
            SendDownDocumentRequest(destFileName, documentUrl, cookies, mProtocol.wx_http_host);
        }

        public WXUser findFriendById(int id)
        {
            // Linear search by database id; returns the first match or null.
            foreach (KeyValuePair<string, WXUser> it in mDicUser)
            {
                if (it.Value.id == id)
                {
                    return it.Value;
                }
            }
            return null;
        }

        private System.Drawing.Image processSelfIcon(WXUser me)
        {
            // Own avatar file lives at <image dir>header\<uin>.jpg.
            string strImageFileName = WXMediaUtil.getImageDir(me);
            strImageFileName = strImageFileName + "header" + "\\" + me.Uin + ".jpg";
            // A scanned avatar with no file yet is saved and returned; a scanned avatar whose file
            // already exists falls through to the download below.
            if (mSelfIcon != null)
            {
                if (! System.IO.File.Exists(strImageFileName))
                {
                    try
                    {
                        // Through a stream, so the file name goes through the program's file layer.
                        using (FileStream fs = File.Create(strImageFileName)) { mSelfIcon.Save(fs, System.Drawing.Imaging.ImageFormat.Png); }
                        me.headerImageFileName = strImageFileName;
                    }
                    catch (Exception e)
                    {
                        onLogMessage("processSelfIcon: ERROR =>save self icon:" + me.Uin, e);
                    }
                    return mSelfIcon;
                }
            }
            else
            {
                // Without a scanned avatar, an existing file is loaded and returned, and only if
                // neither applies is the avatar downloaded.
                if ( System.IO.File.Exists(strImageFileName))
                {
                    try
                    {
                        mSelfIcon = WXMediaUtil.FromFile(strImageFileName);
                        me.headerImageFileName = strImageFileName;
                    }
                    catch (Exception e)
                    {
                        onLogMessage("processSelfIcon: ERROR =>read self icon:" + me.Uin, e);
                    }
                    return mSelfIcon;
                }
            }
            
            byte[] iconData = mProtocol.GetGroupInfoData(me.HeadImgUrl);
            if (iconData == null) { return null; }
            try
            {
                me.headerImageFileName = strImageFileName;
                // If fromBytes throws, the image is decoded straight from memory, in which case
                // headerImageFileName may point to a file that was not written.
                mSelfIcon = WXMediaUtil.fromBytes(iconData, strImageFileName);
            }
            catch (Exception e)
            {
                logMessage("processSelfIcon1=>", e);
                try
                {
                    MemoryStream ms = new MemoryStream(iconData);
                    mSelfIcon = System.Drawing.Image.FromStream(ms);
                    ms.Close();
                    ms.Dispose();
                }
                catch (Exception ee)
                {
                    logMessage("processSelfIcon", ee);
                }
            }
            return mSelfIcon;
        }

        public  int revokeMsg(string msg_id, string to_username)
        {
            // A successful revoke (0) also deletes the message from the contact's history in
            // memory.
            int rath = mProtocol.revokeMsg(msg_id, to_username);
            if (rath == 0)
            {
                WXUser u = get(to_username);
                if (u != null)
                {
                    u.deleteOneMsg(msg_id); 
                }
            }
            return rath;
        }

        #region Operate
        public int kickMember(string username, string group_username)
        {
           return mProtocol.kickMember(username, group_username);
        }
        #endregion

        //两个重要的方法
        public int getCustomerByTelephone(string tel)
        {
            return ChatCore.db.DBObjTransfer.getCustomerIdByTelephone(tel);
        }
        public int updateVerAgree(WXMsg msg)
        {
            return ChatCore.db.DBObjTransfer.updateVerAgree(msg, this.mMe);
        }

        private void processAddQuestList(JObject rs, string content)
        {
            // Every entry in the same reply's ModContactList becomes a verification record marked
            // as agreed, with the system message's content.
            int nCount = JOUtil.get<int>(rs, "ModContactCount");
            if (nCount == 0) { return; }
            foreach (JObject j in rs["ModContactList"])
            {
                WXMsgVerify wmv = new WXMsgVerify();
                wmv.Ver_UserName = JOUtil.get<string>(j, "UserName");
                wmv.Ver_NickName = JOUtil.get<string>(j, "NickName");
                wmv.Ver_Alias = JOUtil.get<string>(j, "Alias");
                wmv.Ver_Province = JOUtil.get<string>(j, "Province");
                wmv.Ver_City = JOUtil.get<string>(j, "City");
                wmv.Ver_Signature = JOUtil.get<string>(j, "Signature");
                wmv.Ver_Sex = JOUtil.get<int>(j, "Sex");
                wmv.Ver_Content = content;
                ChatCore.db.DBObjTransfer.updateVerAgree(wmv, mMe);
            }
        }

        public int getLogOutInt() { return mLogOutInt; }

        public int saveSyncError(string content)
        {
            return ChatCore.db.DBObjTransfer.addSyncError(content, mMe);
        }

        //添加头标记
        public void addHeaderOrgin()
        {
            // Adds the Origin header to the shared HTTP client once, using the current http host,
            // so every later request carries it.
            if (mClient.DefaultRequestHeaders.Contains("Origin"))
            {
                return;
            }
            mClient.DefaultRequestHeaders.Add("Origin", this.wx_http_host);
        }

        public void addGroupSendHistory(WXMsg msg, List<int> send_id_list, List<int> failedIDList)
        {
            ChatCore.db.DBObjTransfer.addGroupSendHistory(msg, send_id_list, failedIDList);
        }


        public int onGroupSendMsg(List<WXMsg> msgLst, List<int> send_id_list, List<int> sendOklist, List<int> failedIDList)
        {
            // Only a nonzero result from groupSendMsg leads to the bookkeeping below; 0, including
            // an exception mapped to 0, is returned at once.
            if (msgLst == null || msgLst.Count == 0)
            {
                return -1;
            }
            int nRet = 0;
            try
            {
                nRet = mProtocol.groupSendMsg(msgLst, sendOklist, failedIDList);
            }
            catch (Exception e)
            {
                onLogMessage("onSendMsg=>ERROR:", e);
                nRet = 0;
            }
            if (nRet == 0)
            {
                return nRet;
            }
            //发送成功了
            //1. 将消息保存到每位顾客短信历史记录表再保存
            List<string> msg_id_list = new List<string>();
            foreach (WXMsg msg in msgLst)
            {
                msg_id_list.Add(msg.MsgId);
                if (msg.Type == WXMsgDefine.WX_M_VIDEO)
                {
                    WXMsgVideo wm = msg as WXMsgVideo;
                    string orgImageFileName = WXMediaUtil.saveVideoPlayData(wm, this.me);
                    string commonFileName = WXMediaUtil.saveVideoImgData(wm, this.me);
                    try
                    {
                        if (wm.orgImageFileName != null && File.Exists(wm.orgImageFileName))
                        {
                            System.IO.File.Copy(wm.orgImageFileName, orgImageFileName);
                        }
                        if (wm.commonFileName != null && File.Exists(wm.commonFileName))
                        {
                            System.IO.File.Copy(wm.commonFileName, commonFileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        onLogMessage(null, ex);
                    }
                }

                WXMsgDoc doc = msg as WXMsgDoc;
                if (doc != null && doc.isWXDocument)
                {
                    //save document presist file；
                    string orgdocFile = WXMediaUtil.saveDocumentFile(doc, me);
                    try
                    {
                        System.IO.File.Copy(doc.orgImageFileName, orgdocFile);
                    }
                    catch (Exception) { }
                }

                msg.Group_id = group_id;//用户组   
                msg.User_id = user_id;
                // Copies are attached to recipients found in the map, and their database ids are
                // collected in send_id_list; verification messages are not attached.
                WXUser u = this.get(msg.To);
                if (u != null)
                {
                    msg.sendingState = 0;
                    msg.Rcontact_id = u.id;
                    if (msg.Rcontact_id > 0) {
                        send_id_list.Add(msg.Rcontact_id);
                    }
                    if (msg.Type != WXMsgDefine.WX_M_VERIFY)
                    {
                        msg.Rcontact_id = u.id;
                        u.add(msg);
                    }
                }
            }
            //2. 群发消息保存
            if (msgLst[0].Type == WXMsgDefine.WX_M_IMAGE || msgLst[0].Type == WXMsgDefine.WX_M_AUTOMATION 
                || msgLst[0].Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                //上传
                this.groupPostUploadDocument(msgLst[0], msg_id_list);

            }
            return nRet;
        }

        public void addStopWord(WXMsg msg)
        {
            mMe.addStopWord(msg);
        }
        private void checkSendStopWord()
        {
        }

        public void insertTop(WXUser user) {
            if (user == null) { return; }
            // Pins the user and appends it to the recent list if it is not there yet.
            user.isTop = 1;
            lock (mLatestContact)
            {
                if (!mLatestContact.Contains(user))
                {
                    mLatestContact.Add(user);
                }
            }
        }
        public int sendHeartbeat(int nIndex)
        {
            // Builds a short keep-alive text: the current local date and time with its first six
            // characters dropped, in the current culture's format.
            WXMsg wm = new WXMsg();
            wm.clientId = System.DateTime.UtcNow.Ticks;
            wm.Type = WXMsgDefine.WX_M_TEXXT;
            wm.directs = 0;
            wm.From = this.mMe.UserName;
            wm.User_id = this.mMe.User_id;
            wm.UIN = this.mMe.Uin;
            wm.Group_id = this.mMe.Group_id;
            wm.Time = System.DateTime.Now;
            wm.Msg = (System.DateTime.Now + "").Substring(6);

            // randGetPubUser sends to the first contact of types 3 it finds; when it did, nIndex
            // is returned unchanged.
            if (randGetPubUser(nIndex, wm) == 0) { return nIndex; }

            if (mRawPubCount + mRawSysCount - 1 <= nIndex) { nIndex = 0; }

            int nCounter = 0;

            // Otherwise nIndex matching contacts are skipped and the message goes to the next one;
            // the return is the number of matches walked.
            foreach(KeyValuePair<string, WXUser> u in this.mDicUser) {
                if (u.Value.types == 3 && u.Value.UserName != null
                    && u.Value.UserName.Length != 0
                    && (!  SP_SYS_USERS.Contains(u.Value.UserName.ToLower()) ))
                {
                    if (nCounter < nIndex) {
                        nCounter++;
                        continue;
                    }
                    nCounter++;
                    wm.To = u.Value.UserName;
                    int nRet = this.onSendMsg(mMe, u.Value, wm);
                    logutils.AppLog.log(String.Format("uin:{0}发送保活消息{1} 到{2},result={3}", this.mMe.Uin, wm.Msg, u.Value.ShowName,nRet));
                    break;
                }
            }
            return nCounter;
        }

        private int randGetPubUser(int nIndex, WXMsg msg) {
            // Sends the given message to the first contact of types 3 in enumeration order; it
            // returns 0 if one was found, -1 otherwise.
            foreach (KeyValuePair<string, WXUser> u in this.mDicUser)
            {
                if (u.Value.types == 3) {

                    msg.To = u.Value.UserName;
                    int nRet = this.onSendMsg(mMe, u.Value, msg);
                    logutils.AppLog.log(String.Format("uin:{0}发送保活消息{1} 到{2},result={3}", this.mMe.Uin, msg.Msg, u.Value.ShowName, nRet));
                    return 0;
                }
            }
            return -1;
        }

        protected override void logMessage(string msg, Exception ex)
        {
            logutils.AppLog.log(msg, ex);
        }

        public bool isInVerMsg(WXMsg msgVer)
        {
            // Non-verification messages count as already recorded; otherwise it checks for a
            // stored request with the same Ver_UserName.
            WXMsgVerify v = msgVer as WXMsgVerify;
            if (v == null)
            {
                return true;
            }
            lock (this.mVerifyMsgLst)
            {
                foreach (WXMsgVerify w in this.mVerifyMsgLst)
                {
                    if (w.Ver_UserName != null && v.Ver_UserName != null
                        && v.Ver_UserName.Equals(w.Ver_UserName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public void exit()
        {
            // Hands the recent list to the restore helper only when one is set; in this class it
            // is never assigned.
            if (mRestoreLastFriend != null)
            {
                mRestoreLastFriend.updateLastFriend(mLatestContact);
            }
        }
        //add last message
        public int addCustomerHistoryMessage(WXUser u, List<WXMsg> lst)
        {
            // Adds history to the user and appends the user to the recent list if absent; it
            // returns 1 when appended, 0 otherwise.
            if (u == null) { return 0; }
            if (lst != null && lst.Count > 0)
            {
                u.addCustomerHistoryMessage(lst);
            }
            if (this.mLatestContact.Contains(u)) { return 0; }
            //如果没有找到
            mLatestContact.Add(u);
            return 1;
        }
        public void setLastFriendChangedFlag() {
            // Read and reset by the main loop, which then sends the recent list to listeners
            // again.
            mLastFriendChangedFlag = 1;
        }

        public void updateLastFriendMessage()
        {

        }

        public void insertBackFriend(WXUser user)
        {
            if (user == null || user.UserName == null)
            {
                return;
            }

            // Insert or replace by UserName under the lock, so a later object for the same name
            // replaces the earlier one.
            lock (this.mDicBackUser)
            {
                if (mDicBackUser.ContainsKey(user.UserName))
                {
                    this.mDicBackUser[user.UserName] = user;
                }
                else
                {
                    this.mDicBackUser.Add(user.UserName, user);
                }
            }
        }
        public void removeBackFriend(WXUser user)
        {
            if (user == null || user.UserName == null)
            {
                return;
            }
            // The early return on an empty map is checked before taking the lock.
            if ( mDicBackUser.Count == 0)
            {
                return;
            }
            lock (this.mDicBackUser)
            {
                if (mDicBackUser.ContainsKey(user.UserName))
                {
                    this.mDicBackUser.Remove(user.UserName);
                }
            }
        }
        public List<WXUser> searchBackFriend(string name) {
            List<WXUser> lst = new List<WXUser>();
            if (mDicBackUser.Count == 0) { return lst; }
            lock (this.mDicBackUser)
            {
                foreach (var v in mDicBackUser)
                {
                    // A blank name returns every blocked contact; otherwise the test is a
                    // case-sensitive Contains on nickname or remark name, both of which must not
                    // be null.
                    if (name == null || name.Trim().Equals("")
                        || v.Value.NickName.Contains(name) || v.Value.RemarkName.Contains(name)) {
                        lst.Add(v.Value);
                    }
                }
            }
            return lst;
        }

        // 1. 查询集合mDicUser
        public WXUser getBackUser(string user_name) {
            // Only names starting with '@' are looked up, and the search uses the main contact
            // map, not the blocked-contact map.
            if (user_name == null || user_name.Trim().Equals("") || !user_name.StartsWith("@")) {
                return null;
            }
            WXUser bu = null;
            lock (this.mDicUser)
            {
                if (mDicUser.ContainsKey(user_name))
                {
                    bu = mDicUser[user_name];
                }
            }
            return bu;
        }

        public void insertIntoLastFriend(WXUser user)
        {
            if (user == null)
            {
                return;
            }
            // Users already in the recent list keep their place.
            if (this.isUserInLatestContact(user))
            {
                return;
            }
            //如果没有找到
            insertIntoUnTopUser(user);
        }

        public void insertIntoUnTopUser(WXUser user)
        {
            lock (mLatestContact)
            {
                // Inserts just after the first entry that is not pinned or has unread messages, or
                // at the front if none does, e.g. [T1 pinned, T2 pinned, A] puts the user at index
                // 3, and an empty list at 0.
                int nPos = 0;
                for (int i = 0; i < mLatestContact.Count; i++)
                {
                    if (mLatestContact[i].isTop == 0 || mLatestContact[i].unReadMsgCount > 0)
                    {
                        nPos = i + 1;
                        break;
                    }
                }
                mLatestContact.Insert(nPos, user);
            }
        }

        //获取第一个有未读消息的人
        public WXUser getUnreadOneUser()
        {
            WXUser user = null;
            // Returns the first recent contact with unread messages, in list order, or null.
            lock (mLatestContact)
            {
                foreach (WXUser u in mLatestContact) {
                    if (u.unReadMsgCount > 0) {
                        user = u;
                        break;
                    }
                }
            }
            return user;
        }

        public void updateCusProperty(List<int> cus_id_list, int property_id)
        {
            // Sets property_id on every contact whose id is in the list; matched ids are removed
            // from the caller's list, and the scan stops once it is empty.
            if (cus_id_list == null || cus_id_list.Count == 0 || property_id <=0)
            {
                return;
            }
            WXUser u = null;
            lock (mDicUser)
            {
                foreach (var v in mDicUser)
                {
                    u = v.Value;
                    if (cus_id_list.Contains(u.id))
                    {
                        u.property_id = property_id;
                        cus_id_list.Remove(u.id);
                    }
                    if (cus_id_list.Count == 0)
                    {
                        break;
                    }
                }
            }
        }
        //addQuestRepeat
        public int updateVerMsgRepeat(WXMsg msg)
        {
            int ret = -1;
            // The cast throws for non-verification messages; returns 1 when a stored request is
            // newly marked as a repeat, -1 when none matches or it was already marked.
            WXMsgVerify wv = (WXMsgVerify)msg;
            if (wv == null) { return -1; }
            lock (this.mVerifyMsgLst)
            {
                foreach (WXMsgVerify w in mVerifyMsgLst)
                {
                    if (w.Ver_UserName == wv.Ver_UserName)
                    {
                        if (w.Is_Repeat == 1) { break; }
                        w.Is_Repeat = 1;
                        ret = 1;
                        break;
                    }
                }
            }
            return ret;
        }
        //is_repeat
        public bool isRepeatUser(WXUser user)
        {
            bool bRepeat = false;
            // Only individual names (starting with '@' but not "@@") are checked, and a
            // one-character name throws on the second-character test.
            if (user == null || user.UserName == null || user.UserName.Trim().Equals("") || user.UserName[1] == '@' || user.UserName[0] != '@') { return bRepeat; }
            if (this.mVerifyMsgLst == null || this.mVerifyMsgLst.Count == 0) { return bRepeat; }
            lock (this.mVerifyMsgLst)
            {
                foreach (WXMsgVerify v in mVerifyMsgLst)
                {
                    if (v.Ver_UserName.Trim().Equals(user.UserName) && v.Is_Repeat == 1) {
                        bRepeat = true;
                        break;
                    }
                }
            }
            return bRepeat;
        }
        //add customer repeat record
        public int addCustomerRepeat(WXMsg msg, int exits_customer_id, string exits_uin)
        {
            return ChatCore.db.DBObjTransfer.addCustomerRepeat(msg, exits_customer_id,exits_uin);
        }
        public int updateCustomerRepeatNew(string user_name, int new_customer_id)
        {
            return ChatCore.db.DBObjTransfer.updateCustomerRepeatNew(user_name, this.mMe.Uin, new_customer_id);

        }

        public void syncPhoneAgreeVer(string user_name)
        {
            // Marks a stored request from this user as sent and tells listeners with
            // WX_OWN_PHONE_AGREE; names that are not individual contacts are ignored.
            if (user_name == null || user_name.Trim().Equals("") || user_name[1] == '@' || (!user_name.StartsWith("@"))) { return; }
            bool ck = false;
            lock (this.mVerifyMsgLst) {
                foreach (WXMsgVerify v in this.mVerifyMsgLst) {
                    if (v.Ver_UserName.Equals(user_name)) {
                        v.Is_Send = 1;
                        ck = true;
                        break;
                    }
                }
            }
            //通知到界面
            if (ck) {
                WXMsgOwn m = new WXMsgOwn();
                m.type = WXMsgDefine.WX_OWN_PHONE_AGREE;
                m.From = mMe.UserName;
                m.To = user_name;
                this.onNewMessage(m);
            }
        }
        public WXMsgVerify getVerMsg(string user_name) {
            // Same name rules as syncPhoneAgreeVer, but it reads the request list without taking
            // its lock.
            if (user_name == null || user_name.Trim().Equals("") || user_name[1] == '@' || (!user_name.StartsWith("@"))) { return null; }
            foreach (WXMsgVerify v in this.mVerifyMsgLst) {
                if (v.Ver_UserName.Equals(user_name)) {
                    return v;
                }
            }
            return null;
        }

        public void onSetBackFriend(List<WXUser> list) {
            foreach (IWXAccountListener il in this.mListenerLst)
            {
                il.onGetBackFriendList(list, this);
            }
        }

        private Boolean mbRestoreBlackFriendFromDB = false;
        public Boolean bRestoreBlackFriend
        {
            get { return mbRestoreBlackFriendFromDB; }
            set { mbRestoreBlackFriendFromDB = value; }
        }
        public void onAddBackFriend(List<WXUser> list)
        {
            // Restored database entries are keyed by their id as text and live entries by
            // UserName; duplicates are skipped, and listeners then get the full blocked-contact
            // list.
            if (list == null || list.Count == 0) { return; }
            lock (mDicBackUser) {
                foreach (WXUser u in list) {
                    if (u.isBackFromDB == 1)
                    {
                        if (mDicBackUser.ContainsKey(u.id.ToString()))
                        {
                            continue;
                        }
                        mDicBackUser.Add(u.id.ToString(), u);
                    }
                    else
                    {
                        if (mDicBackUser.ContainsKey(u.UserName))
                        {
                            continue;
                        }
                        mDicBackUser.Add(u.UserName, u);
                    }
                }
            }
            this.onSetBackFriend(this.searchBackFriend(""));
        }

        public List<WXUser> lastFriend { 
            get 
            { 
                // Returns the live list, not a copy, so callers see, and can change, the order the
                // service keeps.
                return mLatestContact; 
            } 
        }
        public void onCheckQRCode(WXMsgImage msg) {
            foreach (IWXAccountListener il in mListenerLst)
            {
                il.onCheckQRCode(msg);
            }
        }

        public int updateAddQuestRepeat(string user_name,string uin)
        {
            return ChatCore.db.DBObjTransfer.updateAddQuestRepeat(user_name, uin);
        }

        public int updatePacketMoney(double money, int customerId, string msgId)
        {
            // Rejects non-positive amounts, non-positive customer ids and blank message ids with
            // -1 before touching the database.
            if (money <= 0 || customerId <= 0
                || msgId == null || msgId.Trim().Equals(""))
            {
                return -1;
            }
            return ChatCore.db.DBObjTransfer.updatePacketMoney(money, customerId, msgId, me.Uin);

        }

        public void onMatchedInDB(WXUser u, int nCustomerId)
        {
            // Moves state saved from an earlier session onto the matched live contact: unread
            // count, draft and messages, then puts the contact in the recent list.
            if (mLatestRestoreContact == null || mLatestRestoreContact.Count == 0) { return; }
            WXUser Del = null;
            foreach (WXUser ru in mLatestRestoreContact)
            {
                if (ru.id == nCustomerId)
                {
                    Del = ru;
                    break;
                }
            }
            if (Del == null) { return; }
            // The restored entry is removed first, so each saved state is applied once.
            mLatestRestoreContact.Remove(Del);
            u.unReadMsgCount = Del.unReadMsgCount;
            u.LastDraft = Del.LastDraft;
            if (Del.msg.Count <= 0) { return; }
            foreach (WXMsg m in Del.msg) {
                if (m != null) {
                    // Saved messages get new From and To from their direction, since user names do
                    // not carry over from one session to the next.
                    if (m.directs == 1)
                    {
                        m.From = u.UserName;
                        m.To = me.UserName;
                    }
                    else {
                        m.From = me.UserName;
                        m.To = u.UserName;
                    }
                    u.msg.Add(m);
                }
            }
            if (!mLatestContact.Contains(u))
            {
                mLatestContact.Add(u);
            }
        }

    }
}
