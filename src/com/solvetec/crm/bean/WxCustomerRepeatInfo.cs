namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 加好友的人已是别的客户(exits_customer_id，在员工微信exits_uin上)：uin收到请求的员工微信，
    /// new_customer_id加为好友后的客户
    /// </summary>
    public class WxCustomerRepeatInfo
    {
        public int id { get; set; }
        public string uin { get; set; } = "";
        public string user_name { get; set; } = "";
        public string nick_name { get; set; } = "";
        public string alias { get; set; } = "";
        public int exits_customer_id { get; set; }
        public string exits_uin { get; set; } = "";
        public int new_customer_id { get; set; }
        public int user_id { get; set; }
        public int group_id { get; set; }
        public string create_time { get; set; } = "";
    }
}
