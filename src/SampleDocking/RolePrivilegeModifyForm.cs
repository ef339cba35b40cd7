using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 把选中的功能授予(或收回)一个角色。完成时DialogResult为OK
    /// </summary>
    public partial class RolePrivilegeModifyForm : DotNetMagicForm
    {
        private List<int> resource_list;
        private List<UserRoleInfo> target_list = new List<UserRoleInfo>();

        public RolePrivilegeModifyForm(List<int> resource_list)
        {
            InitializeComponent();
            this.resource_list = resource_list;
            labelResource.Text = "已选" + resource_list.Count + "项功能：" + String.Join(",", resource_list);
            new UserRoleDB().getAllRecord(target_list);
            comboBoxTarget.DataSource = target_list;
            comboBoxTarget.DisplayMember = "role_name";
            comboBoxTarget.ValueMember = "role_id";
        }

        private int selectedTarget()
        {
            if (comboBoxTarget.SelectedValue == null)
            {
                CrmMessageBox.Show("请选择角色", "提醒窗口", MessageBoxButtons.OK);
                return 0;
            }
            return Convert.ToInt32(comboBoxTarget.SelectedValue);
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            int id = selectedTarget();
            if (id <= 0)
                return;
            RolePrivilegeDB db = new RolePrivilegeDB();
            int ret = 0;
            foreach (int resource_id in resource_list)
            {
                if (db.addPrivilege(id, resource_id) != 0)
                    ret = -1;
            }
            LogUtils.updateLog(ret, "角色权限:" + comboBoxTarget.Text, id);
            CrmMessageBox.Show(ret == 0 ? "授予成功" : "授予失败", "提醒窗口", MessageBoxButtons.OK);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonRevoke_Click(object sender, EventArgs e)
        {
            int id = selectedTarget();
            if (id <= 0)
                return;
            RolePrivilegeDB db = new RolePrivilegeDB();
            int ret = 0;
            foreach (int resource_id in resource_list)
            {
                if (db.deletePrivilege(id, resource_id) != 0)
                    ret = -1;
            }
            LogUtils.updateLog(ret, "角色权限:" + comboBoxTarget.Text, id);
            CrmMessageBox.Show(ret == 0 ? "收回成功" : "收回失败", "提醒窗口", MessageBoxButtons.OK);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
