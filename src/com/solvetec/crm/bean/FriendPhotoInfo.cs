using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 素材图片：restore_path 为服务器上的存放名 upload_file\…
    /// </summary>
    public class FriendPhotoInfo
    {
        public int id { get; set; }
        public int friend_id { get; set; }
        public string server_ip { get; set; } = "";
        public string org_name { get; set; } = "";
        public string restore_path { get; set; } = "";
    }
}
