namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 员工微信(owner_uin)删除或失去的好友、退出的群（wx_delete_history）
    /// </summary>
    public class WxDeleteHistoryInfo
    {
        public int id { get; set; }
        public string owner_uin { get; set; } = "";
        public int rcontact_id { get; set; }
        public string user_name { get; set; } = "";
        public string nick_name { get; set; } = "";
        public string remark_name { get; set; } = "";
        public string alias { get; set; } = "";
        //1 微信好友 2 微信群
        public int rcontact_type { get; set; }
        public int user_id { get; set; }
        public int group_id { get; set; }
        public string create_time { get; set; } = "";
    }
}
