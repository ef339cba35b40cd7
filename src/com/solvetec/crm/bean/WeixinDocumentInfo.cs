namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 微信消息的媒体文件（weixin_document）：存放在 server_ip 的文件服务器上，下载到 document 目录的 file_name
    /// </summary>
    public class WeixinDocumentInfo
    {
        public int id { get; set; }
        public string uin { get; set; } = "";
        public string msg_id { get; set; } = "";
        public string server_ip { get; set; } = "";
        public string file_name { get; set; } = "";
        public int file_size { get; set; }
        public string create_time { get; set; } = "";
    }
}
