/*
 * Voice message: it reuses the image message's fields and JSON parsing and only changes the
 * message type to the audio value.
 */
using com.solvetec.crm.utils;
using Newtonsoft.Json.Linq;

namespace com.solvetec.crm.objs
{
    /// <summary>
    /// 语音消息
    /// </summary>
    public class WXMsgAudio : WXMsgImage
    {
        public WXMsgAudio() : base()
        {
            mType = WXMsgDefine.WX_M_AUDIO;

        }
        public WXMsgAudio(JObject jo) : base(jo)
        {
            mType = WXMsgDefine.WX_M_AUDIO;
        }

    }
}
