using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 常用短信语common_sms
    /// </summary>
    public class CommonSmsInfo
    {
        public int sms_id { get; set; }
        public string content { get; set; } = "";
    }
}
