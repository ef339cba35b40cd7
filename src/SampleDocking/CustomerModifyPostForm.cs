using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 修改客户身份证号（客户详情的证件栏显示id_card）。保存成功时DialogResult为OK
    /// </summary>
    public partial class CustomerModifyPostForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerDB customerDB = new CustomerDB();
        private CustomerInfo customer = new CustomerInfo();

        public CustomerModifyPostForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// type 1 为共享池的客户，2 为无效池的客户
        /// </summary>
        public CustomerModifyPostForm(int customer_id, int type)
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
            textBoxIdCard.Text = customer.id_card;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string id_card = textBoxIdCard.Text.Trim();
            int ret = customerDB.updateIdCard(customer_id, id_card);
            if (ret == 0)
            {
                CustomerModifyHistoryDB historyDB = new CustomerModifyHistoryDB();
                historyDB.add(RunContext.getInstance().user.user_id, customer_id, "修改身份证号为:" + id_card);
            }
            LogUtils.updateLog(ret, "客户身份证号", customer_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
