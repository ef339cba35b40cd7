using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 收到的手机短信：org_telephone是发信号码，telephone是接收的号码
    /// </summary>
    public class MobileRecvSmsInfo
    {
        public int sms_id { get; set; }
        public string org_telephone { get; set; } = "";
        public string telephone { get; set; } = "";
        public string content { get; set; } = "";
        public string recv_date { get; set; } = "";
        public int customer_id { get; set; }
        public string customer_name { get; set; } = "";
        public int user_id { get; set; }
        public string user_name { get; set; } = "";
        public int group_id { get; set; }
        public string group_name { get; set; } = "";
        //0 未处理，1 已处理
        public int is_process { get; set; }
        public string is_process_str { get; set; } = "";
    }
}
