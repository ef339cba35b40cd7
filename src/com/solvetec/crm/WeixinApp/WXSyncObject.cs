/*
 * Sends the synccheck request for one logged-in account, reusing that account service's cookie
 * container, session values and host names. The constructor copies the referrer host and cookies
 * from the service before initClient builds the HttpClient, so the service must have them ready
 * first. Session values such as sid, uin, skey and the device id are read through properties on
 * each call rather than cached, so a refreshed session is used by the next WxSyncCheck.
 * checkSyncHost picks the push host from the service's main host, rebuilds the synccheck URL
 * template, and updates the client's Host and Referer headers.
 */
using com.solvetec.crm.utils;
using com.solvetec.crm.WeixinApp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace com.solvetec.crm.WeixinApp
{
    class WXSyncObject : CommonHttpClient
    {

        public WXSyncObject(WXAccountService s)
        {
            mService = s;
            // Both fields are set before initClient runs, because initClient assigns mCookies to
            // this handler's CookieContainer.
            mReferHttp = mService.wx_http_host;
            mCookies = mService.cookies;
            initClient();
        }

        /// <summary>
        /// This and the properties below read the service on every access, so values updated on the
        /// service after construction take effect without rebuilding this object.
        /// </summary>
        private string WX_HOST
        {
            get
            {
                return mService.WX_HOST;
            }
        }

        private string skey
        {
            get {
                return mService.skey;
            }
        }

        private string sid
        {
            get
            {
                return mService.wxsid;
            }
        }

        private string uin
        {
            get
            {
                return mService.wxuin;
            }
        }
        private string passTicket
        {
            get
            {
                return mService.passTicket;
            }
        }

        private string mDeviceID
        {
            get
            {
                return mService.deviceId;
            }
        }


        /// <summary>
        /// Created with the object and exposed through syncKey so callers can feed in keys;
        /// WxSyncCheck reads the check key from it.
        /// </summary>
        protected WXSyncKeys mSyncKeys = new WXSyncKeys();

        public WXSyncKeys syncKey
        {
            get
            {
                return mSyncKeys;
            }
        }

        private string mReferHttp = null;


        private WXAccountService mService;


        /// <summary>
        /// Assigned only by checkSyncHost.
        /// </summary>
        private string WX_SYNC_HOST;
        /// <summary>
        /// Format slots in order: sid, uin, synckey, r timestamp, skey, deviceid; checkSyncHost
        /// replaces only the host part and keeps these slots.
        /// </summary>
        protected string _synccheck_url = "https://webpush.weixin.qq.com/cgi-bin/mmwebwx-bin/synccheck?sid={0}&uin={1}&synckey={2}&r={3}&skey={4}&deviceid={5}";
        protected string _sync_url = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxsync?sid=";

         protected override void initClient()
        {
            // This object is the message handler passed to HttpClient, so the cookie container has
            // to be on it before the client is created.
            this.CookieContainer = mCookies;
            mClient = new HttpClient(this);
            mClient.DefaultRequestHeaders.Add("Connection", "keep-alive");
            // HttpClient refuses to buffer response content larger than 8192 bytes.
            mClient.MaxResponseContentBufferSize = 8192;
            mClient.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate");
            mClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:50.0) Gecko/20100101 Firefox/50.0");
            mClient.DefaultRequestHeaders.Add("Accept-Language", "zh-CN,zh;q=0.8,en-US;q=0.5,en;q=0.3");
            mClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));
            mClient.DefaultRequestHeaders.AcceptCharset.Add(new StringWithQualityHeaderValue("utf-8"));
            // Requests taking longer than 35 seconds are cancelled by HttpClient.
            mClient.Timeout = new TimeSpan(0, 0, 35);
        }

        protected override void logMessage(string strMsg)
        {
            logutils.AppLog.log(strMsg);
        }

        protected override void logMessage(string strMsg,Exception e)
        {
            logutils.AppLog.log(strMsg, e);
        }

        private long currentAjaxFlag
        {
            get { return mService.currentAjaxFlag; }
        }

        /// <summary>
        /// Builds the synccheck URL from the current check key and session values, sends it through
        /// getb, and returns the body decoded as UTF-8, or null when getb returns null.
        /// </summary>
        public string WxSyncCheck()
        {
            string key = mSyncKeys.getSyncCheckKey();
            string url = "";

            // Only the sid is fully percent-encoded; uin, key and device id go in as they are, and
            // skey only has @ turned into %40.
            string v_sid = Uri.EscapeDataString(sid);


            long timespan;
            byte[] bSync = null;

            DateTime currTime = DateTime.Now;
            // r is milliseconds since the Unix epoch in UTC; e.g. 1.5 seconds after the epoch
            // gives 1500.
            TimeSpan ts = currTime.ToUniversalTime() - new DateTime(1970, 1, 1);
            timespan = (long)ts.TotalMilliseconds;

            url = string.Format(_synccheck_url, v_sid, uin, key, timespan, skey.Replace("@","%40") ,mDeviceID);
            bSync = null;
            // The service's currentAjaxFlag is appended as an extra _ parameter after the
            // formatted query.
            bSync = this.getb(url + "&_=" + currentAjaxFlag);
            if (bSync != null)
            {
                return UTF8Encoding.UTF8.GetString(bSync);
            }
            return null;

        }

        /**
         * 
         * 由于sid时好时坏需要 刷新一下 syncingcheck 的两个 host 
         * 
         */
        public void checkSyncHost(WXAccountService was)
        {
            // Maps the account's main host to its push and file hosts; a host matching no branch
            // leaves wx_sync_host and wx_file_host as they already were on the service.
            if (was.WX_HOST.Equals("wx.qq.com"))
            {
                was.wx_sync_host = "webpush.wx.qq.com";
                was.wx_file_host = "file.wx.qq.com";

            }
            else if (was.WX_HOST.Equals("wx2.qq.com"))
            {
                was.wx_sync_host = "webpush.wx2.qq.com";
                was.wx_file_host = "file.wx2.qq.com";

            }
            else if (was.WX_HOST.Equals("weixin.qq.com"))
            {
                // Unlike the other branches, this file host is not built from the main host name.
                was.wx_sync_host = "webpush.weixin.qq.com";
                was.wx_file_host = "file.wx.qq.com";
            }
            else if (was.WX_HOST.Equals("wx8.qq.com"))
            {
                was.wx_sync_host = "webpush.wx8.qq.com";
                was.wx_file_host = "file.wx8.qq.com";
            }
            else if (was.WX_HOST.Equals("web2.wechat.com"))
            {
                was.wx_sync_host = "webpush.web2.wechat.com";
                was.wx_file_host = "file.web2.wechat.com";
            }
            else if (was.WX_HOST.IndexOf("wechat.com") > -1)
            {
                // Any other host containing wechat.com lands here; web2.wechat.com is matched by
                // the earlier branch, so the order of the tests matters.
                was.wx_sync_host = "webpush.web.wechat.com";
                was.wx_file_host = "file.web.wechat.com";
            }

            string param3 = "/cgi-bin/mmwebwx-bin/synccheck?sid={0}&uin={1}&synckey={2}&r={3}&skey={4}&deviceid={5}";

            // The push host is kept on this object and the template is rebuilt with it, using the
            // same six slots as the field's initial value.
            WX_SYNC_HOST = was.wx_sync_host;
            _synccheck_url = "https://" + WX_SYNC_HOST + param3;

            // The Referer comes from the constructor's service, while the hosts come from the was
            // argument.
            mClient.DefaultRequestHeaders.Referrer = new Uri(mService.wx_http_host + "/");
            // Setting the Host header to the push host keeps it matching the rebuilt URL.
            mClient.DefaultRequestHeaders.Host = WX_SYNC_HOST;
        }



    }
}
