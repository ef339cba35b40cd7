using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.net;
using com.solvetec.crm.util;

namespace Wechat.WXForm
{
    /// <summary>
    /// 微信窗口发给员工的站内短信（转账、红包、重复加好友等提醒）：后台线程逐条保存，
    /// 再通过SMS_EVENT通知服务器，收件人弹出提示
    /// </summary>
    public static class SendSms
    {
        private static Queue<SmsInfo> mQueue = new Queue<SmsInfo>();
        private static Thread mSendThread = null;

        public static void add(string content, int to_user_id)
        {
            if (to_user_id <= 0 || content == null)
                return;
            SmsInfo info = new SmsInfo();
            info.from_user_id = RunContext.getInstance().user.user_id;
            info.to_user_id = to_user_id;
            info.content = content;
            lock (mQueue)
            {
                mQueue.Enqueue(info);
                if (mSendThread == null)
                {
                    mSendThread = new Thread(send);
                    mSendThread.IsBackground = true;
                    mSendThread.Start();
                }
                Monitor.Pulse(mQueue);
            }
        }

        private static void send()
        {
            while (true)
            {
                SmsInfo info;
                lock (mQueue)
                {
                    while (mQueue.Count == 0)
                        Monitor.Wait(mQueue);
                    info = mQueue.Dequeue();
                }
                try
                {
                    SmsDB db = new SmsDB();
                    info.bill_sn = db.getBillSN();
                    if (db.add(info) == 0)
                        send_sms(info);
                }
                catch (Exception ex)
                {
                    logutils.AppLog.log("SendSms", ex);
                }
            }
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
            try
            {
                Socket client = RunContext.getInstance().client;
                NetTools.send(client, head.toBytes(), 20);
                NetTools.send(client, body.toBytes(), (int)head.body_size);
            }
            catch (Exception)
            {
                RunContext.getInstance().reconnect();
            }
        }
    }
}
