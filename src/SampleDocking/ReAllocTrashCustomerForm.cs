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
    /// 把池中的客户重新分配给一个员工：客户取回为正常客户，归属所选员工，收回原有共享。成功时DialogResult为OK
    /// </summary>
    public partial class ReAllocTrashCustomerForm : DotNetMagicForm
    {
        private List<int> customer_id_list = new List<int>();
        private CommonDataCache cache = CommonDataCache.getInstance();

        public ReAllocTrashCustomerForm(List<int> ids)
        {
            InitializeComponent();
            //合计行等编号为0的行不算客户
            foreach (int id in ids)
            {
                if (id > 0 && !customer_id_list.Contains(id))
                    customer_id_list.Add(id);
            }
            labelCount.Text = "共" + customer_id_list.Count + "个客户";
            List<UserInfoInfo> users = new List<UserInfoInfo>();
            foreach (UserInfoInfo u in cache.all_valid_user_list)
            {
                UserInfoInfo item = new UserInfoInfo();
                item.user_id = u.user_id;
                item.real_name = u.user_name + "/" + u.real_name;
                users.Add(item);
            }
            comboBoxUser.DataSource = users;
            comboBoxUser.DisplayMember = "real_name";
            comboBoxUser.ValueMember = "user_id";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            int to_user_id = 0;
            try
            {
                to_user_id = Convert.ToInt32(comboBoxUser.SelectedValue);
            }
            catch (Exception)
            {
            }
            if (to_user_id <= 0)
            {
                CrmMessageBox.Show("请选择分配给哪个工号", "提醒窗口");
                return;
            }
            if (customer_id_list.Count == 0)
            {
                CrmMessageBox.Show("没有选择客户", "提醒窗口");
                return;
            }
            UserInfoInfo to_user = new UserInfoInfo();
            cache.getUserInfo(to_user_id, to_user);

            CustomerDB db = new CustomerDB();
            db.set_is_trash();
            db.allocCustomer(customer_id_list, to_user_id, to_user.group_id);
            int ret = db.SharetoNormal(customer_id_list);
            new CustomerShareDB().deleteByCustomer(customer_id_list);
            new CustomerModifyHistoryDB().add(RunContext.getInstance().user.user_id, customer_id_list, "从共享池分配给:" + cache.getUserRealName(to_user_id));
            LogUtils.updateLog(ret, "从共享池分配" + customer_id_list.Count + "个客户给" + to_user.real_name, 0);
            if (ret != 0)
            {
                CrmMessageBox.Show("分配失败", "提醒窗口");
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
