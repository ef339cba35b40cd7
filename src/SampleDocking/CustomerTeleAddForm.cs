using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 给客户添加一个电话号码，写入三个号码字段中第一个空的。保存成功时DialogResult为OK
    /// </summary>
    public partial class CustomerTeleAddForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerDB customerDB = new CustomerDB();
        private CustomerInfo customer = new CustomerInfo();

        public CustomerTeleAddForm()
        {
            InitializeComponent();
        }

        public CustomerTeleAddForm(int customer_id)
        {
            InitializeComponent();
            this.customer_id = customer_id;
            customerDB.get(customer_id, customer);
            this.Text = "给客户" + customer.customer_name + "添加新电话";
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            string tel = textBoxTelephone.Text.Trim();
            if (tel.Equals(""))
            {
                CrmMessageBox.Show("电话号码不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxTelephone.Focus();
                return;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(tel, "^[0-9]+$"))
            {
                CrmMessageBox.Show("电话号码只能是数字", "提醒窗口", MessageBoxButtons.OK);
                textBoxTelephone.Focus();
                return;
            }
            customerDB.get(customer_id, customer);
            if (tel.Equals(customer.telephone) || tel.Equals(customer.second_tele) || tel.Equals(customer.third_tele))
            {
                CrmMessageBox.Show("该客户已经有这个电话号码", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (Config.TELPHONE_MUST_UNIQUE && customerDB.existAllTelephone(customer_id, tel))
            {
                CrmMessageBox.Show("电话号码" + tel + "已经是其他客户的号码", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            int ret;
            if (Tools.isNull(customer.telephone))
            {
                ret = customerDB.updateTelephone(customer_id, tel);
            }
            else if (Tools.isNull(customer.second_tele))
            {
                ret = customerDB.updateSecondTele(customer_id, tel);
            }
            else if (Tools.isNull(customer.third_tele))
            {
                ret = customerDB.updateThirdTele(customer_id, tel);
            }
            else
            {
                CrmMessageBox.Show("该客户已经有三个电话号码，不能再添加", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (ret == 0)
            {
                CustomerModifyHistoryDB historyDB = new CustomerModifyHistoryDB();
                historyDB.add(RunContext.getInstance().user.user_id, customer_id, "添加新电话");
            }
            LogUtils.updateLog(ret, "客户" + customer.customer_name + "的电话", customer_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
