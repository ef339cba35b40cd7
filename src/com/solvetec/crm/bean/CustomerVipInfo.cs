using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 合作用户（VIP）类别
    /// </summary>
    public class CustomerVipInfo
    {
        public int id { get; set; }
        public string vip_name { get; set; } = "";
    }
}
