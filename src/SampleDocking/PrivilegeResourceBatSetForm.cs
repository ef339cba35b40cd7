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
    /// 为选中的多个资源权限设置同一个父功能
    /// </summary>
    public partial class PrivilegeResourceBatSetForm : DotNetMagicForm
    {
        private List<int> resource_list;

        public PrivilegeResourceBatSetForm(Hashtable resource_list_map, List<int> resource_list)
        {
            InitializeComponent();
            this.resource_list = resource_list;
            labelResource.Text = "已选" + resource_list.Count + "项功能";
            PrivilegeResourceModifyForm.fillParent(comboBoxParent, resource_list_map);
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            int parent_id = comboBoxParent.SelectedValue == null ? 0 : Convert.ToInt32(comboBoxParent.SelectedValue);
            PrivilegeResourceDB db = new PrivilegeResourceDB();
            int ret = 0;
            foreach (int id in resource_list)
            {
                PrivilegeResourceInfo info = new PrivilegeResourceInfo();
                if (db.get(id, info) != 0 || id == parent_id)
                    continue;
                info.parent_id = parent_id;
                if (db.save(info) != 0)
                    ret = -1;
            }
            LogUtils.updateLog(ret, "资源权限父功能", parent_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
