using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 按客户分类统计的一行：amount_1..amount_10 为前10个分类的客户数，amount_no 为未分类
    /// </summary>
    public class CustomerPropertyAmountStat
    {
        public int user_id { get; set; }
        public int group_id { get; set; }
        public string user_name { get; set; } = "";
        public string group_name { get; set; } = "";
        public int total_amount { get; set; }
        public int customerWeiXinNumber { get; set; }
        public double money { get; set; }
        public int amount_1 { get; set; }
        public int amount_2 { get; set; }
        public int amount_3 { get; set; }
        public int amount_4 { get; set; }
        public int amount_5 { get; set; }
        public int amount_6 { get; set; }
        public int amount_7 { get; set; }
        public int amount_8 { get; set; }
        public int amount_9 { get; set; }
        public int amount_10 { get; set; }
        public int amount_no { get; set; }
        public DateTime dt { get; set; }
    }
}
