using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 话术：适合场合(title)和回复内容(answer)
    /// </summary>
    public class TelephoneKnowledgeInfo
    {
        public int know_id { get; set; }
        public string title { get; set; } = "";
        public string answer { get; set; } = "";
        public string pdate { get; set; } = "";
        public int kind_id { get; set; }
        public string user_name { get; set; } = "";
        public int user_id { get; set; }
    }
}
