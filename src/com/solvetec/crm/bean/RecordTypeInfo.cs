using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 记录类型
    /// </summary>
    public class RecordTypeInfo
    {
        public int type_id { get; set; }
        public string type_name { get; set; } = "";
    }
}
