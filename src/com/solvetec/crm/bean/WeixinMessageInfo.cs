using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 微信消息
    /// </summary>
    public class WeixinMessageInfo
    {
        public int id { get; set; }
        public string msg_id { get; set; } = "";
        public string from_username { get; set; } = "";
        public string to_username { get; set; } = "";
        public int msg_type { get; set; }
        public int app_msg_type { get; set; }
        public string content { get; set; } = "";
        public int status { get; set; }
        public int img_status { get; set; }
        public string create_time { get; set; } = "";
        public string create_time_stamp { get; set; } = "";
        public int voice_length { get; set; }
        public int play_length { get; set; }
        public string file_name { get; set; } = "";
        public int file_size { get; set; }
        public string media_id { get; set; } = "";
        public string url { get; set; } = "";
        public int status_notify_code { get; set; }
        public string status_notify_username { get; set; } = "";
        public int user_id { get; set; }
        public int group_id { get; set; }
        public string uin { get; set; } = "";
        public int rcontact_id { get; set; }
        public string from_group_member_show_name { get; set; } = "";
        public string from_group_member_uin { get; set; } = "";
        //0 员工发出，1 客户发出
        public int directs { get; set; }
        public int img_height { get; set; }
        public int img_width { get; set; }
        public int is_undo { get; set; }
        //列表显示用，不在数据表中
        public string user_name { get; set; } = "";
        public string alloc_nick_name { get; set; } = "";
        public string alloc_weixin_number { get; set; } = "";
        public string customer_nick_name { get; set; } = "";
        public string customer_remarkname { get; set; } = "";
        public string directs_name { get; set; } = "";
        public string msg_status_name { get; set; } = "";
        public string msg_type_name { get; set; } = "";
    }
}
