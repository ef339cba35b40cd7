using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户详情中合并显示的收发短信（不对应数据表）：direction "←"为发出，"→"为收到
    /// </summary>
    public class MobileSmsInfo : IComparable<MobileSmsInfo>
    {
        public int sms_id { get; set; }
        public int customer_id { get; set; }
        public string customer_name { get; set; } = "";
        public int group_id { get; set; }
        public string group_name { get; set; } = "";
        public int user_id { get; set; }
        public string user_name { get; set; } = "";
        public string direction { get; set; } = "";
        public string content { get; set; } = "";
        public string telephone { get; set; } = "";
        public string org_telephone { get; set; } = "";
        public int send_status { get; set; }
        public string status_name { get; set; } = "";
        public string pdate { get; set; } = "";
        public string bill_sn { get; set; } = "";

        /// <summary>
        /// 按时间排序，新的在前；时间不能解析的排在最后
        /// </summary>
        public int CompareTo(MobileSmsInfo other)
        {
            if (other == null)
                return -1;
            DateTime a, b;
            bool has_a = DateTime.TryParse(pdate, out a);
            bool has_b = DateTime.TryParse(other.pdate, out b);
            if (has_a && has_b)
                return b.CompareTo(a);
            if (has_a)
                return -1;
            if (has_b)
                return 1;
            return 0;
        }
    }
}
