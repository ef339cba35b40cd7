using System;
using System.Collections.Generic;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 权限管理：员工的权限是他的角色、部门和他个人拥有的权限的合集
    /// </summary>
    public class PrivilegeManager
    {
        public PrivilegeManager() { }

        /// <summary>
        /// 获取员工拥有的所有权限号（ROLE_PRIVILEGE、GROUP_PRIVILEGE、USER_PRIVILEGE），
        /// 每个权限号只出现一次，不会返回null
        /// </summary>
        public List<int> getMyPriviList(UserInfoInfo user)
        {
            List<int> privi_list = new List<int>();
            if (user == null)
            {
                return privi_list;
            }

            //角色的权限
            RolePrivilegeDB role_db = new RolePrivilegeDB();
            List<RolePrivilegeInfo> role_list = new List<RolePrivilegeInfo>();
            role_db.getAllRecordByRole(user.role_id, role_list);
            foreach (RolePrivilegeInfo info in role_list)
            {
                addPrivi(privi_list, info.resource_id);
            }

            //部门的权限
            GroupPrivilegeDB group_db = new GroupPrivilegeDB();
            List<GroupPrivilegeInfo> group_list = new List<GroupPrivilegeInfo>();
            group_db.getAllRecordByGroup(user.group_id, group_list);
            foreach (GroupPrivilegeInfo info in group_list)
            {
                addPrivi(privi_list, info.resource_id);
            }

            //个人的权限
            UserPrivilegeDB user_db = new UserPrivilegeDB();
            List<UserPrivilegeInfo> user_list = new List<UserPrivilegeInfo>();
            user_db.getAllRecordByUser(user.user_id, user_list);
            foreach (UserPrivilegeInfo info in user_list)
            {
                addPrivi(privi_list, info.resource_id);
            }

            return privi_list;
        }

        private void addPrivi(List<int> privi_list, int resource_id)
        {
            if (!privi_list.Contains(resource_id))
            {
                privi_list.Add(resource_id);
            }
        }
    }
}
