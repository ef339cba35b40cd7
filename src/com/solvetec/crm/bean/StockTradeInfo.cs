using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户购买产品（签约）记录
    /// </summary>
    public class StockTradeInfo
    {
        public int id { get; set; }
        public int customer_id { get; set; }
        public string product_name { get; set; } = "";
        //签约时间
        public string contracted_time { get; set; } = "";
        public double money { get; set; }
        //到期时间
        public string expire_time { get; set; } = "";
        public string create_time { get; set; } = "";
        //0 未审核，1 已审核
        public int status { get; set; }
        public string status_name { get; set; } = "";
        public int user_id { get; set; }
        public int group_id { get; set; }
    }
}
