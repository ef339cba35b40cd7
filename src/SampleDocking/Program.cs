using System;
using System.Threading;
using System.Windows.Forms;
using com.solvetec.crm.util;

namespace SampleDocking
{
    static class Program
    {
        /// <summary>
        /// 程序入口：登录，连接CRM服务器，启动后台线程，显示主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoginServlet.getInstance().CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            LoginForm login = new LoginForm();
            if (login.ShowDialog() != DialogResult.OK)
                return;
            MainForm main = new MainForm();
            RunContext.getInstance().application = main;
            RunContext.getInstance().reconnect();
            startThreads();
            startRemote();
            Application.Run(main);
        }

        /// <summary>
        /// 启动命名管道的监听线程和心跳线程
        /// </summary>
        public static void startThreads()
        {
            start(new PbxCheckThread().ThreadProc);
            start(new TelephoneBusyCheckThread().ThreadProc);
            start(new SmsCheckThread().ThreadProc);
            start(new SmsSendCheckThread().ThreadProc);
            start(new SmsRecvCheckThread().ThreadProc);
            start(new NoticeCheckThread().ThreadProc);
            start(new StopWordCheckThread().ThreadProc);
            start(new CustomerImportCheckThread().ThreadProc);
            start(new TelephoneStatusCheckThread().ThreadProc);
            start(new SystemSettingCheckThread().ThreadProc);
            start(new SocketCheckThread().ThreadProc);
        }

        /// <summary>
        /// 有加密狗时按加密狗里的地址和用户连接软件商服务器
        /// </summary>
        private static void startRemote()
        {
            FD181Lock dog = new FD181Lock();
            bool has_dog = false;
            try
            {
                has_dog = dog.existDog();
            }
            catch (DllNotFoundException)
            {
            }
            if (!has_dog)
                return;
            LoginServlet.getInstance().remote_server_ip = dog.server_ip;
            LoginServlet.getInstance().remote_login_user = dog.login_user;
            LoginServlet.getInstance().remote_login_pass = dog.login_pass;
            start(new RecvRemoteThread().ThreadProc);
        }

        private static void start(ThreadStart proc)
        {
            Thread th = new Thread(proc);
            th.IsBackground = true;
            th.Start();
        }
    }
}
