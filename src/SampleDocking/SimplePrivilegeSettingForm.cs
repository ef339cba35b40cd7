using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 简易权限设置向导：选一个角色，勾选它可用的功能，保存后该角色的权限即为所勾选的功能
    /// </summary>
    public partial class SimplePrivilegeSettingForm : DotNetMagicForm
    {
        private List<PrivilegeResourceInfo> resource_list = new List<PrivilegeResourceInfo>();
        private RolePrivilegeDB rolePrivDB = new RolePrivilegeDB();

        public SimplePrivilegeSettingForm()
        {
            InitializeComponent();
            PrivilegeResourceDB db = new PrivilegeResourceDB();
            db.search(null, resource_list, 100000, 0);
            foreach (PrivilegeResourceInfo info in resource_list)
                info.describe = info.resource_id + " " + info.resource_name;
            checkedListBoxResource.DisplayMember = "describe";
            foreach (PrivilegeResourceInfo info in resource_list)
                checkedListBoxResource.Items.Add(info, false);
            List<UserRoleInfo> role_list = new List<UserRoleInfo>();
            new UserRoleDB().getAllRecord(role_list);
            comboBoxRole.DataSource = role_list;
            comboBoxRole.DisplayMember = "role_name";
            comboBoxRole.ValueMember = "role_id";
            // 显示第一个角色已有的功能(绑定数据源时不一定触发SelectedIndexChanged)
            comboBoxRole_SelectedIndexChanged(null, null);
        }

        private int role_id()
        {
            try
            {
                return Convert.ToInt32(comboBoxRole.SelectedValue);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private void comboBoxRole_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<RolePrivilegeInfo> list = new List<RolePrivilegeInfo>();
            rolePrivDB.getAllRecordByRole(role_id(), list);
            List<int> has = new List<int>();
            foreach (RolePrivilegeInfo ri in list)
                has.Add(ri.resource_id);
            for (int i = 0; i < checkedListBoxResource.Items.Count; i++)
            {
                PrivilegeResourceInfo info = (PrivilegeResourceInfo)checkedListBoxResource.Items[i];
                checkedListBoxResource.SetItemChecked(i, has.Contains(info.resource_id));
            }
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            int id = role_id();
            if (id <= 0)
            {
                CrmMessageBox.Show("请选择角色", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            int ret = 0;
            for (int i = 0; i < checkedListBoxResource.Items.Count; i++)
            {
                PrivilegeResourceInfo info = (PrivilegeResourceInfo)checkedListBoxResource.Items[i];
                int r = checkedListBoxResource.GetItemChecked(i) ? rolePrivDB.addPrivilege(id, info.resource_id) : rolePrivDB.deletePrivilege(id, info.resource_id);
                if (r != 0)
                    ret = r;
            }
            LogUtils.updateLog(ret, "角色权限:" + comboBoxRole.Text, id);
            CrmMessageBox.Show(ret == 0 ? "保存成功" : "保存失败", "提醒窗口", MessageBoxButtons.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
