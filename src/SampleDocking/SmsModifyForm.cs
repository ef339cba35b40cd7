using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 写站内短信：新建、回复（指定收信人）或转发（带原短信内容和附件）。
    /// 每个收信人保存一条短信，再通过SMS_EVENT通知服务器
    /// </summary>
    public partial class SmsModifyForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private CommonDataCache cache = CommonDataCache.getInstance();
        private List<int> to_user_list = new List<int>();
        //转发时带上原短信的附件
        private string org_file_name = "";
        private string attach = "";

        public SmsModifyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 回复：收信人为to_user_id
        /// </summary>
        public SmsModifyForm(int to_user_id) : this()
        {
            if (to_user_id > 0)
            {
                to_user_list.Add(to_user_id);
            }
            showToUser();
        }

        /// <summary>
        /// 发给to_user_id，内容预先填好
        /// </summary>
        public SmsModifyForm(int to_user_id, string content) : this(to_user_id)
        {
            richTextBoxContent.Text = content;
        }

        /// <summary>
        /// 转发编号为sms_id的短信，收信人另选
        /// </summary>
        public SmsModifyForm(int sms_id, int type) : this()
        {
            SmsDB db = new SmsDB();
            SmsInfo info = new SmsInfo();
            if (db.get(sms_id, info) == 0)
            {
                richTextBoxContent.Text = "\n---- 转发短信 ----\n发信人：" + cache.getUserRealName(info.from_user_id) + "  时间：" + info.pdate + "\n" + info.content;
                org_file_name = info.org_file_name;
                attach = info.attach;
                if (!Tools.isNull(org_file_name))
                {
                    labelAttach.Text = "附件：" + org_file_name;
                }
            }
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
                to_user_list = new List<int>(form.selected_user_list);
                showToUser();
            }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            if (to_user_list.Count == 0)
            {
                CrmMessageBox.Show("请选择收信人", "提醒窗口");
                return;
            }
            string content = richTextBoxContent.Text.Trim();
            if (content.Equals(""))
            {
                CrmMessageBox.Show("请输入短信内容", "提醒窗口");
                return;
            }

            SmsDB db = new SmsDB();
            int fail_count = 0;
            foreach (int to_user_id in to_user_list)
            {
                SmsInfo info = new SmsInfo();
                info.from_user_id = RunContext.getInstance().user.user_id;
                info.to_user_id = to_user_id;
                info.content = content;
                info.pdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                info.is_read = 0;
                info.org_file_name = org_file_name;
                info.attach = attach;
                info.bill_sn = db.getBillSN();
                if (db.add(info) != 0)
                {
                    fail_count++;
                    continue;
                }
                send_sms(info);
            }
            if (fail_count > 0)
            {
                CrmMessageBox.Show("有" + fail_count + "条短信没有发送成功", "提醒窗口");
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 通知服务器有新短信，内容由收信人按bill_sn从数据库读取
        /// </summary>
        private void send_sms(SmsInfo info)
        {
            EventHead head = new EventHead();
            head.command_id = CrmEvent.SMS_EVENT;
            head.version_id = 3;
            head.need_response = 0;
            int SMS_LENGTH = 12 + Encoding.UTF8.GetBytes(info.org_file_name).Length + 4 + Encoding.UTF8.GetBytes(info.attach).Length + 4 + Encoding.UTF8.GetBytes(info.bill_sn).Length;
            head.body_size = (UInt32)(4 + SMS_LENGTH);

            MessageBlock mb = new MessageBlock(head.body_size);
            mb.add(SMS_LENGTH);
            mb.add(info.from_user_id);
            mb.add(info.to_user_id);
            mb.addUtf8(info.org_file_name);
            mb.addUtf8(info.attach);
            mb.addUtf8(info.bill_sn);
            Socket client = RunContext.getInstance().client;
            try
            {
                NetTools.send(client, head.toBytes(), 20);
                NetTools.send(client, mb.toBytes(), (int)head.body_size);
            }
            catch (System.Exception)
            {
                RunContext.getInstance().reconnect();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
