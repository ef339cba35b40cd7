using System;

namespace com.solvetec.crm.bean
{
    /// <summary>
    /// 部门拥有的权限
    /// </summary>
    public class GroupPrivilegeInfo
    {
        public int group_id { get; set; }
        public int resource_id { get; set; }
    }
}
