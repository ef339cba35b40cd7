using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 给客户新建一条服务记录（标题、服务时间、详细内容），部门和员工为当前用户
    /// </summary>
    public partial class CustomerServiceModifyForm : DotNetMagicForm
    {
        private int customer_id;

        public CustomerServiceModifyForm()
        {
            InitializeComponent();
        }

        public CustomerServiceModifyForm(int customer_id)
        {
            InitializeComponent();
            this.customer_id = customer_id;
            dateTimePickerLineDate.Value = DateTime.Now;
            CustomerDB customerDB = new CustomerDB();
            this.Text = "新建客户" + customerDB.getCustomerName(customer_id) + "的服务记录";
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            if (textBoxTitle.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("标题不能为空", "提醒窗口", MessageBoxButtons.OK);
                textBoxTitle.Focus();
                return;
            }
            if (richTextBoxContent.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("详细内容不能为空", "提醒窗口", MessageBoxButtons.OK);
                richTextBoxContent.Focus();
                return;
            }
            CustomerServiceInfo info = new CustomerServiceInfo();
            info.customer_id = customer_id;
            info.user_id = RunContext.getInstance().user.user_id;
            info.group_id = RunContext.getInstance().group.group_id;
            info.title = textBoxTitle.Text.Trim();
            info.line_date = dateTimePickerLineDate.Value.ToString("yyyy-MM-dd HH:mm:00");
            info.content = richTextBoxContent.Text.Trim();
            CustomerServiceDB db = new CustomerServiceDB();
            int ret = db.add(info);
            LogUtils.addLog(ret, "客户服务记录");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
