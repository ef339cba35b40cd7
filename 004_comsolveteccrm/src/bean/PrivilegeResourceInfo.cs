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
    }
}
