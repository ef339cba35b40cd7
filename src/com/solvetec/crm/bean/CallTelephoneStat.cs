using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 话务统计的一行（一个员工或部门小计），按总通话时长从大到小排序
    /// </summary>
    public class CallTelephoneStat : IComparable
    {
        public string user_name { get; set; } = "";
        public string group_name { get; set; } = "";
        public int call_in_count { get; set; }
        public int call_out_count { get; set; }
        public int over_0s_out_count { get; set; }
        public int over_30s_out_count { get; set; }
        public int over_180s_out_count { get; set; }
        public int over_1200s_out_count { get; set; }
        public long call_in_time { get; set; }
        public double call_out_time { get; set; }
        public string call_in_time_describe { get; set; } = "";
        public string call_out_time_describe { get; set; } = "";
        public long total_time_long { get; set; }
        public string total_time_describe { get; set; } = "";
        public long wait_seconds { get; set; }
        //排序后用作组内排名
        public string wait_seconds_str { get; set; } = "";
        //通话均长(s)
        public long avg_call_time { get; set; }

        public int CompareTo(object obj)
        {
            CallTelephoneStat other = obj as CallTelephoneStat;
            if (other == null)
                return -1;
            return other.total_time_long.CompareTo(total_time_long);
        }
    }
}
