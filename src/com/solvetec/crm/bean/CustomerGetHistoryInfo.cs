using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 从共享池获取客户的记录customer_get_history，用来统计每人每天的获取数量
    /// </summary>
    public class CustomerGetHistoryInfo
    {
        public int id { get; set; }
        public int customer_id { get; set; }
        public int user_id { get; set; }
        public int group_id { get; set; }
        public string get_date { get; set; } = "";
    }
}
