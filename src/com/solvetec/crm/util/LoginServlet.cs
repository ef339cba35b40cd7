using System;
using System.Net.Sockets;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 登录信息：程序目录、软件商服务器的连接（只来自加密狗）和电话线路状态
    /// </summary>
    public class LoginServlet
    {
        private static LoginServlet instance = null;

        public static LoginServlet getInstance()
        {
            if (instance == null)
                instance = new LoginServlet();
            return instance;
        }

        public string CurrentDirectory { get; set; }

        //软件商服务器的连接
        public Socket client { get; set; }

        public string remote_server_ip { get; set; }

        public string remote_login_user { get; set; }

        public string remote_login_pass { get; set; }

        public int telephone_one_status { get; set; }

        public int telephone_two_status { get; set; }
    }
}
