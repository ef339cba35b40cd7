/*
 * Builds a typed WXMsg from a JSON message object. The subclass is chosen by MsgType, and for some
 * types also by SubMsgType or AppMsgType. Each subclass constructor reads its own fields from the
 * JObject. Returns null when MsgType matches none of the handled values.
 */
using System.Linq;

using Newtonsoft.Json.Linq;

using com.solvetec.crm.objs;

namespace com.solvetec.crm.utils
{
    public class WXMsgUtil
    {
        public static WXMsg createMsgByJson(JObject m)
        {
            WXMsg msg = null;

            int msgType = JOUtil.get<int>(m, "MsgType");
            if (msgType == WXMsgDefine.WX_M_TEXXT
             || msgType == WXMsgDefine.WX_M_SYS
            )
            {
                // 文本消息
                bool bfound = m.Properties().Any(p => p.Name == ("SubMsgType"));
                if (bfound == true)
                {
                    int nSubMsgType = JOUtil.get<int>(m, "SubMsgType");
                    // A location is built only when SubMsgType is 48 and OriContent is present;
                    // any other combination falls through to a plain WXMsg.
                    if (nSubMsgType == 48)
                    {
                        // 微信地图消息
                        bool found = m.Properties().Any(p => p.Name == ("OriContent"));
                        if (found == true)
                            msg = new WXMsgLocation(m);
                    }
                }
                // Fallback for text and system messages that did not become a location.
                if (msg == null)
                    msg = new WXMsg(m);
            }
            else if (msgType == WXMsgDefine.WX_M_AUDIO)
            {
                //音频消息
                msg = new WXMsgAudio(m);
            }
            else if (msgType == WXMsgDefine.WX_M_AUTOMATION)
            {
                //卡通消息(动态图片)
                msg = new WXMsgAutomation(m);
            }
            else if (msgType == WXMsgDefine.WX_M_IMAGE)
            {
                // 图像消息
                msg = new WXMsgImage(m);
            }
            else if (msgType == WXMsgDefine.WX_M_VERIFY)
            {
                //认证消息
                msg = new WXMsgVerify(m);
            }
            else if (msgType == WXMsgDefine.WX_M_SHARE_LINK)
            {
                int nAppMsgType = JOUtil.get<int>(m, "AppMsgType");
                // A share link whose AppMsgType is the app image type is built as WXMsgImage;
                // every other share link becomes WXMsgDoc.
                if (nAppMsgType == WXMsgDefine.WX_APP_MSG_IMAGE)
                {
                    msg = new WXMsgImage(m);
                }
                else
                {
                    // 应用链接消息
                    msg = new WXMsgDoc(m);
                }
            }
            else if (msgType == WXMsgDefine.WX_M_VIDEO)
            {
                // 视频消息
                msg = new WXMsgVideo(m);
            }
            else if (msgType == WXMsgDefine.WX_M_SHARE_CARD)
            {
                //群名片消息
                msg = new WXMsgCard(m);
            }
            else if (msgType == WXMsgDefine.WX_M_VIDEO_CHAT)
            {
                //视频聊天消息
                msg = new WXMsgVideoChat(m);
                // The object stays a WXMsgVideoChat, but its Type is overwritten to WX_M_VIDEO, so
                // code that switches on Type treats it as a video message.
                msg.Type = WXMsgDefine.WX_M_VIDEO;
            }
            else if (msgType == WXMsgDefine.WX_M_INIT)
            {
                //系统初始化消息
                msg = new WXMsgInit(m);
            }

            // Null here means MsgType was not one of the handled values.
            return msg;
        }
    }
}
