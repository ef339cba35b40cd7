using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 行业
    /// </summary>
    public class IndustryInfo
    {
        public int industry_id { get; set; }
        public string industry_name { get; set; } = "";
    }
}
