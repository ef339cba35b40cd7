using System.IO;
using com.solvetec.crm.util;
using com.solvetec.crm.WeixinApp;
using com.solvetec.crm.objs;
using com.solvetec.crm.HTTP;
using com.solvetec.crm.threads;

namespace com.solvetec.crm.ImgMsg
{
    public class BaseDownloadImageMessage : IThreadMessage
    {
        private WXMsgImage mImg;
        private IWXAccountService mAccountService;



        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wm"></param>
        /// <param name="was"></param>
        public BaseDownloadImageMessage(WXMsgImage wm, IWXAccountService was)
        {
            this.mImg = wm;
            this.mAccountService = was;
        }
        public WXMsgImage msg
        {
            get { return mImg; }
            set { this.mImg = value; }
        }
        public IWXAccountService accountService
        {
            get { return this.mAccountService; }
        }



        public void run()
        {
            IWXAccountService ws = this.mAccountService;            
            // The original image must be fetched before the upload and before the QR check, which
            // reads the saved file.
            ws.getOrgImage(mImg);
            ws.postUploadDocument(mImg);

            // The QR check runs only when the config flag is on, directs is 0 and the original
            // file exists on disk.
            if (Config.IS_CHECK_QR_CODE_IN_IMAGE && mImg.directs==0 && File.Exists(mImg.orgImageFileName))
				ws.onCheckQRCode(mImg);
			return;
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        public void clean()
        {
            this.mAccountService = null;

            // Nulls the buffers on the image object itself, so other holders of it also lose the
            // bytes.
            if (mImg == null)
                return;
            mImg.orgRawData = null;
            mImg.rawData = null;
            mImg = null;


        }
    }
}
