using System;
using System.Windows.Forms;
using com.solvetec.crm.util;

namespace SampleDocking
{
    static class Program
    {
        /// <summary>
        /// 程序入口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoginServlet.getInstance().CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }
    }
}
