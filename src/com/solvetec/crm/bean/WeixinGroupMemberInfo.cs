namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 微信群的一个成员（weixin_group_members）：uin是员工微信，owner_rcontact_id是群在weixin_rcontact中的编号
    /// </summary>
    public class WeixinGroupMemberInfo
    {
        public int id { get; set; }
        public string uin { get; set; } = "";
        public int owner_rcontact_id { get; set; }
        public string user_name { get; set; } = "";
        public string member_uin { get; set; } = "";
        public string nick_name { get; set; } = "";
        public string display_name { get; set; } = "";
        public string remark_name { get; set; } = "";
        public string alias { get; set; } = "";
        public string attr_status { get; set; } = "";
        public string sex { get; set; } = "";
        public string province { get; set; } = "";
        public string city { get; set; } = "";
        public string signature { get; set; } = "";
        public string create_time { get; set; } = "";
    }
}
