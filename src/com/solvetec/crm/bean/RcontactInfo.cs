using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 加到员工手机通讯录的客户rcontact（加微信好友用）：owner_weixin_number是手机上的工作微信号
    /// </summary>
    public class RcontactInfo
    {
        public int id { get; set; }
        public int customer_id { get; set; }
        public int user_id { get; set; }
        public int group_id { get; set; }
        public int type { get; set; }
        public string telephone { get; set; } = "";
        public string owner_weixin_number { get; set; } = "";
        public string create_time { get; set; } = "";
    }
}
