using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using com.solvetec.crm.objs;
using com.solvetec.crm.utils;
using com.solvetec.crm.WeixinApp;
using SampleDocking;
using ZXing;

namespace Wechat.WXForm
{
    /// <summary>
    /// 员工微信发出的图片里有没有二维码（Config.IS_CHECK_QR_CODE_IN_IMAGE，BaseDownloadImageMessage只交来directs为0的图片）：
    /// 下载好的原图排队，后台线程逐张识别，识别出二维码时在微信窗口弹出提醒
    /// </summary>
    public static class CheckQRCode
    {
        private static Queue<WXMsgImage> mQueue = new Queue<WXMsgImage>();
        private static Thread mThread = null;

        public static void add(WXMsgImage msg)
        {
            if (msg == null || msg.orgImageFileName == null)
                return;
            lock (mQueue)
            {
                mQueue.Enqueue(msg);
                if (mThread == null)
                {
                    mThread = new Thread(run);
                    mThread.IsBackground = true;
                    mThread.Start();
                }
                Monitor.Pulse(mQueue);
            }
        }

        /// <summary>
        /// 图片中二维码的内容，没有二维码或读不出图片时为null
        /// </summary>
        public static string decode(string fileName)
        {
            try
            {
                // read through the file (the program's paths are Windows paths, which Bitmap(name) does not take under Mono)
                using (Image img = WXMediaUtil.FromFile(fileName))
                using (Bitmap bmp = new Bitmap(img))
                {
                    BarcodeReader reader = new BarcodeReader();
                    reader.Options.PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE };
                    reader.Options.TryHarder = true;
                    Result r = reader.Decode(bmp);
                    return r == null ? null : r.Text;
                }
            }
            catch (Exception ex)
            {
                logutils.AppLog.log("CheckQRCode.decode", ex);
                return null;
            }
        }

        private static void run()
        {
            while (true)
            {
                WXMsgImage msg;
                lock (mQueue)
                {
                    while (mQueue.Count == 0)
                        Monitor.Wait(mQueue);
                    msg = mQueue.Dequeue();
                }
                string text = decode(msg.orgImageFileName);
                if (text != null)
                    alert(msg, text);
            }
        }

        private static void alert(WXMsgImage msg, string text)
        {
            WeixinChatForm form = WeChatRunContext.getInstance().main_form;
            if (form == null || form.IsDisposed)
                return;
            WXAccountService was = null;
            foreach (WXAccountService a in form.GetUserList().Values)
            {
                if (a.me != null && a.me.Uin == msg.UIN)
                    was = a;
            }
            WXUser friend = was == null ? null : was.get(msg.To);
            string friendName = friend == null ? msg.To : friend.ShowName;
            string ownerName = was == null ? msg.UIN : was.me.ShowName;
            form.BeginInvoke(new Action(() =>
            {
                WeChat.NET.WXForm.PromptMessageWindow f = new WeChat.NET.WXForm.PromptMessageWindow();
                f.reset(friendName, ownerName, msg.Time.ToString("yyyy-MM-dd HH:mm:ss"), "发给好友的图片中有二维码：" + text, "图片含有二维码");
                f.Show();
            }));
        }
    }
}
