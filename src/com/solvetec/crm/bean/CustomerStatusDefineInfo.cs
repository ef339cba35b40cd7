using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户状态定义
    /// </summary>
    public class CustomerStatusDefineInfo
    {
        public int status_id { get; set; }
        public string status_name { get; set; } = "";
        public string sms_template { get; set; } = "";
        public int sms_to_user_id { get; set; }
        public int disable_modify { get; set; }
        //颜色，格式为"R,G,B"
        public string background_color { get; set; } = "";
        //由background_color解析出来
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
    }
}
