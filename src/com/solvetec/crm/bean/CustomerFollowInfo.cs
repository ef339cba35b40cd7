namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户联系（跟进）统计的一行
    /// </summary>
    public class CustomerFollowInfo
    {
        public int customer_id { get; set; }
        public string customer_name { get; set; } = "";
        public string company_name { get; set; } = "";
        public string reg_date { get; set; } = "";
        public double total_deal_money { get; set; }
        public string first_contact_date { get; set; } = "";
        public string last_contact_date { get; set; } = "";
        public int contact_count { get; set; }
        public int no_contact_days { get; set; }
    }
}
