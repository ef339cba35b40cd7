/*
 * Moves outgoing chat messages onto a background worker. postMessage queues a parameter on a
 * BaseCommonThread, and the worker calls run, which hands the message to WChatBox.sendMessageImpl.
 * mThread exists only between start and stop, and postMessage and isRunning use it.
 */
#region

using System;
using com.solvetec.crm.objs;
using com.solvetec.crm.threads;

#endregion
namespace Wechat.WXForm.Controls
{
    internal class WebKitUISendMsgThread : IThreadCommon<UISendThreadParameter>
    {
        // 发送线程
        private BaseCommonThread<UISendThreadParameter> mThread = null;

        // 控制发送的界面
        private WChatBox mWechatBox = null;

        public WebKitUISendMsgThread(WChatBox box)
        {
            mWechatBox = box;
        }

        public void postMessage(WXUser me, WXUser friend, WXMsg msg)
        {
            var para = new UISendThreadParameter(me, friend, msg);
            mThread.postMessage(para);
        }

        /// <summary>
        /// Skips incomplete parameters and logs exceptions, so one failed send does not end the
        /// worker. A non-zero result from sendMessageImpl is ignored.
        /// </summary>
        public void run(UISendThreadParameter m) // 通过消息队列来实现消息发送，将发送静态显示信息放到线程中调用
        {
            try
            {
                if (m == null) return;
                if (m.meUser == null || m.friendUser == null || m.msg == null) return;
                if (0 == mWechatBox.sendMessageImpl(m.meUser, m.friendUser, m.msg)) return;
            }
            catch (Exception e)
            {
                Console.WriteLine(@"消息发送线程，发送消息失败" + e.Message);
            }
        }

        public void stop()
        {
            if (mThread == null) return;
            mThread.stop();
            mThread = null;
        }

        public void start()
        {
            // Calling start twice keeps the first worker.
            if (mThread != null) return;
            mThread = new BaseCommonThread<UISendThreadParameter>(this);
            mThread.start();
            mThread.setThreadName("UI-send-thread");
        }

        public bool isRunning()
        {
            return mThread.isRunning();
        }
    }
}
