/*
 * Declares the operations of one logged-in Weixin account: avatars, single and mass message
 * sending, contacts, groups, remarks, verification requests, blacklisted friends and customer
 * records. Observers subscribe through addListener and removeListener and receive events as
 * IWXAccountListener calls. Most changing operations return an int result, while lookups return
 * WXUser, WXMsg or lists. IWXAsyncCallback lets one overload of wxbatchGetGroups report its result
 * through a callback object instead of filling a list.
 */
using System;
using System.Collections.Generic;
using com.solvetec.crm.objs;
using com.solvetec.crm.HTTP;
using System.Threading;

namespace com.solvetec.crm.WeixinApp
{
    /// <summary>
    /// Interface of Weixin
    /// 
    /// Thread Safe: 
    /// Nothing
    /// </summary>
    public interface IWXAccountService
    {

#region 头像，图标
        /// <summary>
        /// Both avatar getters are keyed by the account's user name string and return raw image
        /// bytes, so decoding is left to the caller.
        /// </summary>
        byte[] GetIcon(string userName);
        byte[] GetHeadImg(string userName);
#endregion

#region 发送消息
        /// <summary>
        /// send a message into a user/group
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="receiver">to</param>
        /// <param name="msg">the message</param>
        int onSendMsg(WXUser sender, WXUser receiver, WXMsg msg);
#endregion

#region IListeners
        /// <summary>
        /// These calls register and unregister the objects that receive the IWXAccountListener
        /// events.
        /// </summary>
        void removeListener(IWXAccountListener l);
        void addListener(IWXAccountListener l);
#endregion

        WXUser get(string strUserName);

        WXUser me { get; set; }

        /// <summary>
        /// 登录用户的id
        /// </summary>
        int user_id { get; set; }

        /// <summary>
        /// user 种类， 当做 group id
        /// </summary>
        int group_id { get; set; }

        void triggerSaveMsg(WXMsg msg, WXUser friend);
        int changeRemark(WXUser user, string strNewRemark);
       
        /// <summary>
        /// Takes a message from the threads package rather than a WXMsg, so an image post is handed
        /// over in that package's message form.
        /// </summary>
        void postImageMessage(com.solvetec.crm.threads.IThreadMessage wm);
        
        void getOrgImage(WXMsg msg);
                
        void getPlayVideo(WXMsgVideo msg);

        void stop();

        List<WXUser> addUnReadUser2Lastest(WXUser u);
        
        int updateRemarkByUI(WXUser user, string strNewRemark);
        void downDocument(WXMsg msg);
        void postUploadDocument(WXMsg msg);
        void saveLoginInfo(WXUser info, int direct, int way, int sync_number);
        void onNewMessage(WXMsg msg);

        int changeGroupMemberRemarkName(string strGroupUserName, string strNewRemarkName);
        /// <summary>
        /// 在对方设置了隐私的时候，才可以发送好友申请
        /// </summary>
        int addGroupMemberVerify(string strVerifyContent, string strFriendUserName);
        int modifyGroupNickName(WXUser group);
        /// <summary>
        /// These two overloads log either plain text or text together with the Exception that
        /// caused it.
        /// </summary>
        void onLogMessage(string msg);
        void onLogMessage(string msg, Exception e);

        /// <summary>
        /// The property has only a getter, so callers can read the pending verification list but
        /// cannot assign a new one.
        /// </summary>
        List<WXMsgVerify> verifyMsgs { get; }
        void verifyMsgAgreed(WXMsgVerify msg, WXUser me);
        void clearUnReadMessageCount(WXUser u);

        void clearUnReadMessageCountImpl(WXUser u);
        int version { get; set; }
        void onWXLogOut();
        void resetLastContact(List<WXUser> lst);
        int setTop(string user_name, string strRemarkName, int op);
        int updateTel(int id, string tel);
        WXMsg getMsg(string msg_id, string uin);
        void updateFriend(WXUser friend);
        void updateFriendNickName(WXUser friend, string nick_name);
        /// <summary>
        /// This overload reports its result through an IWXAsyncCallback, while the next one takes
        /// group names as a string array and fills a list supplied by the caller.
        /// </summary>
        void wxbatchGetGroups(List<WXUser> lstGroups, IWXAsyncCallback cb);
        void wxbatchGetGroups(string[] grps, List<WXUser> lst);
        int getAll(string str, List<object> lst);
        /// <summary>
        /// friendCount, bSyncContactOK and lastFriend have only getters, so callers can read these
        /// values but cannot assign them.
        /// </summary>
        int friendCount { get;}

        void saveContact(int x);
        int revokeMsg(String msg_id, String to_username);
        int kickMember(String username, String group_username);
        int getCustomerByTelephone(string tel);
        bool bSyncContactOK { get; }
        int updateVerAgree(WXMsg msg);
        int getLogOutInt();

        /// <summary>
        /// 群发消息
        /// </summary>
        /// <param name="msgLst">群里的每个人一条消息，其他信息要一样</param>
        /// <param name="send_id_list">成功发送的 customers 表的ID列表</param>
        int onGroupSendMsg(List<WXMsg> msgLst, List<int> send_id_list,
            List<int> send_ok_list, List<int> failedIDList);
        /// <summary>
        /// Takes the same kinds of ID lists that onGroupSendMsg fills, so the outcome of a mass
        /// send can be recorded against a single WXMsg.
        /// </summary>
        void addGroupSendHistory(WXMsg msg, List<int> send_id_list, List<int> failedIDList);
        void addStopWord(WXMsg msg);
        void insertTop(WXUser user);
        int sendHeartbeat(int nIndex);
        void exit();
        int addCustomerHistoryMessage(WXUser u, List<WXMsg> lsm);
        void setLastFriendChangedFlag();
        WXUser findFriendById(int nCustomerId);
        void updateLastFriendMessage();
        bool isBlackFriend(WXUser u);
        List<WXUser> searchBackFriend(string name);
        WXUser getBackUser(string user_name);
        void insertIntoLastFriend(WXUser user);
        WXUser getUnreadOneUser();
        int updateVerMsgRepeat(WXMsg msg);
        bool isRepeatUser(WXUser user);
        int addCustomerRepeat(WXMsg msg, int exits_customer_id, string exits_uin);
        int updateCustomerRepeatNew(string user_name, int new_customer_id);
        bool isInVerMsg(WXMsg msgVer);
        WXMsgVerify getVerMsg(string user_name);
        void onAddBackFriend(List<WXUser> list);
        /// <summary>
        /// Unlike the other flags here, this one has a setter, so callers can switch it on or off.
        /// </summary>
        bool bRestoreBlackFriend { get; set; }
        List<WXUser> lastFriend { get;}

        void onCheckQRCode(WXMsgImage msg);
        int updateAddQuestRepeat(string user_name, string uin);

        int updatePacketMoney(double money, int customerId, string msgId);
        void onMatchedInDB(WXUser u, int nCustomerId);
    }

    /// <summary>
    /// async callback
    /// </summary>
    public interface IWXAsyncCallback
    {
        /// <summary>
        /// Both arguments are typed object, so an implementation must cast sender and result to
        /// whatever the calling method passes in.
        /// </summary>
        int runCallback(Object sender, Object result);
    }
}
