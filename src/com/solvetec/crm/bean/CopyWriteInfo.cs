using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 策划文案：content 为 &lt;xml&gt;&lt;text&gt;…&lt;/text&gt;&lt;jpg&gt;BASE64&lt;/jpg&gt;…&lt;/xml&gt;
    /// </summary>
    public class CopyWriteInfo
    {
        public int id { get; set; }
        public string title { get; set; } = "";
        //"0" 编辑，"1" 完成
        public string status { get; set; } = "";
        public string content { get; set; } = "";
        public string begin_time { get; set; } = "";
        public string end_time { get; set; } = "";
        public string create_time { get; set; } = "";
    }
}
