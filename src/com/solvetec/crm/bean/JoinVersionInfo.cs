using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 加盟版本
    /// </summary>
    public class JoinVersionInfo
    {
        public int id { get; set; }
        public string name { get; set; } = "";
        public string note { get; set; } = "";
        //1 有效
        public int is_effective { get; set; }
    }
}
