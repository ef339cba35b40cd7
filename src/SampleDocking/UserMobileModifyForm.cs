using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 修改员工手机的号码、标签、品牌、型号、系统版本、价格和备注。保存成功时DialogResult为OK
    /// </summary>
    public partial class UserMobileModifyForm : DotNetMagicForm
    {
        private int mobile_id;
        private UserMobileDB db = new UserMobileDB();
        private UserMobileInfo info = new UserMobileInfo();

        public UserMobileModifyForm(int mobile_id)
        {
            InitializeComponent();
            this.mobile_id = mobile_id;
            db.get(mobile_id, info);
            textBox_mobile.Text = info.mobile;
            textBox_label.Text = info.label;
            textBox_brand.Text = info.brand;
            textBox_model.Text = info.model;
            textBox_android_version.Text = info.android_version;
            textBox_buy_cost.Text = info.buy_cost;
            textBox_notes.Text = info.notes;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string mobile = textBox_mobile.Text.Trim();
            if (mobile.Equals(""))
            {
                CrmMessageBox.Show("手机号码不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBox_mobile.Focus();
                return;
            }
            info.mobile = mobile;
            info.label = textBox_label.Text.Trim();
            info.brand = textBox_brand.Text.Trim();
            info.model = textBox_model.Text.Trim();
            info.android_version = textBox_android_version.Text.Trim();
            info.buy_cost = textBox_buy_cost.Text.Trim();
            info.notes = textBox_notes.Text.Trim();
            int ret = db.update(mobile_id, info);
            LogUtils.updateLog(ret, "员工手机:" + mobile, mobile_id);
            if (ret != 0)
            {
                CrmMessageBox.Show("保存失败", "错误窗口", MessageBoxButtons.OK);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
