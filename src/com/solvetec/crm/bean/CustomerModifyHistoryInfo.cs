using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户资料修改历史
    /// </summary>
    public class CustomerModifyHistoryInfo
    {
        public int history_id { get; set; }
        public int customer_id { get; set; }
        //修改人
        public int user_id { get; set; }
        public string user_name { get; set; } = "";
        //修改时间
        public string pdate { get; set; } = "";
        public string notes { get; set; } = "";
    }
}
