namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 在某时间段内有微信聊天的客户（客户 + 微信联系人），供聊天客户列表显示
    /// </summary>
    public class WeixinMsgCustomerInfo
    {
        public int CustomerId { get; set; }
        public string CustomerName { get; set; } = "";
        public string NickName { get; set; } = "";
        public string RemarkName { get; set; } = "";
        public string Alias { get; set; } = "";
        public string Telephone { get; set; } = "";
        public int PropertyId { get; set; }
        public string PropertyName { get; set; } = "";
        //1 好友, 2 群, 3 公众号, 4 系统用户, 5 其他
        public int RcontactType { get; set; }
        public string RcontactTypeName { get; set; } = "";
        public string OwnerUin { get; set; } = "";
        public string OwnerWeixin { get; set; } = "";
        public int CurrentUserId { get; set; }
        public string CurrentUserName { get; set; } = "";
        public int GroupId { get; set; }
        public string RegDate { get; set; } = "";
    }
}
