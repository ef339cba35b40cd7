using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 话务量分析的一天：呼出数量（或通话时长）
    /// </summary>
    public class CallTelephoneAnalyse
    {
        public string call_date { get; set; } = "";
        public DateTime dt { get; set; }
        public int call_out_count { get; set; }
        public int over_30s_out_count { get; set; }
        public int over_180s_out_count { get; set; }
    }
}
