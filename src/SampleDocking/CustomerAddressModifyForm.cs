using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 修改客户地址。没有查看地址权限时只显示隐去细节的地址，不填新地址则不修改
    /// </summary>
    public partial class CustomerAddressModifyForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerDB customerDB = new CustomerDB();
        private CustomerInfo customer = new CustomerInfo();

        public CustomerAddressModifyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// type 1 为共享池的客户，2 为无效池的客户
        /// </summary>
        public CustomerAddressModifyForm(int customer_id, int type)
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
            if (RunContext.getInstance().has_view_addr_priv)
            {
                textBoxAddr.Text = customer.addr;
            }
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string addr = textBoxAddr.Text.Trim();
            if (addr.Equals(""))
            {
                CrmMessageBox.Show("地址不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxAddr.Focus();
                return;
            }
            int ret = customerDB.updateAddr(customer_id, addr);
            if (ret == 0)
            {
                CustomerModifyHistoryDB historyDB = new CustomerModifyHistoryDB();
                historyDB.add(RunContext.getInstance().user.user_id, customer_id, "修改地址");
            }
            LogUtils.updateLog(ret, "客户地址", customer_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
