using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 手机号段归属地：mobile是号码的前7位，content是显示的归属地文字
    /// </summary>
    public class MobileAreaInfo
    {
        public int mobile_id { get; set; }
        public string mobile { get; set; } = "";
        public int province_id { get; set; }
        public int city_id { get; set; }
        public string content { get; set; } = "";
    }
}
