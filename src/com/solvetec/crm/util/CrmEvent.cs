/*
 * Holds numeric event codes as public static int fields, numbered 1000 to 1022 and then 1030.
 * Several are marked by their comments as no longer used. The login command handled in
 * RecvRemoteThread uses the literal 2008, outside this set.
 */
namespace com.solvetec.crm.util
{
    public class CrmEvent
    {
        public static int LOGIN_EVENT = 1000;
        public static int DAIL_EVENT = 1001;
        public static int CALL_EVENT = 1002;
        public static int NOTICE_EVNET = 1003;
        public static int SMS_EVENT = 1004;
        public static int FILE_EVENT = 1005;
        public static int PARA_CHANGE = 1006;
        public static int FILE_DOWNLOAD_EVENT = 1007;
        public static int OFFLINE_MSG_EVENT = 1008;
        public static int KILL_USER_EVENT = 1009;
        public static int MOBILE_SMS_SEND_EVENT = 1010; //手机短信发送，已作废
        public static int MOBILE_SMS_RECV_EVENT = 1011; //手机短信接收
        public static int SEARCH_CALLING_STATUS_EVENT = 1012; //查询呼叫状态
        public static int FILE_DELETE_EVENT = 1013;
        public static int RECV_MOBILE_SMS_EVENT = 1014; //收到手机短信
        public static int CUSTOMER_SHARE_EVENT = 1015;  //客户资源共享
        public static int HUNGE_USER_CHANNEL_EVENT = 1016;//挑别某个工号的channel
        public static int HEARTBEAT_EVENT = 1017;  //客户端心跳
        public static int SCREEN_SHOT_UPLOAD_EVENT = 1018; //截屏上传服务器
        public static int MONITOR_TELEPHONE_EVENT = 1019;  //监听某个电话
        public static int GET_TELEPHONE_STATUS_EVENT = 1020;  //查询电话呼叫状态
        public static int OUTSIDE_HTTP_REQUEST_EVENT = 1021; //以前外部通过服务器调用http接口 ，已作废
        public static int PREVENT_HARASSMENT_EVNET = 1022;
        /// <summary>
        /// Codes 1023-1029 are skipped; no two fields share a value.
        /// </summary>
        public static int MASS_CALLOUT_EVNET = 1030;
    }

}
