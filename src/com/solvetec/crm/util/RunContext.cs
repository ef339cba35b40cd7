using System;
using System.Net.Sockets;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 当前登录的运行环境：用户、部门、角色、权限标志、与CRM服务器的连接和主窗口
    /// </summary>
    public class RunContext
    {
        //CRM服务器的默认端口，Config.cfg没有port时使用
        public const int DEFAULT_SERVER_PORT = 9800;

        private static RunContext instance = null;

        public static RunContext getInstance()
        {
            if (instance == null)
                instance = new RunContext();
            return instance;
        }

        private RunContext()
        {
            sms_pipe_name = "\\\\.\\pipe\\sms_pipe";
            user_cannel_id_one = -1;
            user_cannel_id_two = -1;
        }

        public UserInfoInfo user { get; set; }
        public UserGroupInfo group { get; set; }
        public UserRoleInfo role { get; set; }
        public bool is_manager { get; set; }

        public bool has_list_view_telephone_priv { get; set; }
        public bool has_view_telephone_priv { get; set; }
        public bool has_view_addr_priv { get; set; }
        public bool has_view_3_months_ago_telephone_priv { get; set; }
        public bool can_send_mobile_sms { get; set; }

        //本机IP，写入日志
        public string localhost { get; set; }
        public string CurrentDirectory { get; set; }
        public string sms_pipe_name { get; set; }

        public int telephone_one_status { get; set; }
        public int telephone_two_status { get; set; }
        public int user_cannel_id_one { get; set; }
        public int user_cannel_id_two { get; set; }
        public string telephone_one { get; set; }

        public SampleDocking.MainForm application { get; set; }

        //与CRM服务器的连接
        public Socket client { get; set; }

        /// <summary>
        /// 按Config.cfg的host和port重新连接CRM服务器，连不上时client为null
        /// </summary>
        public void reconnect()
        {
            try
            {
                if (client != null)
                    client.Close();
            }
            catch (Exception) { }
            client = null;
            ClientConfig cfg = new ClientConfig();
            string host = cfg.host.Length > 0 ? cfg.host : "localhost";
            int port = cfg.port > 0 ? cfg.port : DEFAULT_SERVER_PORT;
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                s.Connect(host, port);
                client = s;
            }
            catch (Exception)
            {
                s.Close();
            }
        }

        /// <summary>
        /// 向手机助手发送一帧数据
        /// </summary>
        public void connect_adb(string ip, int port, byte[] data)
        {
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                s.Connect(ip, port);
                s.Send(data);
            }
            finally
            {
                s.Close();
            }
        }
    }
}
