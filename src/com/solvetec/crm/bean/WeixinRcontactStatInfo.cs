namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 员工微信号的客户统计：客户总数、新增客户数
    /// </summary>
    public class WeixinRcontactStatInfo
    {
        public int group_id { get; set; }
        public int user_id { get; set; }
        public int weixin_id { get; set; }
        public string group_name { get; set; } = "";
        public string user_name { get; set; } = "";
        public string weixin_name { get; set; } = "";
        public string weixin_number { get; set; } = "";
        public int customer_total { get; set; }
        public int new_customer_nember { get; set; }
    }
}
