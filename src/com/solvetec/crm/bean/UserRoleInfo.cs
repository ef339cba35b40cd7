using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 角色信息
    /// </summary>
    public class UserRoleInfo
    {
        public int role_id { get; set; }
        public string role_name { get; set; } = "";
        public string rule_name { get; set; } = "";
        public string commission_calc_rule { get; set; } = "";
        public int sort_index { get; set; }
        public int is_manager { get; set; }
        public int is_check_only { get; set; }
        public int is_to_no_alloc_when_create { get; set; }
        public string is_to_no_alloc_describe { get; set; } = "";
        public int customer_simple_method { get; set; }
        public string property_customer_limit { get; set; } = "";
        public int total_customer_limit { get; set; }
        public int get_customer_from_share_limit { get; set; }
        public int must_write_talkback_when_close_customer { get; set; }
        public int is_merge_when_customer_repeat { get; set; }
    }
}
