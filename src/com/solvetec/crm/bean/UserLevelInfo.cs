using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 员工等级
    /// </summary>
    public class UserLevelInfo
    {
        public int level_id { get; set; }
        public string level_name { get; set; } = "";
        public int alloc_scale { get; set; }
        public int disable_alloc_customer { get; set; }
        public int how_many_days_promote { get; set; }
        public int promote_to_level { get; set; }
        //列表显示用，不在数据表中
        public string disable_alloc_customer_str { get; set; } = "";
    }
}
