using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 文档：save_file_name 为服务器上的存放名 document\…
    /// </summary>
    public class DocumentInfo
    {
        public int doc_id { get; set; }
        public string subject { get; set; } = "";
        public string org_file_name { get; set; } = "";
        public string save_file_name { get; set; } = "";
        public string file_describe { get; set; } = "";
        public int doc_kind_id { get; set; }
        public int user_id { get; set; }
    }
}
