using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;

namespace SampleDocking
{
    /// <summary>
    /// 选择一个正常状态的工号。确认时DialogResult为OK，getUserId()返回所选员工编号
    /// </summary>
    public partial class SelectUserForm : DotNetMagicForm
    {
        private List<UserInfoInfo> user_list = new List<UserInfoInfo>();
        private int user_id = 0;

        public SelectUserForm()
        {
            InitializeComponent();
            search();
        }

        public int getUserId()
        {
            return user_id;
        }

        private void search()
        {
            user_list.Clear();
            UserInfoDB db = new UserInfoDB();
            db.search(0, textBoxSearch.Text, 1, user_list, 1000, 0);
            listBoxUser.DataSource = null;
            foreach (UserInfoInfo info in user_list)
                info.status_name = info.user_id + " " + info.user_name + "(" + info.real_name + ")";
            listBoxUser.DataSource = user_list;
            listBoxUser.DisplayMember = "status_name";
            listBoxUser.ValueMember = "user_id";
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            search();
        }

        private void textBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                search();
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            UserInfoInfo info = listBoxUser.SelectedItem as UserInfoInfo;
            if (info == null)
            {
                CrmMessageBox.Show("请选择工号", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            user_id = info.user_id;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
