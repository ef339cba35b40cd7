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
    /// 添加或修改一个资源权限(功能号、名称、父功能、需要者)。resource_list_map为全部资源：编号 -> 名称
    /// </summary>
    public partial class PrivilegeResourceModifyForm : DotNetMagicForm
    {
        private int resource_id = 0;
        private PrivilegeResourceDB db = new PrivilegeResourceDB();

        public PrivilegeResourceModifyForm(Hashtable resource_list_map)
        {
            InitializeComponent();
            fillParent(comboBoxParent, resource_list_map);
        }

        public PrivilegeResourceModifyForm(Hashtable resource_list_map, int resource_id)
            : this(resource_list_map)
        {
            this.resource_id = resource_id;
            PrivilegeResourceInfo info = new PrivilegeResourceInfo();
            if (db.get(resource_id, info) != 0)
                return;
            numericResourceId.Value = info.resource_id;
            numericResourceId.Enabled = false;
            textBoxResourceName.Text = info.resource_name;
            comboBoxParent.SelectedValue = info.parent_id;
            checkBoxAll.Checked = info.all_need == 1;
            checkBoxUser.Checked = info.user_need == 1;
            checkBoxGroup.Checked = info.group_need == 1;
            checkBoxMaster.Checked = info.master_need == 1;
            checkBoxSpecial.Checked = info.special_need == 1;
        }

        /// <summary>
        /// 父功能：菜单(0)、当前版本不使用(-1)、其他(-2)及全部资源
        /// </summary>
        public static void fillParent(ComboBox combo, Hashtable resource_list_map)
        {
            List<AttributeInfo> list = new List<AttributeInfo>();
            list.Add(attribute(0, "菜单"));
            list.Add(attribute(-1, "当前版本不使用"));
            list.Add(attribute(-2, "其他"));
            List<int> ids = new List<int>();
            foreach (object k in resource_list_map.Keys)
                ids.Add(Convert.ToInt32(k));
            ids.Sort();
            foreach (int id in ids)
                list.Add(attribute(id, id + " " + resource_list_map[id]));
            combo.DataSource = list;
            combo.DisplayMember = "name";
            combo.ValueMember = "val";
        }

        private static AttributeInfo attribute(int val, string name)
        {
            AttributeInfo at = new AttributeInfo();
            at.val = val;
            at.name = name;
            return at;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            if (numericResourceId.Value <= 0)
            {
                CrmMessageBox.Show("功能号必须大于0", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (textBoxResourceName.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("功能名称不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxResourceName.Focus();
                return;
            }
            PrivilegeResourceInfo info = new PrivilegeResourceInfo();
            info.resource_id = (int)numericResourceId.Value;
            if (resource_id == 0 && db.get(info.resource_id, new PrivilegeResourceInfo()) == 0)
            {
                CrmMessageBox.Show("该功能号已存在", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            info.resource_name = textBoxResourceName.Text.Trim();
            info.parent_id = comboBoxParent.SelectedValue == null ? 0 : Convert.ToInt32(comboBoxParent.SelectedValue);
            info.all_need = checkBoxAll.Checked ? 1 : 0;
            info.user_need = checkBoxUser.Checked ? 1 : 0;
            info.group_need = checkBoxGroup.Checked ? 1 : 0;
            info.master_need = checkBoxMaster.Checked ? 1 : 0;
            info.special_need = checkBoxSpecial.Checked ? 1 : 0;
            int ret = db.save(info);
            if (resource_id == 0)
                LogUtils.addLog(ret, "资源权限:" + info.resource_name);
            else
                LogUtils.updateLog(ret, "资源权限:" + info.resource_name, resource_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
