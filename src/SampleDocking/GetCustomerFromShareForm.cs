using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 从共享池获取客户成为我的客户。每天获取的数量受角色的get_customer_from_share_limit
    /// （0为不限）和Config.CAN_GET_MANY_CUSTOMER_FROM_TRASH_EVERYDAY限制；获取成功返回OK
    /// </summary>
    public partial class GetCustomerFromShareForm : DotNetMagicForm
    {
        private List<int> customer_id_list = new List<int>();
        private List<CustomerInfo> customer_list = new List<CustomerInfo>();

        public GetCustomerFromShareForm(List<int> customer_id_list)
        {
            InitializeComponent();
            CustomerDB db = new CustomerDB();
            db.set_is_share();
            foreach (int customer_id in customer_id_list)
            {
                if (customer_id <= 0 || this.customer_id_list.Contains(customer_id))
                {
                    continue;
                }
                CustomerInfo customer = new CustomerInfo();
                db.get(customer_id, customer);
                if (customer.customer_id <= 0)
                {
                    continue;
                }
                this.customer_id_list.Add(customer_id);
                customer_list.Add(customer);
                listBoxCustomer.Items.Add(customer.customer_name + "(" + customer.customer_id + ")");
            }
            CustomerGetHistoryDB history_db = new CustomerGetHistoryDB();
            int today_count = history_db.getTodayCount(RunContext.getInstance().user.user_id);
            labelNotes.Text = "共" + this.customer_id_list.Count + "个客户，你今天已获取" + today_count + "个";
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (customer_id_list.Count == 0)
            {
                CrmMessageBox.Show("所选客户已不在共享池中", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            UserInfoInfo user = RunContext.getInstance().user;
            CustomerGetHistoryDB history_db = new CustomerGetHistoryDB();
            int today_count = history_db.getTodayCount(user.user_id);
            int limit = RunContext.getInstance().role.get_customer_from_share_limit;
            // 获取后的数量不能超过角色的每天限制和全局的每天限制
            if ((limit > 0 && today_count + customer_id_list.Count > limit)
                || today_count + customer_id_list.Count > Config.CAN_GET_MANY_CUSTOMER_FROM_TRASH_EVERYDAY)
            {
                CrmMessageBox.Show("你今天从共享池中获取的数量已超过限制", "提醒窗口", MessageBoxButtons.OK);
                return;
            }

            CustomerDB db = new CustomerDB();
            db.set_is_share();
            CustomerModifyHistoryDB modify_db = new CustomerModifyHistoryDB();
            int success = 0;
            for (int i = 0; i < customer_id_list.Count; i++)
            {
                int customer_id = customer_id_list[i];
                if (db.SharetoNormal(customer_id, user.user_id, RunContext.getInstance().group.group_id) != 0)
                {
                    continue;
                }
                CustomerGetHistoryInfo history = new CustomerGetHistoryInfo();
                history.customer_id = customer_id;
                history.user_id = user.user_id;
                history.group_id = RunContext.getInstance().group.group_id;
                history_db.add(history);
                modify_db.add(user.user_id, customer_id, "从共享池获取");
                LogUtils.updateLog(0, "从共享池获取客户:" + customer_list[i].customer_name, customer_id);
                success++;
            }
            if (success == 0)
            {
                CrmMessageBox.Show("获取失败，客户已不在共享池中", "提醒窗口", MessageBoxButtons.OK);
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
