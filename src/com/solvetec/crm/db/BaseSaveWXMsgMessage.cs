/*
 * Saves one chat message as a queued thread job. Init messages are ignored, verify messages also
 * get an add-request record, and a message without a positive Group_id stops there. A message
 * lacking Rcontact_id takes the friend's id, but only when the friend's UserName is empty or
 * starts with "@". After saveMsg, messages other than image, text and system are also posted for
 * document upload, even when the save failed.
 */
using com.solvetec.crm.objs;
using com.solvetec.crm.threads;
using ChatCore.db;
using logutils;

namespace com.solvetec.crm.db
{
    public class BaseSaveWXMsgMessage : IThreadMessage
    {
        private WXMsg mMsg;
        private WXUser mMeUser;
        private WXUser mFriend;

        public BaseSaveWXMsgMessage(WXMsg msg, WXUser meUser, WXUser friend)
        {
            mMsg = msg;
            mMeUser = meUser;
            mFriend = friend;
        }

        public void run()
        {

            if (mMsg == null || mFriend == null || mMeUser == null)
            {
                return;
            }
            if (mMsg.Type == WXMsgDefine.WX_M_INIT)
            {
                return;
            }
            if (mMsg.Type == WXMsgDefine.WX_M_VERIFY)
            {
                DBObjTransfer.saveWxAddQuestMsg(mMsg, mMeUser);
            }
            if (mMsg.Group_id <= 0)
            {
                return;
            }
            if (mMsg.Rcontact_id <= 0)
            {
                if (mFriend.UserName != null && mFriend.UserName.Length > 0 && mFriend.UserName[0] != '@')
                {
                    return;
                }
                mMsg.Rcontact_id = mFriend.id;
            }
            // Reached when the friend has no stored id yet; the message is logged and dropped.
            if (mMsg.Rcontact_id <= 0)
            {
                AppLog.log("save Message error:=> 好友还没有保存到数据库,消息放后面保存:msgid=" + mMsg.MsgId + ",uin=" + mMsg.UIN);
                return;
            }

            int iRet = DBObjTransfer.saveMsg(mMsg);
            if (iRet != 0)
            {
                AppLog.loge("save Message error:=>type:" + mMsg.Type + ",uin:" + mMsg.UIN + ",content:" + mMsg.Content);
            }
            if (mMsg.Type == WXMsgDefine.WX_M_IMAGE || mMsg.Type == WXMsgDefine.WX_M_TEXXT
                                                        || mMsg.Type == WXMsgDefine.WX_M_SYS)
            {
                return;
            }
            mMeUser.wxService.postUploadDocument(mMsg);
        }

        public void clean()
        {
            mMsg = null;
            mMeUser = null;
            mFriend = null;
        }

    }

}
