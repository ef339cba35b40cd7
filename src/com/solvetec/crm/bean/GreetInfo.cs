using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 常用语：type 0 目录，1 文本；parentid -1 为初始目录
    /// </summary>
    public class GreetInfo
    {
        public int id { get; set; }
        public string name { get; set; } = "";
        public string content { get; set; } = "";
        public int type { get; set; }
        public int parentid { get; set; }
        //1 锁定（公司常用语）
        public int status { get; set; }
        public string status_name { get; set; } = "";
        public int user_id { get; set; }
        public string type_name { get; set; } = "";
        public string parentid_name { get; set; } = "";
    }
}
