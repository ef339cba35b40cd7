using com.solvetec.crm.objs;
using com.solvetec.crm.threads;
using com.solvetec.crm.WeixinApp;

namespace com.solvetec.crm.ImgMsg
{
    /// <summary>
    /// Queued job that tells the server the friend's messages have been read.
    /// </summary>
    public class BaseNotifyClearUnReadMessage : IThreadMessage
    {
        private WXAccountService mAccountService;
        private WXUser mUser;

        public BaseNotifyClearUnReadMessage(WXAccountService was, WXUser u)
        {
            mAccountService = was;
            mUser = u;
        }

        public void run()
        {
            if (mAccountService == null || mUser == null)
            {
                return;
            }
            mAccountService.clearUnReadMessageCountImpl(mUser);
        }

        public void clean()
        {
            mAccountService = null;
            mUser = null;
        }
    }
}
