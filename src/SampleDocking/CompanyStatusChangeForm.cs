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
    /// 开户流程的一步：客户状态改为该步设置的状态（Config.CUSTOMER_STATUS_BY_*），记修改历史并通知。提交后返回OK
    /// </summary>
    public partial class CompanyStatusChangeForm : DotNetMagicForm
    {
        private int customer_id;
        private int status;
        private string action;
        private CustomerInfo customer = new CustomerInfo();

        public CompanyStatusChangeForm(int customer_id, int status, string action)
        {
            this.customer_id = customer_id;
            this.status = status;
            this.action = action;
            InitializeComponent();
            this.Text = action;
            CustomerDB db = new CustomerDB();
            db.get(customer_id, customer);
            CommonDataCache cache = CommonDataCache.getInstance();
            labelCustomerNameValue.Text = customer.customer_name;
            labelStatusValue.Text = cache.getCustomerStatusDefine(customer.status);
            labelNewStatusValue.Text = cache.getCustomerStatusDefine(status);
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (customer.customer_id <= 0)
            {
                CrmMessageBox.Show("没有这个客户", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (status <= 0)
            {
                CrmMessageBox.Show("系统没有设置" + action + "对应的客户状态", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (CompanyStatusChange.change(customer, status, action, richTextBoxNotes.Text.Trim()) != 0)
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
