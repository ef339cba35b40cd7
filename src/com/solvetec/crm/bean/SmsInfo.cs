using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 站内短信。org_file_name和attach按UTF8发送，默认为""
    /// </summary>
    public class SmsInfo
    {
        public int sms_id { get; set; }
        public int from_user_id { get; set; }
        public int to_user_id { get; set; }
        public string content { get; set; } = "";
        public string pdate { get; set; } = "";
        public string bill_sn { get; set; } = "";
        //附件的原文件名和服务器上的存储名
        public string org_file_name { get; set; } = "";
        public string attach { get; set; } = "";
        public int order_id { get; set; }
        //0 未读，1 已读
        public int is_read { get; set; }
        public string is_read_str { get; set; } = "";
        public string send_user { get; set; } = "";
        public string recv_user { get; set; } = "";
    }
}
