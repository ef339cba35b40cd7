using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 微信群发历史
    /// </summary>
    public class GroupSendHistoryInfo
    {
        public int id { get; set; }
        public string uin { get; set; } = "";
        public int msg_type { get; set; }
        public string content { get; set; } = "";
        public string send_ids { get; set; } = "";
        public string failed_ids { get; set; } = "";
        public int send_count { get; set; }
        public int failed_count { get; set; }
        public string create_time { get; set; } = "";
    }
}
