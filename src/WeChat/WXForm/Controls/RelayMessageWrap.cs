using System;
using com.solvetec.crm.objs;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// 转发消息：把一条消息（聊天、历史、收藏里的）复制成一条由 me 发给 friend 的新消息。
    /// friend 为 null 时接收人留空，由发送的聊天框填上当前好友。
    /// </summary>
    public class RelayMessageWrap
    {
        private WXUser mMe = null;
        private WXUser mFriend = null;

        public RelayMessageWrap(WXUser me, WXUser friend)
        {
            mMe = me;
            mFriend = friend;
        }

        /// <summary>
        /// 文字、图片、动画表情、文件/链接、视频、位置可转发，其他类型返回 null
        /// </summary>
        public WXMsg clone(WXMsg msg)
        {
            if (msg == null) return null;
            WXMsg newMsg = null;
            if (msg.Type == WXMsgDefine.WX_M_TEXXT)
            {
                newMsg = new WXMsg();
                newMsg.Type = WXMsgDefine.WX_M_TEXXT;
                newMsg.Msg = msg.Msg;
                if (newMsg.Msg == null) newMsg.Msg = msg.Content;
                newMsg.Content = newMsg.Msg;
            }
            else if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                newMsg = copyImage(msg as WXMsgImage, new WXMsgImage());
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                WXMsgAutomation a = copyImage(msg as WXMsgImage, new WXMsgAutomation()) as WXMsgAutomation;
                WXMsgAutomation org = msg as WXMsgAutomation;
                if (a != null && org != null)
                {
                    a.EMoticonMd5 = org.EMoticonMd5;
                    a.EmojiFlag = org.EmojiFlag;
                }
                newMsg = a;
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                WXMsgDoc d = copyImage(msg as WXMsgImage, new WXMsgDoc()) as WXMsgDoc;
                WXMsgDoc org = msg as WXMsgDoc;
                if (d != null && org != null)
                    d.AppMsgType = org.AppMsgType;
                newMsg = d;
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                WXMsgVideo v = copyImage(msg as WXMsgImage, new WXMsgVideo()) as WXMsgVideo;
                WXMsgVideo org = msg as WXMsgVideo;
                if (v != null && org != null)
                {
                    v.length = org.length;
                    v.play_data = org.play_data;
                }
                newMsg = v;
            }
            else if (msg.Type == WXMsgDefine.WX_M_POSITION)
            {
                WXMsgLocation l = copyImage(msg as WXMsgImage, new WXMsgLocation()) as WXMsgLocation;
                WXMsgLocation org = msg as WXMsgLocation;
                if (l != null && org != null)
                {
                    l.poiname = org.poiname;
                    l.label = org.label;
                    l.x = org.x;
                    l.y = org.y;
                    l.scale = org.scale;
                    l.maptype = org.maptype;
                }
                newMsg = l;
            }
            if (newMsg == null) return null;

            newMsg.directs = 0;
            newMsg.Readed = true;
            newMsg.Time = DateTime.Now;
            newMsg.clientId = DateTime.UtcNow.Ticks;
            newMsg.MsgId = null;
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

        // 图片类消息带着本地文件转发，重新上传（不用原消息的 MediaId）
        private WXMsgImage copyImage(WXMsgImage from, WXMsgImage to)
        {
            if (from == null) return null;
            to.Msg = from.Msg;
            to.Content = from.Content;
            to.FileName = from.FileName;
            to.FileSize = from.FileSize;
            to.Url = from.Url;
            to.ImgWidth = from.ImgWidth;
            to.ImgHeight = from.ImgHeight;
            to.commonFileName = from.commonFileName;
            to.orgImageFileName = from.orgImageFileName;
            if (to.orgImageFileName == null || to.orgImageFileName.Length == 0)
                to.orgImageFileName = from.FileName;
            if (to.FileName == null || to.FileName.Length == 0)
                to.FileName = to.orgImageFileName;
            return to;
        }
    }
}
