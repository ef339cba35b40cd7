using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 为员工设置新密码。密码以小写MD5十六进制保存(登录时按此比较)，成功时DialogResult为OK
    /// </summary>
    public partial class SetNewPasswordForm : DotNetMagicForm
    {
        private string user_name;

        public SetNewPasswordForm(string user_name)
        {
            InitializeComponent();
            this.user_name = user_name;
            labelUserName.Text = user_name;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string password = textBoxPassword.Text;
            if (password.Trim().Equals(""))
            {
                CrmMessageBox.Show("密码不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxPassword.Focus();
                return;
            }
            if (!password.Equals(textBoxPassword2.Text))
            {
                CrmMessageBox.Show("两次输入的密码不一致", "提醒窗口", MessageBoxButtons.OK);
                textBoxPassword2.Focus();
                return;
            }
            UserInfoDB db = new UserInfoDB();
            int ret = db.updatePassword(user_name, Tools.GetMD5Hash(password).ToLower());
            LogUtils.updateLog(ret, "工号密码:" + user_name, 0);
            if (ret != 0)
            {
                CrmMessageBox.Show("设置密码失败", "错误窗口", MessageBoxButtons.OK);
                return;
            }
            CrmMessageBox.Show("密码设置成功", "提醒窗口", MessageBoxButtons.OK);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
