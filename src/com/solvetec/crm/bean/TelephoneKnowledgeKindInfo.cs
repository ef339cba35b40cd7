using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 话术分类，parent_id为0的是一级分类
    /// </summary>
    public class TelephoneKnowledgeKindInfo
    {
        public int kind_id { get; set; }
        public string kind_name { get; set; } = "";
        public int parent_id { get; set; }
    }
}
