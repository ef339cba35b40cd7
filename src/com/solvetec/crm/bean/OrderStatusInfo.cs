using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public class OrderStatusInfo
    {
        //颜色，格式为"R,G,B"
        public string background_color { get; set; } = "";
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
    }
}
