using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 部门信息
    /// </summary>
    public class UserGroupInfo
    {
        public int group_id { get; set; }
        public int parent_id { get; set; }
        public string group_name { get; set; } = "";
        public int is_stop { get; set; }
        public int is_function { get; set; }
        public int only_first_deal { get; set; }
        public int is_stat_score { get; set; }
        public int order_kind_id { get; set; }
        public string order_kind_name { get; set; } = "";
        public int record_type_id { get; set; }
        public int default_product_kind { get; set; }
        public int document_kind_id_limit { get; set; }
        public int new_order_alter_to_user_id { get; set; }
        public int order_apply_alter_to_user_id { get; set; }
        public int order_receive_alter_to_user_id { get; set; }
        public int transfer_money_alter_to_user_id { get; set; }
        public int return_to_user_id { get; set; }
        public int auto_alloc_to_user_id { get; set; }
        public int public_user_id { get; set; }
        public int customer_status_change_to_user_id { get; set; }
    }
}
