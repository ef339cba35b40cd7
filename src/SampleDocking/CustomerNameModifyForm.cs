using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 修改客户名。保存成功时DialogResult为OK，客户详情据此重读客户名
    /// </summary>
    public partial class CustomerNameModifyForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerDB customerDB = new CustomerDB();
        private CustomerInfo customer = new CustomerInfo();

        public CustomerNameModifyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// type 1 为共享池的客户，2 为无效池的客户
        /// </summary>
        public CustomerNameModifyForm(int customer_id, int type)
        {
            InitializeComponent();
            this.customer_id = customer_id;
            if (type == 1)
            {
                customerDB.set_is_share();
            }
            else if (type == 2)
            {
                customerDB.set_is_trash();
            }
            customerDB.get(customer_id, customer);
            textBoxCustomerName.Text = customer.customer_name;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string name = textBoxCustomerName.Text.Trim();
            if (name.Equals(""))
            {
                CrmMessageBox.Show("客户名不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxCustomerName.Focus();
                return;
            }
            int ret = customerDB.updateCustomerName(customer_id, name);
            if (ret == 0)
            {
                CustomerModifyHistoryDB historyDB = new CustomerModifyHistoryDB();
                historyDB.add(RunContext.getInstance().user.user_id, customer_id, "修改客户名为:" + name);
            }
            LogUtils.updateLog(ret, "客户名", customer_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
