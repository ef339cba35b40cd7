namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 员工微信的一次登录(directs 0)或退出(directs 1)：way退出方式，sync_number退出时的同步返回码
    /// </summary>
    public class WeixinLoginHistoryInfo
    {
        public int id { get; set; }
        public string uin { get; set; } = "";
        public string nick_name { get; set; } = "";
        public int user_id { get; set; }
        public int group_id { get; set; }
        public int directs { get; set; }
        public int way { get; set; }
        public int sync_number { get; set; }
        public string create_time { get; set; } = "";
    }
}
