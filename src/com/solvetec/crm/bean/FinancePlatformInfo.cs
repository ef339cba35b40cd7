using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 第三方支付平台
    /// </summary>
    public class FinancePlatformInfo
    {
        public int platform_id { get; set; }
        public string platform_name { get; set; } = "";
    }
}
