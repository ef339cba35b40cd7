using System;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 申请开实户/预约开户：客户状态改为Config.CUSTOMER_STATUS_BY_APPLY_REAL，记修改历史并通知。提交后返回OK
    /// </summary>
    public partial class CompanyStatusApplyRealAccountForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerInfo customer = new CustomerInfo();

        public CompanyStatusApplyRealAccountForm(int customer_id)
        {
            this.customer_id = customer_id;
            InitializeComponent();
            CustomerDB db = new CustomerDB();
            db.get(customer_id, customer);
            CommonDataCache cache = CommonDataCache.getInstance();
            labelCustomerNameValue.Text = customer.customer_name;
            labelStatusValue.Text = cache.getCustomerStatusDefine(customer.status);
            labelNewStatusValue.Text = cache.getCustomerStatusDefine(Config.CUSTOMER_STATUS_BY_APPLY_REAL);
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (customer.customer_id <= 0)
            {
                CrmMessageBox.Show("没有这个客户", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (Config.CUSTOMER_STATUS_BY_APPLY_REAL <= 0)
            {
                CrmMessageBox.Show("系统没有设置申请开实户/预约开户对应的客户状态", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (CompanyStatusChange.change(customer, Config.CUSTOMER_STATUS_BY_APPLY_REAL, "申请开实户/预约开户", richTextBoxNotes.Text.Trim()) != 0)
            {
                CrmMessageBox.Show("修改客户状态失败", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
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
