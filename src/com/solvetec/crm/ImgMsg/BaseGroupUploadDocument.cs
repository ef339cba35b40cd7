using System;
using System.Collections.Generic;
using com.solvetec.crm.objs;
using com.solvetec.crm.threads;
using com.solvetec.crm.WeixinApp;

namespace com.solvetec.crm.ImgMsg
{
    /// <summary>
    /// Queued job of a group send: the one file of each message goes to the CRM file server once for
    /// every message id the send produced.
    /// </summary>
    public class BaseGroupUploadDocument : IThreadMessage
    {
        private Dictionary<WXMsg, List<string>> mSendMsg;
        private WXAccountService mAccountService;
        private String mHost;

        public BaseGroupUploadDocument(Dictionary<WXMsg, List<string>> send_msg, WXAccountService was, String host)
        {
            mSendMsg = send_msg;
            mAccountService = was;
            mHost = host;
        }

        public void run()
        {
            if (mSendMsg == null)
            {
                return;
            }
            foreach (KeyValuePair<WXMsg, List<string>> p in mSendMsg)
            {
                if (p.Value == null)
                {
                    continue;
                }
                foreach (string msgId in p.Value)
                {
                    BaseUploadDocument.upload(mAccountService, mHost, p.Key, msgId);
                }
            }
        }

        public void clean()
        {
            mSendMsg = null;
            mAccountService = null;
        }
    }
}
