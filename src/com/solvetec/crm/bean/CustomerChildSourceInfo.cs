using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户子来源
    /// </summary>
    public class CustomerChildSourceInfo
    {
        public int child_id { get; set; }
        public int source_id { get; set; }
        public string source_name { get; set; } = "";
        public string ad_code { get; set; } = "";
        public string ad_money { get; set; } = "";
        public string customer_source { get; set; } = "";
        public string notes { get; set; } = "";
    }
}
