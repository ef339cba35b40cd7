using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 发给客户的手机短信mobile_send_sms：telephone是客户号码，org_telephone是发送的号码；
    /// send_status 0成功，1失败，2未发送
    /// </summary>
    public class MobileSendSmsInfo
    {
        public int sms_id { get; set; }
        public int customer_id { get; set; }
        public int user_id { get; set; }
        public int group_id { get; set; }
        public string content { get; set; } = "";
        public string telephone { get; set; } = "";
        public string org_telephone { get; set; } = "";
        public int send_status { get; set; }
        public string pdate { get; set; } = "";
        public string bill_sn { get; set; } = "";
        //0 未审核，1 已审核
        public int is_auth { get; set; }
        //1 含有敏感词
        public int has_back_word { get; set; }
        public string has_back_describe { get; set; } = "";
        //列表显示用，不在数据表中
        public string customer_name { get; set; } = "";
        public string user_name { get; set; } = "";
        public string group_name { get; set; } = "";
        public string status_name { get; set; } = "";
        public string auth_str { get; set; } = "";
    }
}
