using System;
using System.Collections.Generic;
using System.Linq;
using com.solvetec.crm.util;
using com.solvetec.crm.WeixinApp;
using com.solvetec.crm.objs;
using com.solvetec.crm.HTTP;
using com.solvetec.crm.threads;

namespace com.solvetec.crm.ImgMsg
{
    class BaseBatchDownloadUserInfo : IThreadMessage
    {
        private IWXAccountService mAccountService;

        private String[] mStrNotifyUserName;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strNotifyUserName"></param>
        /// <param name="was"></param>
        public BaseBatchDownloadUserInfo(String[] strNotifyUserName, IWXAccountService was)
        {
            mStrNotifyUserName = strNotifyUserName;
            mAccountService = was;
        }




        public void clean()
        {
            mStrNotifyUserName = null;
            mAccountService = null;
        }


        public void run()
        {
            // Null or empty input returns at once, and no contact save is triggered.
            if (mStrNotifyUserName == null || mStrNotifyUserName.Length == 0)
                return;
            int x = 0;
            List<WXUser> wxUsers = new List<WXUser>();
            List<String> lstReqGetGroups = new List<String>();
            while(x < mStrNotifyUserName.Length)
            {
                String userName = mStrNotifyUserName[x];
                x++;
                // Names the account service already knows are never queued.
                if (mAccountService.get(userName) != null) continue;
                lstReqGetGroups.Add(userName);
                // x counts every name scanned, including skipped ones. A batch therefore fires
                // every 50 names scanned, not every 50 queued. If 10 of names 1 to 50 are known,
                // the batch holds 40.
                if(x%50 == 0 )
                {
                    batchGets(lstReqGetGroups, wxUsers);
                    mAccountService.saveContact(4);
                }
            }

			batchGets(lstReqGetGroups, wxUsers);
			// Names left queued by the last batch are dropped here.
			lstReqGetGroups = null;
			mAccountService.saveContact(5);
		}	


        /// <summary>
        /// After the lookup, args is refilled with returned users that still lack a show name and
        /// are not "@@" names, so they are requested again with the next batch. If the call throws,
        /// args is not cleared and the same names carry over.
        /// </summary>
        private void batchGets(List<String> args, List<WXUser> lstGroups)
        {
            if (args == null || args.Count == 0)
                return;
            try
            {
                mAccountService.wxbatchGetGroups(args.ToArray(), lstGroups);
                args.Clear();
                foreach (WXUser cWXGroup in lstGroups)
                {
                    if (cWXGroup.ShowName!=null && cWXGroup.ShowName.Length > 0)
                        continue;
                    if (cWXGroup.UserName.StartsWith("@@"))
                        continue;
                    args.Add(cWXGroup.UserName);
                }
                lstGroups.Clear();
            }
            catch (Exception x)
            {
            }
        }

    }
}
