using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户来源
    /// </summary>
    public class CustomerSourceInfo
    {
        public int source_id { get; set; }
        public string source { get; set; } = "";
    }
}
