using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 权限资源
    /// </summary>
    public class PrivilegeResourceInfo
    {
        public int resource_id { get; set; }
        public int parent_id { get; set; }

        public String resource_name { get; set; } = "";
        public int all_need { get; set; }
        public int user_need { get; set; }
        public int group_need { get; set; }
        public int master_need { get; set; }
        public int special_need { get; set; }
        // 以下为显示用
        public String has_group_list { get; set; } = "";
        public String has_role_list { get; set; } = "";
        public String has_person_list { get; set; } = "";
        public String parent_name { get; set; } = "";
        public String describe { get; set; } = "";
    }
}
