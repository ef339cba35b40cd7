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
    /// 批量回访：同一条回访记录写给所选的多个客户。保存后DialogResult为OK
    /// </summary>
    public partial class CustomerTalkbackBatModifyForm : DotNetMagicForm
    {
        private List<int> customer_id_list = new List<int>();

        public CustomerTalkbackBatModifyForm(List<int> customer_id_list)
        {
            InitializeComponent();
            this.customer_id_list.AddRange(customer_id_list);
            this.Text = "批量" + Config.TALKBACK_DISPLAY_DEFINE + "（" + customer_id_list.Count + "个客户）";
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            if (!Config.TALKBACK_ALLOW_TELEPONE && Tools.hasTelephone(textBoxContent.Text))
            {
                CrmMessageBox.Show("沟通记录中不允许输入电话号码！", "提醒窗口", MessageBoxButtons.OK);
                textBoxContent.Focus();
                return;
            }
            if (textBoxContent.Text.Trim().Equals(""))
            {
                CrmMessageBox.Show("谈话内容不能为空！", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            CustomerTalkbackDB talkDB = new CustomerTalkbackDB();
            CustomerDB customerDB = new CustomerDB();
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            foreach (int customer_id in customer_id_list)
            {
                CustomerTalkbackInfo info = new CustomerTalkbackInfo();
                info.customer_id = customer_id;
                info.talk_content = textBoxContent.Text;
                info.group_id = RunContext.getInstance().group.group_id;
                info.user_id = RunContext.getInstance().user.user_id;
                info.talkback_date = now;
                int ret = talkDB.add2(info);
                LogUtils.addLog(ret, "回访记录");
                customerDB.updateFirstContactDate(customer_id, now);
                customerDB.updateLastContactDate(customer_id, now, info.talk_content);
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
