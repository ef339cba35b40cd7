using System;
using System.Net.Sockets;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
    /// <summary>
    /// 申请开通直播室：已开通（is_apply_direct_broadcast不为0）的客户不能再申请。申请记入客户修改
    /// 历史，并发站内信息给本部门的状态处理人（customer_status_change_to_user_id），由其开通。提交后返回OK
    /// </summary>
    public partial class CompanyStatusApplyDirectBroadcastForm : DotNetMagicForm
    {
        private int customer_id;
        private CustomerInfo customer = new CustomerInfo();

        public CompanyStatusApplyDirectBroadcastForm(int customer_id)
        {
            this.customer_id = customer_id;
            InitializeComponent();
            CustomerDB db = new CustomerDB();
            db.get(customer_id, customer);
            labelCustomerNameValue.Text = customer.customer_name;
            if (customer.is_apply_direct_broadcast == 0)
                labelStatusValue.Text = "未开通";
            else
                labelStatusValue.Text = customer.apply_direct_broadcast_date + "开通";
        }

        private void buttonSure_Click(object sender, EventArgs e)
        {
            if (customer.customer_id <= 0)
            {
                CrmMessageBox.Show("没有这个客户", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            if (customer.is_apply_direct_broadcast != 0)
            {
                CrmMessageBox.Show("该客户已开通直播室", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            string notes = richTextBoxNotes.Text.Trim();
            UserInfoInfo user = RunContext.getInstance().user;
            CustomerModifyHistoryDB history_db = new CustomerModifyHistoryDB();
            history_db.add(user.user_id, customer_id, "申请开通直播室" + (notes.Equals("") ? "" : "：" + notes));

            int to_user_id = RunContext.getInstance().group.customer_status_change_to_user_id;
            if (to_user_id > 0)
            {
                SmsDB sms_db = new SmsDB();
                SmsInfo sms_info = new SmsInfo();
                sms_info.from_user_id = user.user_id;
                sms_info.to_user_id = to_user_id;
                sms_info.content = user.real_name + "申请为客户'" + customer.customer_name + "'(编号" + customer_id + ")开通直播室" + (notes.Equals("") ? "" : "，说明：" + notes);
                sms_info.bill_sn = sms_db.getBillSN();
                if (sms_db.add(sms_info) == 0)
                {
                    send_sms(sms_info);
                }
            }
            LogUtils.updateLog(0, "申请为客户:" + customer.customer_name + "开通直播室", customer_id);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void send_sms(SmsInfo info)
        {
            EventHead head = new EventHead();
            head.command_id = CrmEvent.SMS_EVENT;
            head.version_id = 3;
            head.need_response = 0;
            int body_size = 8 + 4 + System.Text.Encoding.UTF8.GetBytes(info.org_file_name).Length + 4 + System.Text.Encoding.UTF8.GetBytes(info.attach).Length + 4 + System.Text.Encoding.UTF8.GetBytes(info.bill_sn).Length;
            head.body_size = (uint)body_size + 4;
            MessageBlock body = new MessageBlock(head.body_size);
            body.add(body_size);
            body.add(info.from_user_id);
            body.add(info.to_user_id);
            body.addUtf8(info.org_file_name);
            body.addUtf8(info.attach);
            body.addUtf8(info.bill_sn);

            Socket client = RunContext.getInstance().client;
            try
            {
                NetTools.send(client, head.toBytes(), 20);
                NetTools.send(client, body.toBytes(), (int)head.body_size);
            }
            catch (System.Exception)
            {
                RunContext.getInstance().reconnect();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
