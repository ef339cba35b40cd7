using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户持股（荐股）customer_own_stock：status 0持股，1平仓；is_recommend 0客户，1老师，2客服专员
    /// </summary>
    public class CustomerOwnStockInfo
    {
        public int id { get; set; }
        public int customer_id { get; set; }
        //stock表的id
        public int stock_id { get; set; }
        public string stock_code { get; set; } = "";
        //成本价
        public double cost_monet { get; set; }
        public int stock_count { get; set; }
        public int status { get; set; }
        public int is_recommend { get; set; }
        //平仓后的盈亏
        public double loss_money_after_sell { get; set; }
        public string buy_date { get; set; } = "";
        public string sell_date { get; set; } = "";
        public int user_id { get; set; }
        public string create_time { get; set; } = "";
        public string notes { get; set; } = "";
        //列表显示用，不在数据表中
        public string stock_name { get; set; } = "";
        public double now_price { get; set; }
        public double asset { get; set; }
        public string status_name { get; set; } = "";
        public string is_recommend_name { get; set; } = "";
    }
}
