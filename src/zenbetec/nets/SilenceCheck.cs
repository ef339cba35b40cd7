using System;
using com.solvetec.crm.WeixinApp;

namespace zenbetec.nets
{
    /// <summary>
    /// Keeps a quiet session alive: after SILENCE_MINUTES without a received message the account
    /// sends its keep-alive message (WXAccountService.sendHeartbeat), taking the public accounts in
    /// turn.
    /// </summary>
    public class SilenceCheck
    {
        private const int SILENCE_MINUTES = 30;

        private DateTime mLastMessageTime = DateTime.Now;

        private int mIndex = 0;

        public void checkTimeoutSilence(bool gotMsg, WXAccountService was)
        {
            if (gotMsg)
            {
                mLastMessageTime = DateTime.Now;
                return;
            }
            if ((DateTime.Now - mLastMessageTime).TotalMinutes < SILENCE_MINUTES)
            {
                return;
            }
            mLastMessageTime = DateTime.Now;
            try
            {
                mIndex = was.sendHeartbeat(mIndex) + 1;
            }
            catch (Exception e)
            {
                was.onLogMessage("checkTimeoutSilence", e);
            }
        }
    }
}
