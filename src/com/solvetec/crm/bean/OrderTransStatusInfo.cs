using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 发货状态
    /// </summary>
    public class OrderTransStatusInfo
    {
        //颜色，格式为"R,G,B"
        public string color { get; set; } = "";
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
    }
}
