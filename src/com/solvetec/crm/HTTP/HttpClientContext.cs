using System.Net;

namespace com.solvetec.crm.HTTP
{
    /**
        * 自维持会话
        */
    public class HttpClientContext
    {

        /// <summary>
        /// Cookies and referer carried from one request to the next. Both start null until set.
        /// </summary>
        private CookieCollection cookies;
        public CookieCollection Cookies
        {
            get { return cookies; }
            set { cookies = value; }
        }

        private string referer;
        public string Referer
        {
            get { return referer; }
            set { referer = value; }
        }
    }

}
