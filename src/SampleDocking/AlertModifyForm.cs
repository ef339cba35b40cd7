using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 给所选客户设置提醒：到提醒时间提醒当前用户。kind为打开窗口的地方（0 客户管理，2 我的客户/客户详情），
    /// customer_name只在给一个客户设置时传入，用作默认提醒内容
    /// </summary>
    public partial class AlertModifyForm : DotNetMagicForm
    {
        private List<int> customer_id_list = new List<int>();
        private int kind;

        public AlertModifyForm()
        {
            InitializeComponent();
        }

        public AlertModifyForm(List<int> customer_id_list, int kind, string customer_name)
        {
            InitializeComponent();
            this.customer_id_list.AddRange(customer_id_list);
            this.kind = kind;
            dateTimePickerAlert.Value = DateTime.Now.AddHours(1);
            if (!Tools.isNull(customer_name))
                richTextBoxContent.Text = "联系客户" + customer_name;
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            if (richTextBoxContent.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("提醒内容不能为空", "提醒窗口", MessageBoxButtons.OK);
                richTextBoxContent.Focus();
                return;
            }
            if (dateTimePickerAlert.Value < DateTime.Now)
            {
                CrmMessageBox.Show("提醒时间不能早于现在", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            AlertDB db = new AlertDB();
            int ret = 0;
            foreach (int customer_id in customer_id_list)
            {
                AlertInfo info = new AlertInfo();
                info.customer_id = customer_id;
                info.user_id = RunContext.getInstance().user.user_id;
                info.kind = kind;
                info.alert_date = dateTimePickerAlert.Value.ToString("yyyy-MM-dd HH:mm:00");
                info.content = richTextBoxContent.Text.Trim();
                if (db.add(info) != 0)
                    ret = DBError.DB_SQL_EXEC_ERROR;
            }
            LogUtils.addLog(ret, "客户提醒");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
