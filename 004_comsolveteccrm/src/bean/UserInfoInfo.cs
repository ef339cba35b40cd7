using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 用户（员工）信息
    /// </summary>
    public class UserInfoInfo
    {
        public int user_id { get; set; }
        public string user_name { get; set; }
        public string real_name { get; set; }
        public string password { get; set; }
        public string answer { get; set; }
        public string email { get; set; }
        public string ip { get; set; }
        public string qq { get; set; }
        public string telephone { get; set; }
        public int role_id { get; set; }
        public int type_id { get; set; }
        public int group_id { get; set; }
        public int status { get; set; }
        public int level { get; set; }
        public string group_public_customer_kind { get; set; }
        public string customer_source_limit { get; set; }
        public string customer_status_limit { get; set; }
        public string group_id_limit { get; set; }
        public string last_login_date { get; set; }
        public string last_login_ip { get; set; }
        public string use_private_weixin { get; set; }
        public string alter_user_id { get; set; }
        public string public_weixin_user { get; set; }
    }
}
