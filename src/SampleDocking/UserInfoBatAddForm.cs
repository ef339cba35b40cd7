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
    /// 批量添加工号：前缀+编号，同一部门、角色和初始密码；已存在的工号跳过
    /// </summary>
    public partial class UserInfoBatAddForm : DotNetMagicForm
    {
        public UserInfoBatAddForm()
        {
            InitializeComponent();
            List<UserGroupInfo> group_list = new List<UserGroupInfo>();
            new UserGroupDB().getAllRecord(group_list);
            comboBoxGroup.DataSource = group_list;
            comboBoxGroup.DisplayMember = "group_name";
            comboBoxGroup.ValueMember = "group_id";
            List<UserRoleInfo> role_list = new List<UserRoleInfo>();
            new UserRoleDB().getAllRecord(role_list);
            comboBoxRole.DataSource = role_list;
            comboBoxRole.DisplayMember = "role_name";
            comboBoxRole.ValueMember = "role_id";
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string prefix = textBoxPrefix.Text.Trim();
            if (prefix.Equals(""))
            {
                CrmMessageBox.Show("工号前缀不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxPrefix.Focus();
                return;
            }
            if (textBoxPassword.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("初始密码不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxPassword.Focus();
                return;
            }
            if (comboBoxGroup.SelectedValue == null || comboBoxRole.SelectedValue == null)
            {
                CrmMessageBox.Show("请选择部门和角色", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            UserInfoDB db = new UserInfoDB();
            string password = Tools.GetMD5Hash(textBoxPassword.Text).ToLower();
            int start = (int)numericStart.Value;
            int count = (int)numericCount.Value;
            int ok = 0, exist = 0, fail = 0;
            for (int i = start; i < start + count; i++)
            {
                string user_name = prefix + i;
                if (db.exist(user_name, 0))
                {
                    exist++;
                    continue;
                }
                UserInfoInfo info = new UserInfoInfo();
                info.user_name = user_name;
                info.real_name = user_name;
                info.password = password;
                info.group_id = Convert.ToInt32(comboBoxGroup.SelectedValue);
                info.role_id = Convert.ToInt32(comboBoxRole.SelectedValue);
                info.status = 1;
                int ret = db.add(info);
                LogUtils.addLog(ret, "增加工号:" + user_name);
                if (ret == 0)
                    ok++;
                else
                    fail++;
            }
            CrmMessageBox.Show("成功添加" + ok + "个工号，已存在" + exist + "个，失败" + fail + "个", "提醒窗口", MessageBoxButtons.OK);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
