namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 员工微信退出时的最近联系人列表（按sort_index），各带未读数和草稿
    /// </summary>
    public class WeixinLastContactInfo
    {
        public string uin { get; set; } = "";
        public int rcontact_id { get; set; }
        public int sort_index { get; set; }
        public int unread_count { get; set; }
        public string last_draft { get; set; } = "";
    }
}
