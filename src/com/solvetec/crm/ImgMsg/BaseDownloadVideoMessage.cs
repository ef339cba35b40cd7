using System;
using System.Threading;
using com.solvetec.crm.util;
using com.solvetec.crm.WeixinApp;
using com.solvetec.crm.objs;
using com.solvetec.crm.HTTP;
using com.solvetec.crm.threads;

namespace com.solvetec.crm.ImgMsg
{
    public class BaseDownloadVideoMessage : IThreadMessage
    {
        private WXMsgVideo mVideo;

        private IWXAccountService mAccountService;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wm"></param>
        /// <param name="was"></param>
        public BaseDownloadVideoMessage(WXMsgVideo wm, IWXAccountService was)
        {
            this.mVideo = wm;
            this.mAccountService = was;
        }
        public WXMsgVideo msg
        {
            get { return mVideo; }
            set { this.mVideo = value; }
        }
        public IWXAccountService accountService
        {
            get { return this.mAccountService; }
        }


 
		/// <summary>
		/// Sleeps x milliseconds. Anything thrown by Sleep is ignored.
		/// </summary>
		private void delay(int x)
		{
            try
            {
                Thread.Sleep(x);
            }
            catch (Exception e)
            {

            }
		}




        public void run()
        {
            IWXAccountService ws = this.mAccountService;
            ws.getPlayVideo(mVideo);
            // Upload happens only when getPlayVideo produced data. Otherwise this worker waits
            // five seconds and returns without retrying here.
            if (mVideo.rawData != null)
            {                
                ws.postUploadDocument(mVideo);
                return;
            }
            delay(5000);
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        public void clean()
        {
            // The null check lets clean run more than once. The video's buffers are released
            // before the reference is dropped.
            if (mVideo  != null)
            {
                mVideo.orgRawData = null;
                mVideo.rawData = null;
                mVideo = null;            
            }
            this.mAccountService = null;


        }


    }
}
