using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 短信过滤词
    /// </summary>
    public class SmsFilterWordInfo
    {
        public string word { get; set; } = "";
    }
}
