using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public class UserLogInfo
    {
        public string operators { get; set; } = "";
        public string describe { get; set; } = "";
        public string username { get; set; } = "";
        public string ip { get; set; } = "";
    }
}
