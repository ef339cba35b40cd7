using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Reloads system settings from the local store whenever a notification arrives on the
    /// system_setting pipe.
    /// </summary>
    public class SystemSettingCheckThread
    {
        public void ThreadProc()
        {
            TimeSpan tsp = new TimeSpan(0, 0, 2);
            string str = "\\\\.\\pipe\\system_setting";
            IntPtr hPipe = NamePipe.CreateNamedPipe(str, (int)NamePipe.PIPE_ACCESS_DUPLEX, (int)(NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE), (uint)NamePipe.MAXINSTANCE,
                1024 * 4, 1024 * 4, 0, null);
            if (hPipe == ((IntPtr)NamePipe.INVALID_HANDLE_VALUE))
            {
                Console.WriteLine("create named pipe error");
                return;
            }
            Console.WriteLine("create named pipe success");
            byte[] bufSide = null;
            while (NamePipe.ConnectNamedPipe(hPipe, null))
            {
                Console.WriteLine("ConnectNamedPipe success");
                int dwRead = 0;
                bufSide = new byte[4];
                NamePipe.ReadFile(hPipe, bufSide, 4, ref dwRead, null);
                // Only the fact that a message arrived matters; the length and body are not used.
                int len = BitConverter.ToInt32(bufSide, 0);

                SystemSettingDB db = new SystemSettingDB();
                db.loadConfig();
                NamePipe.DisconnectNamedPipe(hPipe);
                // The two-second pause limits how often settings can be reloaded.
                Thread.Sleep(tsp);
            }
            NamePipe.CloseHandle(hPipe);
        }
    }
}
