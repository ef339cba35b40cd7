using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace com.solvetec.crm.WeixinApp
{
    /// <summary>
    /// HTTP base of the WeChat web protocol classes. The object is itself the handler of its
    /// HttpClient, so the cookie container of the session goes with every request; HttpWebRequest
    /// calls made through create share the same container.
    /// When Config.cfg names a wx_server (e.g. http://127.0.0.1:9801), every request, whatever its
    /// scheme, host and port, is sent to that address with its own path and query.
    /// </summary>
    public class CommonHttpClient : HttpClientHandler, ICommonHttpClient
    {
        protected HttpClient mClient = null;

        protected CookieContainer mCookies = new CookieContainer();

        protected const String USER_AGENT = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:50.0) Gecko/20100101 Firefox/50.0";

        public CommonHttpClient()
        {
            AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
        }

        public CookieContainer cookies
        {
            get { return mCookies; }
        }

        /// <summary>
        /// The address every request is sent to instead of its own host, or "" for the real hosts.
        /// Read from Config.cfg on each use, as ClientConfig.host is.
        /// </summary>
        public static String wxServer
        {
            get
            {
                String s = new com.solvetec.crm.util.ClientConfig().wx_server;
                if (s == null)
                    return "";
                return s.Trim().TrimEnd('/');
            }
        }

        /// <summary>
        /// The url with its scheme, host and port replaced by wx_server; unchanged when no wx_server
        /// is set. "https://wx.qq.com/cgi-bin/x?a=1" gives "http://127.0.0.1:9801/cgi-bin/x?a=1".
        /// </summary>
        public static String rewrite(String url)
        {
            String server = wxServer;
            if (server.Length == 0 || url == null)
                return url;
            Uri u = new Uri(url);
            return server + u.PathAndQuery;
        }

        /// <summary>
        /// The handler's settings can be made only before its first request, so the client is made
        /// once.
        /// </summary>
        private void ensureClient()
        {
            if (mClient == null)
            {
                initClient();
            }
        }

        protected virtual void initClient()
        {
            if (mClient != null)
                return;
            this.CookieContainer = mCookies;
            mClient = new HttpClient(this);
            mClient.Timeout = new TimeSpan(0, 0, 60);
            mClient.DefaultRequestHeaders.Add("User-Agent", USER_AGENT);
            mClient.DefaultRequestHeaders.Add("Accept-Language", "zh-CN,zh;q=0.8,en-US;q=0.5,en;q=0.3");
        }

        /// <summary>
        /// Every later request of this client carries the referer.
        /// </summary>
        public void initClientRefer(String referer)
        {
            ensureClient();
            mClient.DefaultRequestHeaders.Referrer = new Uri(referer);
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            String server = wxServer;
            if (server.Length > 0)
            {
                request.RequestUri = new Uri(server + request.RequestUri.PathAndQuery);
                // A Host header naming the original host would not reach the stand-in.
                request.Headers.Host = null;
            }
            return base.SendAsync(request, cancellationToken);
        }

        protected virtual void logMessage(String strMsg)
        {
            logutils.AppLog.log(strMsg);
        }

        protected virtual void logMessage(String strMsg, Exception e)
        {
            logutils.AppLog.log(strMsg, e);
        }

        /// <summary>
        /// The body of a GET, or null on any failure or a status other than 2xx.
        /// </summary>
        public byte[] getb(string url)
        {
            try
            {
                ensureClient();
                using (HttpResponseMessage resp = mClient.GetAsync(url).Result)
                {
                    if (!resp.IsSuccessStatusCode)
                    {
                        logMessage("getb(" + url + ")=>" + (int)resp.StatusCode);
                        return null;
                    }
                    return resp.Content.ReadAsByteArrayAsync().Result;
                }
            }
            catch (Exception e)
            {
                logMessage("getb(" + url + ")", e);
            }
            return null;
        }

        public string get(string url)
        {
            byte[] b = getb(url);
            if (b == null)
                return null;
            return Encoding.UTF8.GetString(b);
        }

        /// <summary>
        /// Posts the JSON text and returns the body of the reply, or null on failure.
        /// </summary>
        public byte[] postb(String url, String strJsonParam)
        {
            try
            {
                ensureClient();
                StringContent content = new StringContent(strJsonParam == null ? "" : strJsonParam, Encoding.UTF8, "application/json");
                using (HttpResponseMessage resp = mClient.PostAsync(url, content).Result)
                {
                    if (!resp.IsSuccessStatusCode)
                    {
                        logMessage("postb(" + url + ")=>" + (int)resp.StatusCode);
                        return null;
                    }
                    return resp.Content.ReadAsByteArrayAsync().Result;
                }
            }
            catch (Exception e)
            {
                logMessage("postb(" + url + ")", e);
            }
            return null;
        }

        public String post(String url, String strJsonParam)
        {
            byte[] b = postb(url, strJsonParam);
            if (b == null)
                return null;
            return Encoding.UTF8.GetString(b);
        }

        /// <summary>
        /// 0 when the body was written to the file, -1 otherwise.
        /// </summary>
        public int getSaveFile(string url, string strSaveFileName)
        {
            return saveFile(getb(url), strSaveFileName);
        }

        public int postSaveFile(string url, string strJsonParam, string strSaveFileName)
        {
            return saveFile(postb(url, strJsonParam), strSaveFileName);
        }

        private int saveFile(byte[] b, string strSaveFileName)
        {
            if (b == null || strSaveFileName == null || strSaveFileName.Length == 0)
                return -1;
            try
            {
                File.WriteAllBytes(strSaveFileName, b);
                return 0;
            }
            catch (Exception e)
            {
                logMessage("saveFile(" + strSaveFileName + ")", e);
            }
            return -1;
        }

        /// <summary>
        /// A request sharing the given cookies. webHost is the web origin of the session
        /// ("https://wx.qq.com"); it becomes the referer.
        /// </summary>
        public HttpWebRequest create(string url, CookieContainer cc, string method, string webHost)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(rewrite(url));
            request.Method = method.ToUpper();
            request.CookieContainer = cc;
            request.UserAgent = USER_AGENT;
            request.Timeout = 60000;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            if (webHost != null && webHost.Length > 0)
            {
                request.Referer = webHost + "/";
            }
            return request;
        }

        /// <summary>
        /// The whole body of the response, or null when the request fails.
        /// </summary>
        public byte[] readResponseByRequest(HttpWebRequest request)
        {
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream s = response.GetResponseStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    s.CopyTo(ms);
                    return ms.ToArray();
                }
            }
            catch (Exception e)
            {
                logMessage("readResponseByRequest(" + request.RequestUri + ")", e);
            }
            return null;
        }

        public byte[] SendGetImageRequest(string url, CookieContainer cc, string webHost)
        {
            HttpWebRequest request = create(url, cc, "GET", webHost);
            request.Accept = "image/webp,image/*,*/*;q=0.8";
            return readResponseByRequest(request);
        }

        /// <summary>
        /// The video is asked for from its first byte; length is the size the message announced and
        /// only sizes the buffer.
        /// </summary>
        public byte[] SendGetVideoRequest(string url, int length, CookieContainer cc, string webHost)
        {
            HttpWebRequest request = create(url, cc, "GET", webHost);
            request.Accept = "*/*";
            request.AddRange(0);
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream s = response.GetResponseStream())
                using (MemoryStream ms = new MemoryStream(length > 0 ? length : 0))
                {
                    s.CopyTo(ms);
                    return ms.ToArray();
                }
            }
            catch (Exception e)
            {
                logMessage("SendGetVideoRequest(" + url + ")", e);
            }
            return null;
        }

        /// <summary>
        /// Writes the document into destFile; 0 when done, -1 when the download failed.
        /// </summary>
        public int SendDownDocumentRequest(string destFile, string url, CookieContainer cc, string webHost)
        {
            HttpWebRequest request = create(url, cc, "GET", webHost);
            request.Accept = "*/*";
            byte[] b = readResponseByRequest(request);
            return saveFile(b, destFile);
        }
    }
}
