using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 把客户共享给同事：选择同事、共享的起止日期和留言，每个客户对每个同事记一条共享，
    /// 同一次共享的记录共用一个bill_sn。共享成功返回OK
    /// </summary>
    public partial class CustomerShareModifyForm : DotNetMagicForm
    {
        CommonDataCache cache = CommonDataCache.getInstance();
        private List<int> customer_id_list = new List<int>();
        private List<string> customer_name_list = new List<string>();
        private List<int> to_user_list = new List<int>();

        public CustomerShareModifyForm(List<int> customer_id_list)
        {
            InitializeComponent();
            CustomerDB db = new CustomerDB();
            StringBuilder sb = new StringBuilder();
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
                customer_name_list.Add(customer.customer_name);
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append(customer.customer_name);
            }
            textBoxCustomer.Text = sb.ToString();
            dateTimePickerBegin.Value = DateTime.Now;
            dateTimePickerEnd.Value = DateTime.Now.AddDays(30);
        }

        private void showToUser()
        {
            StringBuilder sb = new StringBuilder();
            foreach (int user_id in to_user_list)
            {
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append(cache.getUserRealName(user_id));
            }
            textBoxToUser.Text = sb.ToString();
        }

        private void linkLabelSelectUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UserSelectMoreForm form = new UserSelectMoreForm(to_user_list);
            form.ShowDialog();
            if (form.change)
            {
                to_user_list = new List<int>();
                // 不能共享给自己
                foreach (int user_id in form.selected_user_list)
                {
                    if (user_id != RunContext.getInstance().user.user_id && !to_user_list.Contains(user_id))
                        to_user_list.Add(user_id);
                }
                showToUser();
            }
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (customer_id_list.Count == 0)
            {
                CrmMessageBox.Show("没有可以共享的客户", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (to_user_list.Count == 0)
            {
                CrmMessageBox.Show("请选择共享给哪些同事", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (dateTimePickerEnd.Value.Date < dateTimePickerBegin.Value.Date)
            {
                CrmMessageBox.Show("结束日期不能早于开始日期", "提醒窗口", MessageBoxButtons.OK);
                return;
            }

            CustomerShareDB db = new CustomerShareDB();
            string bill_sn = new SmsDB().getBillSN();
            int fail_count = 0;
            foreach (int customer_id in customer_id_list)
            {
                foreach (int to_user_id in to_user_list)
                {
                    // 已经共享给这个同事的客户不再重复记录
                    if (db.exist(customer_id, to_user_id))
                    {
                        continue;
                    }
                    CustomerShareInfo info = new CustomerShareInfo();
                    info.customer_id = customer_id;
                    info.user_id = RunContext.getInstance().user.user_id;
                    info.to_user_id = to_user_id;
                    info.begin_date = dateTimePickerBegin.Value.ToString("yyyy-MM-dd");
                    info.end_date = dateTimePickerEnd.Value.ToString("yyyy-MM-dd");
                    info.content = richTextBoxContent.Text.Trim();
                    info.bill_sn = bill_sn;
                    if (db.add(info) != 0)
                    {
                        fail_count++;
                    }
                }
            }
            if (fail_count > 0)
            {
                CrmMessageBox.Show("有" + fail_count + "条共享没有保存成功", "提醒窗口", MessageBoxButtons.OK);
            }
            LogUtils.addLog(0, "共享客户:" + string.Join(",", customer_name_list.ToArray()) + "给" + textBoxToUser.Text);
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
