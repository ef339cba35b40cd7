namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 微信进粉统计的一个点：部门/员工/微信号 + 时间段（年份、1-12月、1-31日或0-23时）
    /// </summary>
    public class WeixinGraphInfo
    {
        public int group_id { get; set; }
        public int user_id { get; set; }
        public string uin { get; set; } = "";
        public int time_slot { get; set; }
        public int sum { get; set; }
    }
}
