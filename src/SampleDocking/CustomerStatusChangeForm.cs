using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 修改客户状态。用户限定了可用状态(customer_status_limit)时只列出这些状态。保存成功时DialogResult为OK
    /// </summary>
    public partial class CustomerStatusChangeForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerDB customerDB = new CustomerDB();
        private CustomerInfo customer = new CustomerInfo();
        private CommonDataCache cache = CommonDataCache.getInstance();

        public CustomerStatusChangeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// type 1 为共享池的客户，2 为无效池的客户
        /// </summary>
        public CustomerStatusChangeForm(int customer_id, int type)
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

            List<CustomerStatusDefineInfo> status_list = new List<CustomerStatusDefineInfo>();
            string limit = RunContext.getInstance().user.customer_status_limit;
            if (Tools.isNull(limit))
            {
                status_list.AddRange(cache.all_customer_status_list);
            }
            else
            {
                List<int> ids = new List<int>();
                Tools.strToListInt(limit, ids);
                foreach (CustomerStatusDefineInfo info in cache.all_customer_status_list)
                {
                    if (ids.Contains(info.status_id) || info.status_id == customer.status)
                        status_list.Add(info);
                }
            }
            comboBoxStatus.DataSource = status_list;
            comboBoxStatus.DisplayMember = "status_name";
            comboBoxStatus.ValueMember = "status_id";
            comboBoxStatus.SelectedValue = customer.status;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            if (comboBoxStatus.SelectedValue == null)
            {
                CrmMessageBox.Show("请选择客户状态", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            int status = Convert.ToInt32(comboBoxStatus.SelectedValue);
            int ret = customerDB.updateStatus(customer_id, status);
            if (ret == 0)
            {
                CustomerModifyHistoryDB historyDB = new CustomerModifyHistoryDB();
                historyDB.add(RunContext.getInstance().user.user_id, customer_id, "修改状态为:" + comboBoxStatus.Text);
            }
            LogUtils.updateLog(ret, "客户状态", customer_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
