using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 推荐的通话录音。kind_id为录音类别(record_type)
    /// </summary>
    public class CallTelephoneRecommendInfo
    {
        public int recommend_id { get; set; }
        //推荐人
        public int recommend_user_id { get; set; }
        //通话的员工、部门和客户
        public int user_id { get; set; }
        public int group_id { get; set; }
        public int customer_id { get; set; }
        public int tel_id { get; set; }
        public int kind_id { get; set; }
        public string call_date { get; set; } = "";
        public string customer_name { get; set; } = "";
        public string group_name { get; set; } = "";
        public string user_name { get; set; } = "";
        public string kind_name { get; set; } = "";
        public string notes { get; set; } = "";
    }
}
