using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 文档分类：parent_id 0 为一级分类
    /// </summary>
    public class DocumentKindInfo
    {
        public int kind_id { get; set; }
        public string kind_name { get; set; } = "";
        public int parent_id { get; set; }
    }
}
