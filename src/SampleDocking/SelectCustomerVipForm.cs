using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 修改合作用户：类别和服务开始、到期、延期日期，确定后由本窗口保存并返回OK
    /// </summary>
    public partial class SelectCustomerVipForm : DotNetMagicForm
    {
        CommonDataCache cache = CommonDataCache.getInstance();
        private int customer_id;
        private CustomerInfo customer = new CustomerInfo();

        public SelectCustomerVipForm(int customer_id)
        {
            this.customer_id = customer_id;
            InitializeComponent();
            read();
        }

        private void read()
        {
            List<CustomerVipInfo> list = new List<CustomerVipInfo>();
            CustomerVipInfo none = new CustomerVipInfo();
            none.id = 0;
            none.vip_name = "-不是合作用户-";
            list.Add(none);
            list.AddRange(cache.customer_vip_list);
            comboBoxVip.DataSource = list;
            comboBoxVip.DisplayMember = "vip_name";
            comboBoxVip.ValueMember = "id";

            CustomerDB db = new CustomerDB();
            db.get(customer_id, customer);
            labelCustomerName.Text = customer.customer_name;
            comboBoxVip.SelectedValue = customer.vip_id > 0 ? customer.vip_id : 0;
            setDate(dateTimePickerStart, customer.vip_start_date);
            setDate(dateTimePickerOver, customer.vip_over_date);
            setDate(dateTimePickerExten, customer.vip_exten_date);
        }

        /// <summary>
        /// 空日期或1970开头的日期显示为未勾选
        /// </summary>
        private void setDate(DateTimePicker picker, string date)
        {
            DateTime d;
            if (Tools.isNullDate(date) || !DateTime.TryParse(date, out d))
            {
                picker.Value = DateTime.Now;
                picker.Checked = false;
            }
            else
            {
                picker.Value = d;
                picker.Checked = true;
            }
        }

        private string getDate(DateTimePicker picker)
        {
            return picker.Checked ? picker.Value.ToString("yyyy-MM-dd") : "";
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (customer.customer_id <= 0)
            {
                CrmMessageBox.Show("没有这个客户", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            int vip_id = comboBoxVip.SelectedValue == null ? 0 : Convert.ToInt32(comboBoxVip.SelectedValue);
            string start = getDate(dateTimePickerStart);
            string over = getDate(dateTimePickerOver);
            string exten = getDate(dateTimePickerExten);
            if (vip_id > 0 && start.Equals(""))
            {
                CrmMessageBox.Show("请选择服务开始日期", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (!start.Equals("") && !over.Equals("") && dateTimePickerOver.Value.Date < dateTimePickerStart.Value.Date)
            {
                CrmMessageBox.Show("到期日期不能早于开始日期", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            CustomerDB db = new CustomerDB();
            if (db.updateVip(customer_id, vip_id, start, over, exten) != 0)
            {
                CrmMessageBox.Show("保存失败", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            CustomerModifyHistoryDB history_db = new CustomerModifyHistoryDB();
            history_db.add(RunContext.getInstance().user.user_id, customer_id, "合作用户由'" + cache.getVipName(customer.vip_id) + "'修改为'" + cache.getVipName(vip_id) + "'，开始" + start + "，到期" + over + "，延期" + exten);
            LogUtils.updateLog(0, "修改客户:" + customer.customer_name + "的合作用户", 0);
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
