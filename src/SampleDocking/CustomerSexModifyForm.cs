using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 修改客户性别：0 男，1 女，-1 未知。保存成功时DialogResult为OK
    /// </summary>
    public partial class CustomerSexModifyForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerDB customerDB = new CustomerDB();
        private CustomerInfo customer = new CustomerInfo();

        public CustomerSexModifyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// type 1 为共享池的客户，2 为无效池的客户
        /// </summary>
        public CustomerSexModifyForm(int customer_id, int type)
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
            if (customer.sex == 0)
                radioButtonMale.Checked = true;
            else if (customer.sex == 1)
                radioButtonFemale.Checked = true;
            else
                radioButtonUnknown.Checked = true;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            int sex = -1;
            string sex_name = "未知";
            if (radioButtonMale.Checked)
            {
                sex = 0;
                sex_name = "男";
            }
            else if (radioButtonFemale.Checked)
            {
                sex = 1;
                sex_name = "女";
            }
            int ret = customerDB.updateSex(customer_id, sex);
            if (ret == 0)
            {
                CustomerModifyHistoryDB historyDB = new CustomerModifyHistoryDB();
                historyDB.add(RunContext.getInstance().user.user_id, customer_id, "修改性别为:" + sex_name);
            }
            LogUtils.updateLog(ret, "客户性别", customer_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
