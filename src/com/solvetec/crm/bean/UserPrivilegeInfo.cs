using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 员工个人拥有的权限
    /// </summary>
    public class UserPrivilegeInfo
    {
        public int user_id { get; set; }
        public int resource_id { get; set; }
    }
}
