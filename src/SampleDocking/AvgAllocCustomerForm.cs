using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using com.solvetec.crm.net;

namespace SampleDocking
{
    /// <summary>
    /// 把客户平均分配给勾选的员工（依次轮流），收回原有共享，记分配记录并发内部短信通知
    /// </summary>
    public partial class AvgAllocCustomerForm : DotNetMagicForm
    {
        private List<int> customer_id_list = new List<int>();
        private CommonDataCache cache = CommonDataCache.getInstance();

        public AvgAllocCustomerForm(List<int> ids)
        {
            InitializeComponent();
            foreach (int id in ids)
            {
                if (id > 0 && !customer_id_list.Contains(id))
                    customer_id_list.Add(id);
            }
            labelCount.Text = "共" + customer_id_list.Count + "个客户，平均分配给勾选的工号";
            foreach (UserInfoInfo u in cache.all_valid_user_list)
            {
                UserInfoInfo item = new UserInfoInfo();
                item.user_id = u.user_id;
                item.group_id = u.group_id;
                item.real_name = u.real_name;
                item.user_name = u.user_name;
                checkedListBoxUser.Items.Add(new UserItem(item));
            }
        }

        private class UserItem
        {
            public UserInfoInfo user;
            public UserItem(UserInfoInfo user) { this.user = user; }
            public override string ToString() { return user.user_name + "/" + user.real_name; }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            List<UserInfoInfo> users = new List<UserInfoInfo>();
            foreach (object o in checkedListBoxUser.CheckedItems)
            {
                users.Add(((UserItem)o).user);
            }
            if (users.Count == 0)
            {
                CrmMessageBox.Show("没有选择工号", "提醒窗口");
                return;
            }
            if (customer_id_list.Count == 0)
            {
                CrmMessageBox.Show("没有选择客户", "提醒窗口");
                return;
            }
            CustomerDB cdb = new CustomerDB();
            Hashtable old_map = new Hashtable();
            cdb.getCurrentUserId(customer_id_list, old_map);

            //依次轮流分给每个工号
            Hashtable alloc_map = new Hashtable();
            for (int i = 0; i < customer_id_list.Count; i++)
            {
                UserInfoInfo u = users[i % users.Count];
                if (!alloc_map.ContainsKey(u.user_id))
                    alloc_map[u.user_id] = new List<int>();
                ((List<int>)alloc_map[u.user_id]).Add(customer_id_list[i]);
            }
            CustomerAllocHistoryDB hdb = new CustomerAllocHistoryDB();
            CustomerModifyHistoryDB mdb = new CustomerModifyHistoryDB();
            int operator_id = RunContext.getInstance().user.user_id;
            int ret = 0;
            foreach (UserInfoInfo u in users)
            {
                if (!alloc_map.ContainsKey(u.user_id))
                    continue;
                List<int> l = (List<int>)alloc_map[u.user_id];
                int r = cdb.allocCustomer(l, u.user_id, u.group_id);
                if (r != 0)
                    ret = r;
                foreach (int cid in l)
                {
                    CustomerAllocHistoryInfo hi = new CustomerAllocHistoryInfo();
                    hi.customer_id = cid;
                    hi.from_user_id = old_map.ContainsKey(cid) ? (int)old_map[cid] : 0;
                    hi.to_user_id = u.user_id;
                    hi.operator_user_id = operator_id;
                    hi.group_id = u.group_id;
                    hdb.add(hi);
                }
                mdb.add(operator_id, l, "平均分配给:" + u.real_name);

                SmsDB sms_db = new SmsDB();
                SmsInfo sms = new SmsInfo();
                sms.content = RunContext.getInstance().user.real_name + "分配了" + l.Count + "个客户给你，请查看";
                sms.from_user_id = operator_id;
                sms.to_user_id = u.user_id;
                sms.bill_sn = sms_db.getBillSN();
                sms_db.add(sms);
                send_sms_event(sms);
            }
            new CustomerShareDB().deleteByCustomer(customer_id_list);
            LogUtils.updateLog(ret, "平均分配" + customer_id_list.Count + "个客户", 0);
            CrmMessageBox.Show("客户已分配完成，详情请查看内部短信发件箱", "提醒窗口");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 通知服务器有新的内部短信（SMS_EVENT），收件人弹出提示
        /// </summary>
        private void send_sms_event(SmsInfo sms)
        {
            EventHead head = new EventHead();
            head.command_id = CrmEvent.SMS_EVENT;
            head.version_id = 3;
            head.need_response = 0;
            int body_size = 4 * 3
                + System.Text.Encoding.UTF8.GetBytes(sms.org_file_name).Length + 4
                + System.Text.Encoding.UTF8.GetBytes(sms.attach).Length + 4
                + System.Text.Encoding.UTF8.GetBytes(sms.bill_sn).Length;
            head.body_size = (uint)(4 * 1 + body_size);
            MessageBlock messageBlock = new MessageBlock(head.body_size);
            messageBlock.add(body_size);
            messageBlock.add(sms.from_user_id);
            messageBlock.add(sms.to_user_id);
            messageBlock.addUtf8(sms.org_file_name);
            messageBlock.addUtf8(sms.attach);
            messageBlock.addUtf8(sms.bill_sn);
            System.Net.Sockets.Socket socket = RunContext.getInstance().client;
            try
            {
                NetTools.send(socket, head.toBytes(), 20);
                NetTools.send(socket, messageBlock.toBytes(), (int)head.body_size);
            }
            catch (Exception)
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
