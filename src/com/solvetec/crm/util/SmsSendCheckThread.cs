using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Waits on the smssend pipe for sent-text notices and lists them in one alert window.
    /// </summary>
    public class SmsSendCheckThread
    {
        private SampleDocking.SendMobileSmsAlertForm form = null;
        private Thread th = null;
        
        /// <summary>
        /// Shows the alert at the bottom-right of the primary screen; clearing the field after
        /// close lets a later notice open a new window.
        /// </summary>
        private void open_dialog()
        {
            System.Drawing.Point parent_displayP_point;
            parent_displayP_point = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.form.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.form.Height);
            this.form.PointToScreen(parent_displayP_point);
            form.Location = parent_displayP_point;
            form.ShowDialog();
            this.form = null;
        }
        public void ThreadProc()
        {
            TimeSpan tsp = new TimeSpan(0, 0, 20);
            IntPtr hPipe = NamePipe.CreateNamedPipe("\\\\.\\pipe\\smssend_pipe", (int)NamePipe.PIPE_ACCESS_DUPLEX, (int)(NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE), (uint)NamePipe.MAXINSTANCE,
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
                int len = BitConverter.ToInt32(bufSide, 0);
                // A length prefix outside 0..4096 is ignored and the client dropped.
                if (len < 0 || len > 1024 * 4)
                {
                    NamePipe.DisconnectNamedPipe(hPipe);
                    continue;
                }
                bufSide = new byte[len];
                NamePipe.ReadFile(hPipe, bufSide, len, ref dwRead, null);
                MessageBlock mb = new MessageBlock(bufSide, len);
                AttributeInfo info = new AttributeInfo();
                // The body is one int followed by one UTF-8 string, in this order.
                info.val = mb.getInt();
                info.name = mb.getCSharpUtf8String();
                // Notices arriving while the window is open are added to it instead of opening
                // another.
                SampleDocking.SendMobileSmsAlertForm current = form;
                if (current == null)
                {
                    form = new SampleDocking.SendMobileSmsAlertForm();
                    form.add(info);
                    th = new Thread(this.open_dialog);
                    th.SetApartmentState(ApartmentState.STA);
                    th.Start();
                }
                else
                {
                    current.add(info);
                }
                NamePipe.DisconnectNamedPipe(hPipe);
            }
            NamePipe.CloseHandle(hPipe);
        }
    }
}
