using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 发货方式
    /// </summary>
    public class OrderTransportInfo
    {
        public int trans_id { get; set; }
        public string notes { get; set; } = "";
    }
}
