using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 公告提醒
    /// </summary>
    public class NoticeInfo
    {
        public int notice_id { get; set; }
        public string title { get; set; } = "";
        public string pdate { get; set; } = "";
    }
}
