using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 订单类型
    /// </summary>
    public class OrderKindInfo
    {
        public int kind_id { get; set; }
        public string kind_name { get; set; } = "";
    }
}
