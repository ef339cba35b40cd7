using System;
using System.Collections.Generic;
using com.solvetec.crm.bean;

namespace WeChatDB
{
    /// <summary>
    /// Entry of the WeChat window's own store. It lives in the CRM database, so starting it only
    /// makes the accessors and exiting drops them.
    /// </summary>
    public static class WeChatDBApp
    {
        private static IRcontact mRcontact = null;
        private static IMsgAdd mMsgAdd = null;
        private static IWeixinFavourite mFavourite = null;
        private static IGreetDB mGreet = null;
        private static readonly object mLock = new object();

        public static void wechatDBStart()
        {
            lock (mLock)
            {
                if (mRcontact == null) mRcontact = new RcontactStore();
                if (mMsgAdd == null) mMsgAdd = new MsgAddStore();
                if (mFavourite == null) mFavourite = new WeixinFavouriteStore();
                if (mGreet == null) mGreet = new GreetStore();
            }
        }

        public static void wechatDBExit()
        {
            lock (mLock)
            {
                mRcontact = null;
                mMsgAdd = null;
                mFavourite = null;
                mGreet = null;
            }
        }

        /// <summary>
        /// The accessors start the store when a caller comes before wechatDBStart.
        /// </summary>
        public static IRcontact getRContact()
        {
            wechatDBStart();
            return mRcontact;
        }

        public static IMsgAdd getMsgAdd()
        {
            wechatDBStart();
            return mMsgAdd;
        }

        public static IWeixinFavourite getFavourite()
        {
            wechatDBStart();
            return mFavourite;
        }

        public static IGreetDB getGreetDB()
        {
            wechatDBStart();
            return mGreet;
        }
    }

    /// <summary>
    /// The stored WeChat contacts (weixin_rcontact).
    /// </summary>
    public interface IRcontact
    {
        int updateNickName(int id, string nick_name);
        /// <summary>
        /// The contact the customer is, or null.
        /// </summary>
        WeixinRcontactInfo getRcontactInfoByCustomerId(int customer_id);
        /// <summary>
        /// 0 when found.
        /// </summary>
        int get(int id, WeixinRcontactInfo info);
    }

    /// <summary>
    /// The stored WeChat messages (weixin_message).
    /// </summary>
    public interface IMsgAdd
    {
        /// <summary>
        /// Fills info with the message msgId of account uin; 0 when found.
        /// </summary>
        int get(string msgId, string uin, WeixinMessageInfo info);
    }

    /// <summary>
    /// A user's favourite messages (weixin_favourite): each keeps the message JSON and a remark.
    /// uin null means every account of the user; remark and search null mean no filter.
    /// </summary>
    public interface IWeixinFavourite
    {
        void getRemarkList(int user_id, List<string> list);
        int addMsg(string msg_id, string uin, int user_id, string remark, string json);
        int getUserFavouriteCount(int user_id, string uin, string remark, string search);
        /// <summary>
        /// One page of {remark, json, time}; -1 on error.
        /// </summary>
        int getFavouriteContent(List<string[]> list, int user_id, string uin, string remark, string search, int page_size, int page);
        int delFavourite(string msg_id);
        int updateRemark(string msg_id, string remark);
    }

    /// <summary>
    /// The common phrases (greet).
    /// </summary>
    public interface IGreetDB
    {
        void getAll(List<GreetInfo> list, int user_id);
        int getInfo(int id, GreetInfo info);
        /// <summary>
        /// Deletes the entry and everything under it.
        /// </summary>
        int deleteAll(int id);
    }
}
