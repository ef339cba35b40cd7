using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;

namespace SampleDocking
{
    /// <summary>
    /// 勾选多个部门。selected_group_id为逗号分隔的部门编号；取消时保持传入的值不变
    /// </summary>
    public partial class UserGroupSelectForm : DotNetMagicForm
    {
        public string selected_group_id = "";
        private List<UserGroupInfo> group_list = new List<UserGroupInfo>();

        public UserGroupSelectForm(string group_id_limit)
        {
            InitializeComponent();
            selected_group_id = group_id_limit == null ? "" : group_id_limit;
            List<string> ids = new List<string>(selected_group_id.Split(','));
            UserGroupDB db = new UserGroupDB();
            db.getAllRecord(group_list);
            checkedListBoxGroup.DisplayMember = "group_name";
            foreach (UserGroupInfo info in group_list)
            {
                checkedListBoxGroup.Items.Add(info, ids.Contains(info.group_id.ToString()));
            }
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string ids = "";
            foreach (object o in checkedListBoxGroup.CheckedItems)
            {
                if (ids.Length > 0)
                    ids += ",";
                ids += ((UserGroupInfo)o).group_id;
            }
            selected_group_id = ids;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
