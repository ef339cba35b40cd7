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
    /// 部门设置：添加、修改(名称、上级部门、停用)、删除部门。有员工或下级部门的部门不能删除。
    /// 部门缓存在登录时建立，修改在重新登录后生效
    /// </summary>
    public partial class UserGroupSettingForm : DotNetMagicForm
    {
        private UserGroupDB db = new UserGroupDB();
        private List<UserGroupInfo> list = new List<UserGroupInfo>();

        public UserGroupSettingForm()
        {
            InitializeComponent();
            this.Load += new EventHandler(UserGroupSettingForm_Load);
        }

        private void UserGroupSettingForm_Load(object sender, EventArgs e)
        {
            reload();
        }

        private void reload()
        {
            list = new List<UserGroupInfo>();
            db.getAllRecord(list);
            dataGridView_Group.DataSource = null;
            dataGridView_Group.DataSource = list;
            foreach (DataGridViewColumn col in dataGridView_Group.Columns)
                col.Visible = false;
            dataGridView_Group.Columns["group_id"].Visible = true;
            dataGridView_Group.Columns["group_id"].HeaderText = "编号";
            dataGridView_Group.Columns["group_id"].Width = 50;
            dataGridView_Group.Columns["group_name"].Visible = true;
            dataGridView_Group.Columns["group_name"].HeaderText = "部门名称";
            dataGridView_Group.Columns["group_name"].Width = 160;
            dataGridView_Group.Columns["parent_id"].Visible = true;
            dataGridView_Group.Columns["parent_id"].HeaderText = "上级编号";

            List<UserGroupInfo> parents = new List<UserGroupInfo>();
            UserGroupInfo top = new UserGroupInfo();
            top.group_id = 0;
            top.group_name = "-无上级部门-";
            parents.Add(top);
            parents.AddRange(list);
            comboBoxParent.DataSource = parents;
            comboBoxParent.DisplayMember = "group_name";
            comboBoxParent.ValueMember = "group_id";
        }

        private UserGroupInfo current()
        {
            DataGridViewRow row = dataGridView_Group.CurrentRow;
            if (row == null || row.Index < 0 || row.Index >= list.Count)
                return null;
            return list[row.Index];
        }

        private void dataGridView_Group_SelectionChanged(object sender, EventArgs e)
        {
            UserGroupInfo info = current();
            if (info == null)
                return;
            textBoxGroupName.Text = info.group_name;
            comboBoxParent.SelectedValue = info.parent_id;
            checkBoxStop.Checked = info.is_stop == 1;
        }

        private bool read(UserGroupInfo info)
        {
            string name = textBoxGroupName.Text.Trim();
            if (name.Equals(""))
            {
                CrmMessageBox.Show("部门名称不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxGroupName.Focus();
                return false;
            }
            info.group_name = name;
            info.parent_id = comboBoxParent.SelectedValue == null ? 0 : Convert.ToInt32(comboBoxParent.SelectedValue);
            info.is_stop = checkBoxStop.Checked ? 1 : 0;
            return true;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            UserGroupInfo info = new UserGroupInfo();
            if (!read(info))
                return;
            int ret = db.add(info);
            LogUtils.addLog(ret, "部门:" + info.group_name);
            reload();
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            UserGroupInfo old = current();
            if (old == null)
                return;
            UserGroupInfo info = new UserGroupInfo();
            if (!read(info))
                return;
            if (info.parent_id == old.group_id)
            {
                CrmMessageBox.Show("上级部门不能是自己", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            int ret = db.update(old.group_id, info);
            LogUtils.updateLog(ret, "部门:" + info.group_name, old.group_id);
            reload();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            UserGroupInfo info = current();
            if (info == null)
                return;
            foreach (UserGroupInfo g in list)
            {
                if (g.parent_id == info.group_id)
                {
                    CrmMessageBox.Show("该部门还有下级部门，不能删除", "提醒窗口", MessageBoxButtons.OK);
                    return;
                }
            }
            List<UserInfoInfo> users = new List<UserInfoInfo>();
            new UserInfoDB().getAllRecordByGroupId(info.group_id, users);
            if (users.Count > 0)
            {
                CrmMessageBox.Show("该部门还有" + users.Count + "个员工，不能删除", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (DialogResult.Yes != CrmMessageBox.Show("你确认要删除部门" + info.group_name + "吗？", "删除确认", MessageBoxButtons.YesNo))
                return;
            int ret = db.delete(info.group_id);
            LogUtils.deleteLog(ret, "部门", info.group_id);
            reload();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
