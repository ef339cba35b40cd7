using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户状态变更记录history_status：客户从org_status改为new_status，user_id为归属人，check_user_id为审核人
    /// </summary>
    public class HistoryStatusInfo
    {
        public int id { get; set; }
        public int customer_id { get; set; }
        public string customer_name { get; set; } = "";
        public string telephone { get; set; } = "";
        public int org_status { get; set; }
        public string org_status_name { get; set; } = "";
        public int new_status { get; set; }
        public string new_status_name { get; set; } = "";
        public int join_version_id { get; set; }
        public string join_version_id_name { get; set; } = "";
        public int user_id { get; set; }
        public string user_name { get; set; } = "";
        public string user_name2 { get; set; } = "";
        public int first_user_id { get; set; }
        public string first_user_name { get; set; } = "";
        public string first_user_name2 { get; set; } = "";
        public int check_user_id { get; set; }
        public string check_user_name { get; set; } = "";
        public string check_user_name2 { get; set; } = "";
        public string op_time { get; set; } = "";
    }
}
