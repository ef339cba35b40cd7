/*
 * Holds one contact or group chat. It carries profile fields, an in-memory message list, group
 * members and stop-word messages. Messages are saved through wxService, and only once id is
 * positive, which onMatchedInDB sets when the contact is matched to a customer record. The message
 * list is capped near 100 entries, and most of its mutations lock the list itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using logutils;
using com.solvetec.crm.utils;
using com.solvetec.crm.WeixinApp;
using Newtonsoft.Json.Linq;

namespace com.solvetec.crm.objs
{
    public class WXUser
    {
        private String mstrHdrImageFileName = "";

        /// <summary>
        /// Icon = null has no effect because the setter ignores null. UserName is left null, so
        /// types cannot be read until it is set.
        /// </summary>
        public WXUser()
        {
            id = 0;
            Uin = "";
            Owner_Uin = "";
            NickName = "";
            RemarkName = "";
            Alias = "";
            PYQuanPin = "";
            Sex = "0";
            Signature = "";
            RemarkPYQuanPin = "";
            Province = "";
            City = "";
            Group_id = 0;
            User_id = 0;
            Customer_id = 0;
            Owner_user_weixin = "";
            Icon = null;
            HeadImgUrl = "";
            VerifyFlag = 0;
            LastDraft = null;
            keyWord = "";
            IsOwner = 0;
            Statues = -1;
            FirstProduct = "";
        }

        private IWXAccountService _wxService;

        /// <summary>
        /// Must be assigned before add saves a message or onMatchedInDB runs, since both call it
        /// without a null check.
        /// </summary>
        public IWXAccountService wxService
        {
            get { return _wxService; }
            set { _wxService = value; }
        }

        public String headerImageFileName
        {
            get { return mstrHdrImageFileName; }
            set { mstrHdrImageFileName = value; }
        }

        private String _uin = "";

        public String Uin
        {
            get { return _uin; }

            // Null is stored as "", so readers can call string methods without checking. NickName,
            // Alias, RemarkName and encryptChatRoomId follow the same rule; Owner_Uin does not.
            set
            {
                _uin = value;
                if (_uin == null) _uin = ""; 
            }
        }

        private String _owner_uin = "";

        public String Owner_Uin
        {
            get { return _owner_uin; }

            set { _owner_uin = value; }
        }

        private int _unReadMsgCount = 0;

        public int unReadMsgCount
        {
            get { return _unReadMsgCount; }
            set { _unReadMsgCount = value; }
        }

        /// <summary>
        /// A negative count is reset first, so -3 becomes 1 and not -2.
        /// </summary>
        public void incrUnRead()
        {
            if (_unReadMsgCount < 0)
            {
                _unReadMsgCount = 0;
            }

            _unReadMsgCount++;
        }

        public void clearUnRead()
        {
            _unReadMsgCount = 0;
        }

        private string _userName;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private String _nickName = "";

        public String NickName
        {
            get { return _nickName; }
            set
            {
                _nickName = value;

                if (_nickName == null)
                {
                    _nickName = "";
                }
            }
        }

        private String _headImgUrl = "";

        public String HeadImgUrl
        {
            get { return _headImgUrl; }
            set { _headImgUrl = value; }
        }

        private int _id = 0;

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _user_id = 0;

        public int User_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private int _group_id = 0;

        public int Group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }

        private int _customer_id = 0;

        public int Customer_id
        {
            get { return _customer_id; }
            set { _customer_id = value; }
        }

        private string _owner_user_weixin;

        public string Owner_user_weixin
        {
            get { return _owner_user_weixin; }
            set { _owner_user_weixin = value; }
        }

        private String _alias = "";

        public String Alias
        {
            get { return _alias; }

            set
            {
                _alias = value;
                if (_alias == null) _alias = "";
            }
        }

        private bool _hasDefaultAlias = false;

        public bool hasDefaultAlias
        {
            get { return _hasDefaultAlias; }
            set { _hasDefaultAlias = value; }
        }

        private String _remarkName = "";

        public String RemarkName
        {
            get { return _remarkName; }

            set
            {
                _remarkName = value;
                if (_remarkName == null) _remarkName = "";
            }
        }

        private String _sex;

        public String Sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        private String _signature;

        public String Signature
        {
            get { return _signature; }
            set { _signature = value; }
        }

        private String _city;

        public String City
        {
            get { return _city; }
            set { _city = value; }
        }

        private String _province;

        public String Province
        {
            get { return _province; }
            set { _province = value; }
        }

        private String _pyQuanPin;

        public String PYQuanPin
        {
            get { return _pyQuanPin; }
            set { _pyQuanPin = value; }
        }

        private String _remarkPYQuanPin;

        public String RemarkPYQuanPin
        {
            get { return _remarkPYQuanPin; }
            set { _remarkPYQuanPin = value; }
        }

        private Image _icon;

        public Image Icon
        {
            get
            {
                // Loads the image lazily from headerImageFileName the first time it is needed. A
                // load failure is logged and null is returned, and the load is tried again on the
                // next read.
                if ((_icon == null) && (headerImageFileName != null) && (headerImageFileName.Length > 0))
                {
                    try
                    {
                        _icon = WXMediaUtil.FromFile(headerImageFileName);
                    }
                    catch (Exception e)
                    {
                        AppLog.log("WXUSER->Icon:", e);
                    }
                }
                return _icon;
            }
            set
            {
                // Null is ignored; clearIcon is the only way to drop a cached image.
                if (value != null)
                {
                    _icon = value;
                }
            }
        }

        /// <summary>
        /// Disposes the cached image and clears it, so the next Icon read reloads it from file.
        /// Errors during Dispose are swallowed.
        /// </summary>
        public void clearIcon()
        {
            if (_icon == null)
            {
                return;
            }
            try
            {
                _icon.Dispose();
            }
            catch (Exception)
            {
            }
            _icon = null;
        }

        public string ShowName
        {
            get { return normalizeShowName(); }
        }

        public string ShowPinYin
        {
            get
            {
                // A non-empty remark pinyin wins; otherwise the plain pinyin is returned, which
                // may be null.
                if ((_remarkPYQuanPin != null) && (!_remarkPYQuanPin.Equals("")))
                {
                    return _remarkPYQuanPin;
                }
                return _pyQuanPin;
            }
        }

        private int mWaterMarkCount = 0;

        /// <summary>
        /// Linear scan by MsgId that takes no lock itself. deleteOneMsg calls it while already
        /// holding the list's lock.
        /// </summary>
        public WXMsg findMsgByMsgId(String strMsgId)
        {
            if (mMsgLst.Count == 0 || strMsgId == null || strMsgId.Length == 0)
            {
                return null;
            }
            foreach (WXMsg m in mMsgLst)
            {
                if (m.MsgId != null && m.MsgId.Equals(strMsgId))
                {
                    return m;
                }
            }
            return null;
        }


        private List<WXMsg> mMsgLst = new List<WXMsg>();

        public List<WXMsg> msg
        {
            get { return mMsgLst; }
            set { mMsgLst = value; }
        }

        /// <summary>
        /// Adding a message already in the list is not a second insert; such a message is saved
        /// again only if directs and sendingState are both 0. A new message is saved only once the
        /// contact has a database id. When the list reaches 110 entries, the oldest are disposed
        /// until 100 remain: 110 entries give nFrom = 10 removals. lastMessageId is then reset to
        /// 0.
        /// </summary>
        public void add(WXMsg m)
        {
            if (mMsgLst.Contains(m))
            {
                if (m.directs == 0 && m.sendingState == 0)
                {
                    wxService.triggerSaveMsg(m, this);
                }
                return;
            }
            lock (mMsgLst)
            {
                mMsgLst.Add(m);
            }
            if (m.sendingState == 0 && id > 0)
            {
                wxService.triggerSaveMsg(m, this);
            }

            if (mMsgLst.Count < 110)
            {
                return;
            }

            lock (mMsgLst)
            {
                int nFrom = mMsgLst.Count - 100;
                for (int i = 0; i < nFrom; i++)
                {
                    WXMsg m0 = mMsgLst[0];
                    mMsgLst.RemoveAt(0);
                    m0.Dispose();
                    m0 = null;
                }
                lastMessageId = 0;
            }
        }

        /**
         * 从数据库中返回消息。
         * @param lst
         */
        public void addFromDB(List<WXMsg> lst)
        {
            // Loads only into an empty list, so a second call or a call after live messages
            // arrived does nothing. Each item goes to the front, which reverses the order: [a,b,c]
            // becomes [c,b,a].
            if (lst == null || lst.Count == 0) return;

            lock (mMsgLst)
            {
                if (mMsgLst.Count > 0) return;
                foreach (WXMsg m in lst)
                {
                    mMsgLst.Insert(0, m);
                }
            }
        }

        /// <summary>
        /// Appends to the caller's list without clearing it. Without bGetAll only the newest 10 are
        /// copied, so 25 stored messages give indices 15 through 24, oldest first.
        /// </summary>
        public void getLastShowMessage(List<WXMsg> msg, bool bGetAll)
        {
            lock (mMsgLst)
            {
                if (!bGetAll)
                {
                    int nmsg = 0, i;
                    //从后往前显示，最新的显示。
                    int size = mMsgLst.Count;
                    if (size > 10)
                    {
                        nmsg = size - 10;
                    }

                    for (i = nmsg; i < size; i++)
                    {
                        msg.Add(mMsgLst[i]);
                    }
                }
                else
                {
                    foreach (WXMsg m in mMsgLst)
                    {
                        msg.Add(m);
                    }
                }
            }
        }

        /// <summary>
        /// The removed message is not disposed, unlike messages trimmed by add.
        /// </summary>
        public void deleteOneMsg(String msg_id)
        {
            lock (mMsgLst)
            {
                WXMsg msgDel = findMsgByMsgId(msg_id);
                if (msgDel == null)
                {
                    return;
                }
                mMsgLst.Remove(msgDel);
            }
        }

        /**
         * 获得最近的消息。
         */
        public WXMsg GetLatestMsg()
        {
            // Reads without a lock and returns the most recently appended message, or null when
            // the list is empty.
            WXMsg m = null;
            if (msg.Count == 0)
            {
                return null;
            }
            m = msg.Last();
            return m;
        }

        /**
         * 增加群成员。
         * @param m
         */
        public void addMembers(WeixinGroupMembersInfo m)
        {
            mGroupMembers.add(m);
        }

        /**
         * 从群中找出成员。
         * @param strKey
         * @return
         */
        public WeixinGroupMembersInfo findMemberByUserName(string strUserName)
        {
            return mGroupMembers.findByUserName(strUserName);
        }

        /**
         * 按照Uin找成员。
         * @param strUin
         * @return
         */
        public WeixinGroupMembersInfo findByUin(String strUin)
        {
            return mGroupMembers.findByUin(strUin);
        }

        /// <summary>
        /// Group chats keep their members here; the three member methods above simply delegate to
        /// it.
        /// </summary>
        private GroupChatMembers mGroupMembers = new GroupChatMembers();

        public GroupChatMembers groupMembers()
        {
            return mGroupMembers;
        }

        /// <summary>
        /// An empty remark falls back to NickName. The remark is HTML-decoded into a copy, and
        /// every "&lt;span" in it must be followed somewhere later by "@&lt;/span&gt;"; one without
        /// that ending returns NickName. When all are closed, or there are none, the stored
        /// RemarkName is returned, not the decoded copy.
        /// </summary>
        private String normalizeShowName()
        {
            if ((RemarkName == null) || (RemarkName.Length == 0))
            {
                return NickName;
            }
            string s = RemarkName;
            s = WebUtility.HtmlDecode(s);
            int i = 0;
            i = s.IndexOf("<span");

            while (i >= 0)
            {
                // Cutting past "<span" removes that occurrence, so the next search finds the
                // following one or none.
                s = s.Substring(i + 5);

                i = s.IndexOf("@</span>");
                if (i < 0)
                {
                    //有可能拿到的不是店铺的备注名，备注名中带有 span 标签。
                    //没有找到结尾标签，返回昵称。
                    return NickName;
                }
                i = s.IndexOf("<span");
            }
            return RemarkName;
        }

        private string _attr_status;

        public string attr_status
        {
            get { return _attr_status; }
            set { _attr_status = value; }
        }

        private int _contact_flag = 0;

        public int contact_flag
        {
            get { return _contact_flag; }
            set { _contact_flag = value; }
        }

        private string _encryptChatRoomId = "";

        public string encryptChatRoomId
        {
            get { return _encryptChatRoomId; }

            set
            {
                _encryptChatRoomId = value;
                if (_encryptChatRoomId == null) _encryptChatRoomId = "";
            }
        }

        private int _verifyFlag = -1;

        public int VerifyFlag
        {
            get { return _verifyFlag; }
            set { _verifyFlag = value; }
        }

        private int _property_id = -1;

        public int property_id
        {
            get { return _property_id; }
            set { _property_id = value; }
        }

        private Object _LastDraft;

        public Object LastDraft
        {
            get { return _LastDraft; }
            set { _LastDraft = value; }
        }

        private int _isTop = -1;

        public int isTop
        {
            get { return _isTop; }
            set { _isTop = value; }
        }

        private string _keyWord = "";

        public string keyWord
        {
            get { return _keyWord; }
            set { _keyWord = value; }
        }

        private int _is_effective = 0;

        public int is_effective
        {
            get { return _is_effective; }
            set { _is_effective = value; }
        }

        private int _province_id = -1;

        public int province_id
        {
            get { return _province_id; }
            set { _province_id = value; }
        }

        private int _city_id = -1;

        public int city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        //联系人类型   	conType
        public int types
        {
            // Computed on every read from UserName and VerifyFlag.
            get { return getRcontactType(this); }
        }

        /// <summary>
        /// "@@" prefixes are checked before the single "@". A single "@" user with VerifyFlag 24
        /// gives 24 &amp; 8 = 8, so the result is 3. Any name without "@" gives 4. UserName must
        /// not be null.
        /// </summary>
        private static int getRcontactType(WXUser u)
        {
            int ret = -1;
            if (u.UserName.StartsWith("@"))
            {
                if (u.UserName.StartsWith("@@"))
                {
                    ret = 2; //群聊
                }
                else if ((u.VerifyFlag & 8) > 0)
                {
                    ret = 3; //公众号
                }
                else
                {
                    ret = 1; //朋友
                }
            }
            else
            {
                ret = 4; //服务号
            }
            return ret;
        }

        private int _isOwner = -1;

        public int IsOwner
        {
            get { return _isOwner; }
            set { _isOwner = value; }
        }

        public WXMsg findMessageByClientId(long clientId)
        {
            // 0 is treated as "no client id" and never matched.
            if (clientId == 0)
            {
                return null;
            }
            if (mMsgLst.Count == 0)
            {
                return null;
            }
            WXMsg msg = null;
            lock (mMsgLst)
            {
                foreach (WXMsg m in mMsgLst)
                {
                    if (m.clientId == clientId)
                    {
                        msg = m;
                        break;
                    }
                }
            }
            return msg;
        }

        private int _Statues = -1;

        public int Statues
        {
            get { return _Statues; }
            set { _Statues = value; }
        }

        private Boolean _isReadMsg = true;

        public Boolean isReadMsg
        {
            get { return _isReadMsg; }
            set { _isReadMsg = value; }
        }

        private List<WXMsg> _stop_word_msg = new List<WXMsg>();

        public List<WXMsg> stop_word_msg
        {
            get { return _stop_word_msg; }
            set { _stop_word_msg = value; }
        }

        /// <summary>
        /// Matches on db_id, not MsgId, and reads the list without taking its lock.
        /// </summary>
        public WXMsg getStopWord(int msg_id)
        {
            if (_stop_word_msg.Count == 0)
            {
                return null;
            }
            foreach (WXMsg m in _stop_word_msg)
            {
                if (m.db_id == msg_id)
                {
                    return m;
                }
            }
            return null;
        }

        public void removeStopWord(WXMsg msg)
        {
            lock (_stop_word_msg)
            {
                _stop_word_msg.Remove(msg);
            }
        }

        public void addStopWord(WXMsg msg)
        {
            lock (_stop_word_msg)
            {
                _stop_word_msg.Add(msg);
            }
        }

        /// <summary>
        /// Appends without the duplicate check, trimming or saving that add performs.
        /// </summary>
        internal void addCustomerHistoryMessage(List<WXMsg> lst)
        {
            lock (mMsgLst)
            {
                mMsgLst.AddRange(lst);
            }
        }

        /**
         * 从数据库中恢复的第一条记录的id ， 1 表示没有从数据库中恢复， 0 表示正在恢复。> 0 时表示从数据库中恢复。
         */
        public int mIsBackFromDB = 1;

        //backFromDB的get， set函数
        public int isBackFromDB
        {
            get { return mIsBackFromDB; }
            set { mIsBackFromDB = value; }
        }

        /// <summary>
        /// Reset to 0 whenever add trims old messages.
        /// </summary>
        public int lastMessageId { get; set; }

        private String mFirstPoduct = "";

        public String FirstProduct
        {
            get { return mFirstPoduct; }
            set { mFirstPoduct = value; }
        }

        /// <summary>
        /// id is set before anything is saved, so later calls to add save new messages. With
        /// messages present, each one in the list goes to triggerSaveMsg without filtering here,
        /// and the service is notified after all of them. With no messages, only the notification
        /// is sent.
        /// </summary>
        public void onMatchedInDB(int customerId)
        {
            if (mMsgLst == null || mMsgLst.Count == 0)
            {
                id = customerId;
                wxService.onMatchedInDB(this, customerId);
                return;
            }
            lock (mMsgLst)
            {
                //写入数据库的消息包括：接收的消息和发出未确认的消息。
                id = customerId;
                foreach (WXMsg m in mMsgLst)
                {
                    wxService.triggerSaveMsg(m, this);
                }
            }
            wxService.onMatchedInDB(this, customerId);
        }
    }
}
