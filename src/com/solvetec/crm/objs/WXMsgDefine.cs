/*
 * Numeric message type codes that the message classes use to set and test mType. They are mutable
 * static fields rather than constants, so an assignment anywhere changes the value for every
 * reader.
 */
namespace com.solvetec.crm.objs
{
    public class WXMsgDefine
    {
        public static int WX_M_TEXXT = 1;
        /// <summary>
        /// Same value as WX_M_TEXXT, which is the name WXMsg compares against.
        /// </summary>
        public static int WX_M_TEXT = 1;
        public static int WX_M_IMAGE = 3;
        
        public static int WX_M_AUDIO = 34;
        public static int WX_M_VERIFY = 37;
        public static int WX_M_SHARE_CARD = 42;
        public static int WX_M_VIDEO = 62;
        public static int WX_M_AUTOMATION = 47;

        public static int WX_M_POSITION = 48;
        public static int WX_M_SHARE_LINK= 49;
        public static int WX_APP_MSG_SHARE_LINK=5;
        public static int WX_APP_MSG_MONEY_TRANSFER=2000;
        public static int WX_APP_MSG_DOCUMENT=6;
        public static int WX_M_INIT= 51;
        public static int WX_APP_MSG_IMAGE=2;
        
        public static int WX_M_SYSNOTICE=9999;
        public static int WX_M_SYS = 10000;
        public static int WX_M_DEL = 10002;

        public static int WX_M_VIDEO_CHAT = 0x2b;  //43 视频聊天
        //自定消息类型
        public static int WX_M_OWN_DEFINE = 20000;
        public static int WX_OWN_BACK = 20001;
        public static int WX_OWN_UNBACK = 20002;
        public static int WX_OWN_PHONE_AGREE = 20003; //已将手机号经结果
    }
}
