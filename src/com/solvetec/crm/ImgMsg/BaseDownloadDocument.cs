using com.solvetec.crm.util;
using com.solvetec.crm.WeixinApp;
using com.solvetec.crm.objs;
using com.solvetec.crm.HTTP;
using com.solvetec.crm.threads;

namespace com.solvetec.crm.ImgMsg
{
    public class BaseDownloadDocument : IThreadMessage
    {
        private WXMsgDoc mDoc;

        private IWXAccountService mAccountService;



        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wm"></param>
        /// <param name="was"></param>
        public BaseDownloadDocument(WXMsgDoc wm, IWXAccountService was)
        {
            this.mDoc = wm;
            this.mAccountService = was;
        }
        public WXMsgDoc msg
        {
            get { return this.mDoc; }
            set { this.mDoc = value; }
        }
        public IWXAccountService accountService
        {
            get { return (this.mAccountService); }
        }



        /// <summary>
        /// The download must come first, because the upload sends what downDocument fetched.
        /// </summary>
        public void run()
        {
            IWXAccountService ws = this.mAccountService;
            ws.downDocument(this.mDoc);
            ws.postUploadDocument(this.mDoc);
            return;
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        public void clean()
        {
            // Drops the file buffers so the document no longer holds the bytes. A second call is
            // harmless. Run must not follow, since the service is nulled.
            this.mAccountService = null;

            if (mDoc == null)
                return;
            mDoc.rawData = null;
            mDoc.orgRawData = null;
            mDoc = null;


        }
    }
}
