using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户服务记录customer_service
    /// </summary>
    public class CustomerServiceInfo
    {
        public int service_id { get; set; }
        public int customer_id { get; set; }
        public int group_id { get; set; }
        public int user_id { get; set; }
        public string title { get; set; } = "";
        //服务时间
        public string line_date { get; set; } = "";
        public string content { get; set; } = "";
        //登记时间
        public string pdate { get; set; } = "";
        //0 未处理，1 已处理
        public int is_process { get; set; }
        public string process_result { get; set; } = "";
        public string process_date { get; set; } = "";
        //列表显示用，不在数据表中
        public string group_name { get; set; } = "";
        public string user_name { get; set; } = "";
    }
}
