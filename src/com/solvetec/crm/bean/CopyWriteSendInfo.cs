using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 策划文案发送记录：哪个员工微信（send_weixin_uin）把哪篇文案（copy_writer_id）发给了哪个好友（read_weixin_id，weixin_rcontact的id）
    /// </summary>
    public class CopyWriteSendInfo
    {
        public int id { get; set; }
        public int copy_writer_id { get; set; }
        public string copy_writer_title { get; set; } = "";
        public int group_id { get; set; }
        public int user_id { get; set; }
        public int read_weixin_id { get; set; }
        public string read_weixin_name { get; set; } = "";
        //好友类型：1 好友，2 群
        public int read_weixin_type { get; set; }
        public string send_weixin_uin { get; set; } = "";
        public string send_weixin_name { get; set; } = "";
        public string send_time { get; set; } = "";
    }
}
