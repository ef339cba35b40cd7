using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 客户分配记录customer_alloc_history：operator_user_id把客户从from_user_id转给to_user_id（所在部门group_id）
    /// </summary>
    public class CustomerAllocHistoryInfo
    {
        public int id { get; set; }
        public int customer_id { get; set; }
        public int from_user_id { get; set; }
        public int to_user_id { get; set; }
        public int operator_user_id { get; set; }
        public int group_id { get; set; }
        public string alloc_date { get; set; } = "";
    }
}
