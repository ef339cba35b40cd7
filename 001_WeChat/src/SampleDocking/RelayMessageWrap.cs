using System;
using System.Reflection;
using com.solvetec.crm.objs;

namespace SampleDocking
{
    /// <summary>
    /// 把一条已有的消息（收藏、聊天记录）复制成由me发出的新消息，friend为空时由聊天框填接收人
    /// </summary>
    public class RelayMessageWrap
    {
        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        private WXUser mMe = null;
        private WXUser mFriend = null;

        public RelayMessageWrap(WXUser me, WXUser friend)
        {
            mMe = me;
            mFriend = friend;
        }

        /// <summary>
        /// 同类型的新消息：内容和文件照旧，发送方、方向、时间和消息号重新设置
        /// </summary>
        public WXMsg clone(WXMsg msg)
        {
            if (msg == null) return null;
            WXMsg newMsg = (WXMsg)memberwiseClone.Invoke(msg, null);
            newMsg.directs = WXMsg.WX_MD_SEND;
            newMsg.Readed = true;
            newMsg.Time = DateTime.Now;
            newMsg.clientId = DateTime.UtcNow.Ticks;
            newMsg.MsgId = "" + newMsg.clientId;
            newMsg.isFavourite = false;
            if (mMe != null)
            {
                newMsg.From = mMe.UserName;
                newMsg.UIN = mMe.Uin;
            }
            if (mFriend != null)
            {
                newMsg.To = mFriend.UserName;
                newMsg.Rcontact_id = mFriend.id;
            }
            return newMsg;
        }
    }
}
