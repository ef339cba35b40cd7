using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户共享customer_share：user_id把客户共享给to_user_id，同一次共享的记录bill_sn相同
    /// </summary>
    public class CustomerShareInfo
    {
        public int share_id { get; set; }
        public int customer_id { get; set; }
        //共享人
        public int user_id { get; set; }
        //被共享人
        public int to_user_id { get; set; }
        public string begin_date { get; set; } = "";
        public string end_date { get; set; } = "";
        //共享留言
        public string content { get; set; } = "";
        public string bill_sn { get; set; } = "";
        //列表显示用，不在数据表中
        public string customer_name { get; set; } = "";
        public string user_name { get; set; } = "";
        public string to_user_name { get; set; } = "";
        public string last_contact_date { get; set; } = "";
        public string last_contact_text { get; set; } = "";
    }
}
