/*
 * Copies privilege sets from one department, role or user to another. The constructor builds the
 * controls and then fills six drop-down lists, each headed by a placeholder whose id is 0. Source
 * lists come from the shared cache; the role and user destination lists are loaded through the DB
 * helpers. Each of the three start buttons reads the two selected ids, rejects a missing or equal
 * pair and asks for confirmation. It then deletes the destination's privileges, copies the
 * source's and reports the outcome by the return code of copy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using com.solvetec.crm.cache ;
using com.solvetec.crm.utils ;
using com.solvetec.crm.bean ;
using com.solvetec.crm.dao ;

namespace SampleDocking
{
    public partial class PrivilegeCopyForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Shared cache that supplies the source lists and source names for all three copy kinds.
        /// </summary>
        private com.solvetec.crm.cache.CommonDataCache cache = CommonDataCache.getInstance();
        /// <summary>
        /// Per-form DB helpers for the department, user and role tables, used for destination lists
        /// and destination names.
        /// </summary>
        private UserGroupDB groupDB = new UserGroupDB();
        private UserInfoDB userDB = new UserInfoDB();
        private UserRoleDB roleDB = new UserRoleDB();

        //构造函数
        public PrivilegeCopyForm()
        {
            // Must run before init_combox, because init_combox sets DataSource on combo boxes that
            // InitializeComponent creates.
            InitializeComponent();
            init_combox();
        }

        //=====================================================================
        // 初始化下拉框
        //=====================================================================
        private void init_combox()
        {
            //源部门初始化 ---------------------------------------
            List<UserGroupInfo> src = new List<UserGroupInfo>();
            // Placeholder entry with id 0; the click handlers treat any id of 0 or less as
            // "nothing chosen".
            UserGroupInfo temp = new UserGroupInfo();
            temp.group_id = 0;
            temp.group_name = "-部门-";
            src.Add(temp);
            List<UserGroupInfo> list = new List<UserGroupInfo>();
            for (int i = 0; i < cache.valid_group_list.Count; i++)
            {
                // Each cached group is copied into a new object because the sort below rewrites
                // group_name; renaming the cached objects themselves would change the names
                // everywhere the cache is used.
                UserGroupInfo info = new UserGroupInfo();
                info.group_id = cache.valid_group_list[i].group_id;
                info.group_name = cache.valid_group_list[i].group_name;
                info.parent_id = cache.valid_group_list[i].parent_id;
                list.Add(info);
            }

            //将部门进行排序
            bool find = false;
            // Each pass moves exactly one group from list into src and then rescans from the
            // start. A top-level group (parent_id 0) is appended at the end, and a child is
            // inserted right after its parent once that parent is already in src. The loop stops
            // when a pass moves nothing, so a group whose parent is never placed stays in list and
            // is not shown. Example: A(1,parent 0), B(2,parent 1), C(3,parent 1) gives [-部门-, A,
            // B] and then [-部门-, A, C, B], so later siblings land above earlier ones.
            do
            {
                find = false;
                for (int i = 0; i < list.Count; i++)
                {
                    //是顶级部门，直接插入
                    if (list[i].parent_id == 0)
                    {
                        src.Add(list[i]);
                        list.RemoveAt(i);
                        find = true;
                        break;
                    }
                    //不是顶级部门，查找父部门
                    else
                    {
                        for (int j = 0; j < src.Count; j++)
                        {
                            if (src[j].group_id == list[i].parent_id)
                            {
                                src.Insert(j + 1, list[i]);
                                // Indentation grows one space per level from the parent's prefix.
                                // For the top-level parent "A", Split gives ["A"], so the child
                                // becomes " ∟B". For the parent " ∟B", Split gives [" ", "B"], so
                                // its child becomes "  ∟C".
                                string[] fatherStr = src[j].group_name.Split('∟');
                                if (fatherStr.Length >= 2)
                                {
                                    list[i].group_name = fatherStr[0] + " ∟" + list[i].group_name;
                                }
                                else
                                {
                                    list[i].group_name = " ∟" + list[i].group_name;
                                }
                                list.RemoveAt(i);
                                find = true;
                                break;
                            }
                        }
                        if (find) { break; }
                    }
                }
            }
            while (find);

            // Shows the indented group_name and yields group_id as SelectedValue, which
            // btnGroupCopy_Click converts to an int.
            comboBoxGroupSource.DataSource = src;
            comboBoxGroupSource.DisplayMember = "group_name";
            comboBoxGroupSource.ValueMember = "group_id";

            //目标部门初始化 ---------------------------------------
            List<UserGroupInfo> dest = new List<UserGroupInfo>();
            // The destination list is built again with its own objects rather than reusing src.
            // Two combo boxes bound to one list share a position under the form's binding context,
            // so choosing a source would also move the destination.
            UserGroupInfo temp1 = new UserGroupInfo();
            temp1.group_id = 0;
            temp1.group_name = "-部门-";
            dest.Add(temp1);
            List<UserGroupInfo> list1 = new List<UserGroupInfo>();
            for (int i = 0; i < cache.valid_group_list.Count; i++)
            {
                UserGroupInfo info = new UserGroupInfo();
                info.group_id = cache.valid_group_list[i].group_id;
                info.group_name = cache.valid_group_list[i].group_name;
                info.parent_id = cache.valid_group_list[i].parent_id;
                list1.Add(info);
            }

            //将部门进行排序
            bool find1 = false;
            do
            {
                find1 = false;
                for (int i = 0; i < list1.Count; i++)
                {
                    //是顶级部门，直接插入
                    if (list1[i].parent_id == 0)
                    {
                        dest.Add(list1[i]);
                        list1.RemoveAt(i);
                        find1 = true;
                        break;
                    }
                    //不是顶级部门，查找父部门
                    else
                    {
                        for (int j = 0; j < dest.Count; j++)
                        {
                            if (dest[j].group_id == list1[i].parent_id)
                            {
                                dest.Insert(j + 1, list1[i]);
                                string[] fatherStr = dest[j].group_name.Split('∟');
                                if (fatherStr.Length >= 2)
                                {
                                    list1[i].group_name = fatherStr[0] + " ∟" + list1[i].group_name;
                                }
                                else
                                {
                                    list1[i].group_name = " ∟" + list1[i].group_name;
                                }
                                list1.RemoveAt(i);
                                find1 = true;
                                break;
                            }
                        }
                        if (find1) { break; }
                    }
                }
            }
            while (find1);

            comboBoxGroupDest.DataSource = dest;
            comboBoxGroupDest.DisplayMember = "group_name";
            comboBoxGroupDest.ValueMember = "group_id";

            //源角色初始化 ---------------------------------------
            List<UserRoleInfo> role = new List<UserRoleInfo>();
            UserRoleInfo temp2 = new UserRoleInfo();
            temp2.role_id = 0;
            temp2.role_name = "-角色-";
            role.Add(temp2);
            // The source roles are the cached role_list, placed after the placeholder.
            role.AddRange(cache.role_list);

            comboBoxRoleSource.DataSource = role;
            comboBoxRoleSource.DisplayMember = "role_name";
            comboBoxRoleSource.ValueMember = "role_id";

            //目的角色初始化 ---------------------------------------
            List<UserRoleInfo> dest_role = new List<UserRoleInfo>();
            UserRoleInfo temp3 = new UserRoleInfo();
            temp3.role_id = 0;
            temp3.role_name = "-角色-";
            dest_role.Add(temp3);
            // The destination roles come from roleDB.getAllRecord, called on the list that already
            // holds the placeholder.
            roleDB.getAllRecord(dest_role);

            comboBoxRoleDest.DataSource = dest_role;
            comboBoxRoleDest.DisplayMember = "role_name";
            comboBoxRoleDest.ValueMember = "role_id";

            //源用户初始化 ---------------------------------------
            List<UserInfoInfo> user = new List<UserInfoInfo>();
            UserInfoInfo temp4 = new UserInfoInfo();
            temp4.user_id = 0;
            temp4.user_name = "-用户-";
            user.Add(temp4);
            // The source users are the cache's all_valid_user_list, placed after the placeholder.
            user.AddRange(cache.all_valid_user_list);

            comboBoxUserSource.DataSource = user;
            comboBoxUserSource.DisplayMember = "user_name";
            comboBoxUserSource.ValueMember = "user_id";

            //目的用户初始化 ---------------------------------------
            List<UserInfoInfo> dest_user = new List<UserInfoInfo>();
            UserInfoInfo temp5 = new UserInfoInfo();
            temp5.user_id = 0;
            temp5.user_name = "-用户-";
            dest_user.Add(temp5);
            // The destination users come from userDB.getAllRecord, called on the list that already
            // holds the placeholder.
            userDB.getAllRecord(dest_user);

            comboBoxUserDest.DataSource = dest_user;
            comboBoxUserDest.DisplayMember = "user_name";
            comboBoxUserDest.ValueMember = "user_id";
        }

        //=====================================================================
        // 事件处理
        //=====================================================================
        //取消按钮
        private void CityInfoButton_Cancel_Click(object sender, EventArgs e)
        {
            // Only closes the form; the Cancel button also carries DialogResult.Cancel for modal
            // use.
            this.Close();
        }

        //复制按钮
        private void btnGroupCopy_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 returns 0 for a null SelectedValue, and a conversion failure is
            // swallowed, so source stays 0 and the check below rejects it.
            int source = 0;
            try { source = Convert.ToInt32(comboBoxGroupSource.SelectedValue); }
            catch (Exception) { }

            int dest = 0;
            try { dest = Convert.ToInt32(comboBoxGroupDest.SelectedValue); }
            catch (Exception) { }

            // Catches the placeholder (id 0) and any selection that could not be read, on either
            // side.
            if (source <= 0 || dest <= 0)
            {
                CrmMessageBox.Show("源部门或目标部门均不能为空！", "提醒窗口");
                return;
            }

            // Copying a department onto itself is refused, because the delete step below would
            // clear the very privileges it is about to copy.
            if (source == dest)
            {
                CrmMessageBox.Show("源部门与目标部门不能相同！", "提醒窗口");                
                return ;
            }

            // The source name is read from the cache and the destination name from groupDB; both
            // appear only in the confirmation and result messages.
            string source_name = cache.getGroupName(source);
            string dest_name = groupDB.getGroupName(dest);
            // Nothing is changed unless the user answers Yes.
            if (CrmMessageBox.Show("你确认要将'" + source_name + "'的权限复制到'" + dest_name + "'吗？", "提醒窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return ;
            }

            // The destination's existing rows are deleted first, so afterwards it holds exactly
            // the source's privileges instead of a merge of both sets.
            GroupPrivilegeDB iDB = new GroupPrivilegeDB();
            iDB.deleteByGroupId(dest);
            int ret = iDB.copy(source, dest);

            // copy returns 0 on success; any other value is reported as a failure that suggests
            // checking the connection.
            if (ret == 0)
            {
                CrmMessageBox.Show("部门权限复制成功，现在'" + dest_name + "'的权限与'" + source_name + "'一样", "提醒窗口");
                return;
            }
            else
            {
                CrmMessageBox.Show("部门权限复制失败，请检查连接是否正常！", "提醒窗口");
            }
        }

        /// <summary>
        /// Same checks, confirmation and delete-then-copy flow as btnGroupCopy_Click, applied to
        /// role privileges through RolePrivilegeDB.
        /// </summary>
        private void btnRoleCopy_Click(object sender, EventArgs e)
        {
            int source = 0;
            try { source = Convert.ToInt32(comboBoxRoleSource.SelectedValue); }
            catch (Exception) { }

            int dest = 0;
            try { dest = Convert.ToInt32(comboBoxRoleDest.SelectedValue); }
            catch (Exception) { }

            // An id of 0 means the "-角色-" placeholder or a selection that could not be converted.
            if (source <= 0 || dest <= 0)
            {
                CrmMessageBox.Show("源角色或目标角色均不能为空！", "提醒窗口");
                return;
            }

            if (source == dest)
            {
                CrmMessageBox.Show("源角色与目标角色不能相同！", "提醒窗口");
                return;
            }

            string source_name = cache.getRoleName(source);
            // The destination role name is read through roleDB, matching how the destination role
            // list was loaded.
            string dest_name = roleDB.getRoleName(dest);
            if (CrmMessageBox.Show("你确认要将'" + source_name + "'的权限复制到'" + dest_name + "'吗？", "提醒窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return ;
            }

            RolePrivilegeDB iDB = new RolePrivilegeDB();
            // Clears the destination role's privileges so the copy replaces rather than adds to
            // them.
            iDB.deleteByRole(dest);
            int ret = iDB.copy(source, dest);

            if (ret == 0)
            {
                CrmMessageBox.Show("角色权限复制成功，现在'" + dest_name + "'的权限与'" + source_name + "'一样", "提醒窗口");
                return ;
            }
            else
            {
                CrmMessageBox.Show("角色权限复制失败，请检查连接是否正常！", "提醒窗口");
            }        
        }

        /// <summary>
        /// Same flow for privileges set on a single user, through UserPrivilegeDB; the source name
        /// is the cached real name and the destination name comes from userDB.
        /// </summary>
        private void btnUserCopy_Click(object sender, EventArgs e)
        {
            int source = 0;
            try { source = Convert.ToInt32(comboBoxUserSource.SelectedValue); }
            catch (Exception) { }

            int dest = 0;
            try { dest = Convert.ToInt32(comboBoxUserDest.SelectedValue); }
            catch (Exception) { }

            // Rejects the "-用户-" placeholder (id 0) on either side.
            if (source <= 0 || dest <= 0)
            {
                CrmMessageBox.Show("源工号或目标工号均不能为空！", "提醒窗口");
                return;
            }

            if (source == dest)
            {
                CrmMessageBox.Show("源工号与目标工号均不能相同！", "提醒窗口");
                return ;
            }

            string source_name = cache.getUserRealName(source);
            string dest_name = userDB.getUserName(dest);
            if (CrmMessageBox.Show("你确认要将'" + source_name + "'的权限复制到'" + dest_name + "'吗？", "提醒窗口", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return ;
            }

            UserPrivilegeDB uDB = new UserPrivilegeDB();
            // Removes the destination user's own privilege rows before copying the source user's
            // rows over them.
            uDB.deleteByUserId(dest);
            int ret = uDB.copy(source, dest);

            // As with the other two buttons, only a return of 0 from copy counts as success.
            if (ret == 0)
            {
                CrmMessageBox.Show("个人权限复制成功，现在'" + dest_name + "'的权限与'" + source_name + "'一样", "提醒窗口");
                return ;
            }
            else
            {
                CrmMessageBox.Show("个人权限复制失败，请检查连接是否正常！", "提醒窗口");
            }        
        }

        

    }
}
