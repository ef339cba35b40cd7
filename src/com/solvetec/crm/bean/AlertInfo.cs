using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户提醒：到alert_date时提醒user_id联系客户
    /// </summary>
    public class AlertInfo
    {
        public int alert_id { get; set; }
        public int customer_id { get; set; }
        public int user_id { get; set; }
        //设置提醒的窗口：0 客户管理，2 我的客户/客户详情
        public int kind { get; set; }
        public string alert_date { get; set; } = "";
        public string content { get; set; } = "";
        //0 未提醒，1 已提醒
        public int is_alert { get; set; }
        public string pdate { get; set; } = "";
    }
}
