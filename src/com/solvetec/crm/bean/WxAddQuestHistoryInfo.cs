namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 加好友请求（wx_add_quest_history）一行；*_name 为显示用
    /// </summary>
    public class WxAddQuestHistoryInfo
    {
        public int id { get; set; }
        //收到请求的员工微信
        public string uin { get; set; } = "";
        public string user_name { get; set; } = "";
        public string nick_name { get; set; } = "";
        public string alias { get; set; } = "";
        //1 男 2 女
        public int sex { get; set; }
        //验证消息
        public string content { get; set; } = "";
        public string province { get; set; } = "";
        public string city { get; set; } = "";
        public string signature { get; set; } = "";
        public int user_id { get; set; }
        public int group_id { get; set; }
        //0 未同意 1 已同意
        public int is_agree { get; set; }
        public string create_time { get; set; } = "";
        public string agree_time { get; set; } = "";

        public string sex_name { get; set; } = "";
        public string is_agree_name { get; set; } = "";
        public string user_real_name { get; set; } = "";
        public string user_weixin_name { get; set; } = "";
        public string user_weixin_number { get; set; } = "";
    }
}
