using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户分类
    /// </summary>
    public class CustomerPropertyInfo
    {
        public int property_id { get; set; }
        public string property_name { get; set; } = "";
        public int customer_limit { get; set; }
        public int up_property_id { get; set; }
        public int over_days_to_trash { get; set; }
        public int allow_throw_to_trash { get; set; }
        public int allow_throw_to_share { get; set; }
        public int need_can_modify_customer { get; set; }
        public int show_tel_encrypt { get; set; }
        //颜色，格式为"R,G,B"
        public string background_color { get; set; } = "";
        //由background_color解析出来
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
    }
}
