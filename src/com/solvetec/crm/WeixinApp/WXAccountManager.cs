using System;
using System.Collections.Generic;

namespace com.solvetec.crm.WeixinApp
{
    /// <summary>
    /// The WeChat accounts logged in in this window, keyed by their own UserName.
    /// </summary>
    public class WXAccountManager
    {
        public Dictionary<string, WXAccountService> mDicAccount = new Dictionary<string, WXAccountService>();

        private Random mRandom = new Random();

        /// <summary>
        /// An account logged in again replaces its old entry.
        /// </summary>
        public void add(WXAccountService was)
        {
            if (was == null || was.me == null || was.me.UserName == null)
            {
                return;
            }
            lock (mDicAccount)
            {
                mDicAccount[was.me.UserName] = was;
            }
        }

        public void remove(string userName)
        {
            if (userName == null)
            {
                return;
            }
            lock (mDicAccount)
            {
                mDicAccount.Remove(userName);
            }
        }

        /// <summary>
        /// Any one of the accounts, or null when none is logged in.
        /// </summary>
        public WXAccountService getRandom()
        {
            lock (mDicAccount)
            {
                if (mDicAccount.Count == 0)
                {
                    return null;
                }
                int n = mRandom.Next(mDicAccount.Count);
                foreach (KeyValuePair<string, WXAccountService> p in mDicAccount)
                {
                    if (n-- == 0)
                    {
                        return p.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The account whose uin this is, or null.
        /// </summary>
        public WXAccountService findByUin(string uin)
        {
            if (uin == null || uin.Length == 0)
            {
                return null;
            }
            lock (mDicAccount)
            {
                foreach (KeyValuePair<string, WXAccountService> p in mDicAccount)
                {
                    if (p.Value.me != null && uin.Equals(p.Value.me.Uin))
                    {
                        return p.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Stops every account and forgets them.
        /// </summary>
        public void stop()
        {
            List<WXAccountService> lst;
            lock (mDicAccount)
            {
                lst = new List<WXAccountService>(mDicAccount.Values);
                mDicAccount.Clear();
            }
            foreach (WXAccountService was in lst)
            {
                was.stop();
            }
        }
    }
}
