using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 员工手机
    /// </summary>
    public class UserMobileInfo
    {
        public int mobile_id { get; set; }
        public int user_id { get; set; }
        public int group_id { get; set; }
        public string mobile { get; set; } = "";
        public string imie { get; set; } = "";
        public string device_id { get; set; } = "";
        public string local_ip_addr { get; set; } = "";
        public string brand { get; set; } = "";
        public string model { get; set; } = "";
        public string android_version { get; set; } = "";
        public string label { get; set; } = "";
        public string buy_cost { get; set; } = "";
        public string buy_date { get; set; } = "";
        public string receive_date { get; set; } = "";
        public string notes { get; set; } = "";
        //列表显示用，不在数据表中
        public string group_name { get; set; } = "";
        public string alloc_user { get; set; } = "";
    }
}
