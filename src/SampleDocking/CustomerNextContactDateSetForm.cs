using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 设置客户的下次联系时间，默认为已设的时间，没有时为明天此时
    /// </summary>
    public partial class CustomerNextContactDateSetForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerDB customerDB = new CustomerDB();
        private CustomerInfo customer = new CustomerInfo();

        public CustomerNextContactDateSetForm()
        {
            InitializeComponent();
        }

        public CustomerNextContactDateSetForm(int customer_id)
        {
            InitializeComponent();
            this.customer_id = customer_id;
            customerDB.get(customer_id, customer);
            DateTime next;
            if (!Tools.isNull(customer.next_contact_date) && DateTime.TryParse(customer.next_contact_date, out next))
                dateTimePickerNext.Value = next;
            else
                dateTimePickerNext.Value = DateTime.Now.AddDays(1);
            this.Text = "设置客户" + customer.customer_name + "的下次联系时间";
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            if (dateTimePickerNext.Value < DateTime.Now.AddMinutes(-1))
            {
                CrmMessageBox.Show("下次联系时间不能早于现在", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            string date = dateTimePickerNext.Value.ToString("yyyy-MM-dd HH:mm:00");
            int ret = customerDB.updateNextContactDate(customer_id, date);
            LogUtils.updateLog(ret, "客户下次联系时间", customer_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
