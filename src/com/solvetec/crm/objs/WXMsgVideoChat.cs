/*
 * Marks a video-chat message, reusing the video parsing.
 */
using com.solvetec.crm.utils;
using Newtonsoft.Json.Linq;
namespace com.solvetec.crm.objs
{
    public class WXMsgVideoChat : WXMsgVideo
    {
        //视频对话消息
        public WXMsgVideoChat() : base()
        {
            mType = WXMsgDefine.WX_M_VIDEO_CHAT;
        }

        public WXMsgVideoChat(JObject jo) : base(jo)
        {
            // Reset after base(jo) because the video constructor sets the video type.
            mType = WXMsgDefine.WX_M_VIDEO_CHAT;
        }
    }
}
