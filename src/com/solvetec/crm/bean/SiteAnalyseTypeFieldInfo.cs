using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 导入时可对应的客户字段：field_ename是字段代码，field_name是显示名
    /// </summary>
    public class SiteAnalyseTypeFieldInfo
    {
        public int field_id { get; set; }
        public string field_ename { get; set; } = "";
        public string field_name { get; set; } = "";
    }
}
