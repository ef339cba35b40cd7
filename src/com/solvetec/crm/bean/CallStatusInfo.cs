using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 通话状态（列表筛选用）：-1全部 0已接来电 1未接来电 2拨出未接 3已拨电话
    /// </summary>
    public class CallStatusInfo
    {
        public int status_id { get; set; }
        public string status_name { get; set; } = "";
    }
}
