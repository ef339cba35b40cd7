using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 员工微信状态
    /// </summary>
    public class UserWeixinStatusInfo
    {
        public int id { get; set; }
        public string name { get; set; } = "";
    }
}
