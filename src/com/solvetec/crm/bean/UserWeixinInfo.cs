using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 员工工作微信
    /// </summary>
    public class UserWeixinInfo
    {
        public int weixin_id { get; set; }
        public string uin { get; set; } = "";
        public string nick_name { get; set; } = "";
        public string weixin_number { get; set; } = "";
        public string login_user { get; set; } = "";
        public string password { get; set; } = "";
        public string payment_password { get; set; } = "";
        public int user_id { get; set; }
        public int group_id { get; set; }
        public int status { get; set; }
        public int is_online { get; set; }
        public string last_login_date { get; set; } = "";
        public string bridge_number { get; set; } = "";
        public string own_number { get; set; } = "";
        public string mobile_serial { get; set; } = "";
        public string mobile_model { get; set; } = "";
        public string weixin_feature { get; set; } = "";
        public string bank_card_info { get; set; } = "";
        public int apply_channel { get; set; }
        public string apply_date { get; set; } = "";
        public string apply_user { get; set; } = "";
        public int customer_property_id { get; set; }
        public int customer_child_property_id { get; set; }
        public string notes { get; set; } = "";
        //列表显示用，不在数据表中
        public string user_name { get; set; } = "";
        public string status_name { get; set; } = "";
        public string is_online_name { get; set; } = "";
        public string apply_channel_name { get; set; } = "";
        public string source_name { get; set; } = "";
        public string property_name { get; set; } = "";
        public string child_property_name { get; set; } = "";
    }
}
