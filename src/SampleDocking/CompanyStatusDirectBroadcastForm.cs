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
    /// 开通直播室：选择已开通及开通日期（is_apply_direct_broadcast、apply_direct_broadcast_date），
    /// 也可改回未开通。保存后记入客户修改历史并返回OK
    /// </summary>
    public partial class CompanyStatusDirectBroadcastForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerInfo customer = new CustomerInfo();

        public CompanyStatusDirectBroadcastForm(int customer_id)
        {
            this.customer_id = customer_id;
            InitializeComponent();

            List<AttributeInfo> list = new List<AttributeInfo>();
            AttributeInfo open = new AttributeInfo();
            open.val = 1;
            open.name = "已开通";
            list.Add(open);
            AttributeInfo close = new AttributeInfo();
            close.val = 0;
            close.name = "未开通";
            list.Add(close);
            comboBoxStatus.DataSource = list;
            comboBoxStatus.DisplayMember = "name";
            comboBoxStatus.ValueMember = "val";

            CustomerDB db = new CustomerDB();
            db.get(customer_id, customer);
            labelCustomerNameValue.Text = customer.customer_name;
            DateTime d;
            if (customer.is_apply_direct_broadcast != 0 && DateTime.TryParse(customer.apply_direct_broadcast_date, out d))
            {
                dateTimePickerDate.Value = d;
            }
            else
            {
                dateTimePickerDate.Value = DateTime.Now;
            }
            // 未开通的客户默认选“已开通”，已开通的客户默认可以修改开通日期
            comboBoxStatus.SelectedValue = 1;
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (customer.customer_id <= 0)
            {
                CrmMessageBox.Show("没有这个客户", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            int status = Convert.ToInt32(comboBoxStatus.SelectedValue);
            string date = dateTimePickerDate.Value.ToString("yyyy-MM-dd");
            CustomerDB db = new CustomerDB();
            if (db.updateDirectBroadcast(customer_id, status, date) != 0)
            {
                CrmMessageBox.Show("保存失败", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            string notes = status == 0 ? "直播室改为未开通" : "开通直播室(" + date + ")";
            CustomerModifyHistoryDB history_db = new CustomerModifyHistoryDB();
            history_db.add(RunContext.getInstance().user.user_id, customer_id, notes);
            LogUtils.updateLog(0, "客户:" + customer.customer_name + notes, customer_id);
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
