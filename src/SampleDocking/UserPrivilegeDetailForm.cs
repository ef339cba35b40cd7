using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.cache;

namespace SampleDocking
{
    /// <summary>
    /// 查看员工的全部权限：角色、部门和个人授予的功能(与登录时PrivilegeManager的来源相同)
    /// </summary>
    public partial class UserPrivilegeDetailForm : DotNetMagicForm
    {
        private int user_id;
        private DataTable table = new DataTable();

        public UserPrivilegeDetailForm(int user_id)
        {
            InitializeComponent();
            this.user_id = user_id;
            this.Load += new EventHandler(UserPrivilegeDetailForm_Load);
        }

        private void UserPrivilegeDetailForm_Load(object sender, EventArgs e)
        {
            UserInfoInfo user = new UserInfoInfo();
            new UserInfoDB().get(user_id, user);
            CommonDataCache cache = CommonDataCache.getInstance();
            Hashtable names = new Hashtable();
            new PrivilegeResourceDB().getAllRecord(names);

            table.Columns.Add("功能号", typeof(int));
            table.Columns.Add("功能名称", typeof(string));
            table.Columns.Add("来源", typeof(string));
            SortedDictionary<int, string> from = new SortedDictionary<int, string>();

            List<RolePrivilegeInfo> role_list = new List<RolePrivilegeInfo>();
            new RolePrivilegeDB().getAllRecordByRole(user.role_id, role_list);
            foreach (RolePrivilegeInfo ri in role_list)
                addFrom(from, ri.resource_id, "角色");
            List<GroupPrivilegeInfo> group_list = new List<GroupPrivilegeInfo>();
            new GroupPrivilegeDB().getAllRecordByGroup(user.group_id, group_list);
            foreach (GroupPrivilegeInfo gi in group_list)
                addFrom(from, gi.resource_id, "部门");
            List<UserPrivilegeInfo> person_list = new List<UserPrivilegeInfo>();
            new UserPrivilegeDB().getAllRecordByUser(user_id, person_list);
            foreach (UserPrivilegeInfo ui in person_list)
                addFrom(from, ui.resource_id, "个人");

            foreach (KeyValuePair<int, string> kv in from)
            {
                string name = names.ContainsKey(kv.Key) ? (string)names[kv.Key] : "";
                table.Rows.Add(kv.Key, name, kv.Value);
            }
            labelUser.Text = "工号：" + user.user_name + "(" + user.real_name + ")  部门：" + cache.getGroupName(user.group_id)
                + "  角色：" + cache.getRoleName(user.role_id) + "  共" + from.Count + "项权限";
            dataGridView_Privilege.DataSource = table;
            dataGridView_Privilege.Columns[1].Width = 250;
        }

        private void addFrom(SortedDictionary<int, string> from, int resource_id, string kind)
        {
            if (from.ContainsKey(resource_id))
            {
                if (!from[resource_id].Contains(kind))
                    from[resource_id] += "," + kind;
            }
            else
                from[resource_id] = kind;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
