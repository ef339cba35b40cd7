using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 角色拥有的权限
    /// </summary>
    public class RolePrivilegeInfo
    {
        public int role_id { get; set; }
        public int resource_id { get; set; }
    }
}
