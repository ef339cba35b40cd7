using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 用户（员工）信息
    /// </summary>
    public class UserInfoInfo
    {
        public int user_id { get; set; }
        public string user_name { get; set; } = "";
        public string real_name { get; set; } = "";
        public string password { get; set; } = "";
        public string question { get; set; } = "";
        public string answer { get; set; } = "";
        public string email { get; set; } = "";
        public string ip { get; set; } = "";
        public string qq { get; set; } = "";
        public string telephone { get; set; } = "";
        public int role_id { get; set; }
        public int type_id { get; set; }
        public int group_id { get; set; }
        public int status { get; set; }
        public int level { get; set; }
        public string reg_date { get; set; } = "";
        public string group_public_customer_kind { get; set; } = "";
        public string customer_source_limit { get; set; } = "";
        public string customer_child_source_limit { get; set; } = "";
        public string customer_status_limit { get; set; } = "";
        public string order_status_limit { get; set; } = "";
        public string group_id_limit { get; set; } = "";
        public string last_login_date { get; set; } = "";
        public string last_login_ip { get; set; } = "";
        public int last_login_server_id { get; set; }
        public int online { get; set; }
        public int relation_user_id { get; set; }
        public int use_private_weixin { get; set; }
        public int alter_user_id { get; set; }
        public string public_weixin_user { get; set; } = "";
        public string public_weixin_password { get; set; } = "";
        //列表显示用，不在数据表中
        public string group_name { get; set; } = "";
        public string role_name { get; set; } = "";
        public string status_name { get; set; } = "";
    }
}
