using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 朋友圈素材：notes 为标题，label_list 为适合的客户分类id（逗号分隔）
    /// </summary>
    public class FriendMaterialInfo
    {
        public int id { get; set; }
        public string content { get; set; } = "";
        public string label_list { get; set; } = "";
        public string source { get; set; } = "";
        public string notes { get; set; } = "";
        public int user_id { get; set; }
    }
}
