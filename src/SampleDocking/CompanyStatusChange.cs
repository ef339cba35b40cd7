using System;
using System.Net.Sockets;
using System.Text;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;

namespace SampleDocking
{
    /// <summary>
    /// 开户流程各步（CompanyStatus*Form）共用：把客户状态改为该步设置的状态（Config.CUSTOMER_STATUS_BY_*），
    /// 记客户修改历史和操作日志，并发站内信息给归属人（CUSTOMER_STATUS_CHANGE_TO_CURRENT_USER_ID时）和本部门的状态处理人
    /// </summary>
    static class CompanyStatusChange
    {
        /// <summary>
        /// 成功返回0
        /// </summary>
        public static int change(CustomerInfo customer, int status, string action, string notes)
        {
            CustomerDB db = new CustomerDB();
            int ret = db.updateStatus(customer.customer_id, status);
            if (ret != 0)
            {
                return ret;
            }
            UserInfoInfo user = RunContext.getInstance().user;
            string status_name = CommonDataCache.getInstance().getCustomerStatusDefine(status);
            CustomerModifyHistoryDB history_db = new CustomerModifyHistoryDB();
            history_db.add(user.user_id, customer.customer_id, action + "，状态修改为" + status_name + (notes.Equals("") ? "" : "：" + notes));
            LogUtils.updateLog(ret, "客户:" + customer.customer_name + action, customer.customer_id);

            SmsDB sms_db = new SmsDB();
            SmsInfo sms_info = new SmsInfo();
            sms_info.from_user_id = user.user_id;
            sms_info.content = user.real_name + "将客户" + customer.customer_name + "(ID:" + customer.customer_id + ")的状态修改为" + status_name + (notes.Equals("") ? "" : "，说明：" + notes);
            if (Config.CUSTOMER_STATUS_CHANGE_TO_CURRENT_USER_ID)
            {
                sms_info.to_user_id = customer.current_user_id == 0 ? customer.first_user_id : customer.current_user_id;
                if (sms_info.to_user_id > 0 && sms_info.to_user_id != user.user_id)
                {
                    sms_info.bill_sn = sms_db.getBillSN();
                    if (sms_db.add(sms_info) == 0)
                        send_sms(sms_info);
                }
            }
            int to_user_id = RunContext.getInstance().group.customer_status_change_to_user_id;
            if (to_user_id > 0)
            {
                sms_info.to_user_id = to_user_id;
                sms_info.bill_sn = sms_db.getBillSN();
                if (sms_db.add(sms_info) == 0)
                    send_sms(sms_info);
            }
            return 0;
        }

        private static void send_sms(SmsInfo info)
        {
            EventHead head = new EventHead();
            head.command_id = CrmEvent.SMS_EVENT;
            head.version_id = 3;
            head.need_response = 0;
            int body_size = 8 + 4 + Encoding.UTF8.GetBytes(info.org_file_name).Length + 4 + Encoding.UTF8.GetBytes(info.attach).Length + 4 + Encoding.UTF8.GetBytes(info.bill_sn).Length;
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
    }
}
