namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 微信转账（weixin_money）一行；rcontact_name 到 is_sign_name 为显示用
    /// </summary>
    public class WeixinMoneyInfo
    {
        public int id { get; set; }
        public string msgid { get; set; } = "";
        public string owner_uin { get; set; } = "";
        public int rcontact_id { get; set; }
        //0 员工=> 1 客户=>
        public int directs { get; set; }
        public decimal feedesc { get; set; }
        public string paysubtype { get; set; } = "";
        public string transactionid { get; set; } = "";
        public string transferid { get; set; } = "";
        public string pay_memo { get; set; } = "";
        public string url { get; set; } = "";
        public string action { get; set; } = "";
        //0 未收款 1 已收款
        public int is_sign { get; set; }
        public string sign_date { get; set; } = "";
        public string trans_date { get; set; } = "";
        public string transfer_time { get; set; } = "";
        public string invalidtime { get; set; } = "";
        public string begintransfertime { get; set; } = "";
        public string create_time { get; set; } = "";
        public int user_id { get; set; }
        public int group_id { get; set; }

        public string rcontact_name { get; set; } = "";
        public string wexin_remark { get; set; } = "";
        public string customer_name { get; set; } = "";
        public string me_name { get; set; } = "";
        public string alloc_name { get; set; } = "";
        public string direct_name { get; set; } = "";
        public string is_sign_name { get; set; } = "";
    }
}
