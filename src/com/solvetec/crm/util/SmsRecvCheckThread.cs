using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Waits on the smsrecv pipe for received-text notifications and gathers them into one alert
    /// window.
    /// </summary>
    public class SmsRecvCheckThread
    {
        private SampleDocking.NewMobileRecvSmslForm form = null;
        private Thread th = null;
        
        /// <summary>
        /// Shows the window at the bottom-right of the primary screen and clears the field once it
        /// closes, so the next message opens a new window.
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
            IntPtr hPipe = NamePipe.CreateNamedPipe("\\\\.\\pipe\\smsrecv_pipe", (int)NamePipe.PIPE_ACCESS_DUPLEX, (int)(NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE), (uint)NamePipe.MAXINSTANCE,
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
                // Rejects lengths outside 0..4096, the size of the pipe buffer, and waits for the
                // next client.
                if (len < 0 || len > 1024 * 4)
                {
                    NamePipe.DisconnectNamedPipe(hPipe);
                    continue;
                }
                bufSide = new byte[len];
                NamePipe.ReadFile(hPipe, bufSide, len, ref dwRead, null);
                MessageBlock mb = new MessageBlock(bufSide, len);
                MobileRecvSmsInfo info = new MobileRecvSmsInfo();
                // Field order must match the sender: three strings, two ints, a date string, then
                // the message id.
                info.org_telephone = mb.getCSharpUtf8String();
                info.telephone = mb.getCSharpUtf8String();
                info.content = mb.getCSharpUtf8String();
                info.customer_id = mb.getInt();
                info.user_id = mb.getInt();
                info.recv_date = mb.getCSharpUtf8String();
                info.sms_id = mb.getInt();
                // The first message opens the window on an STA thread; later ones are appended
                // while it stays open.
                if (form == null)
                {
                    form = new SampleDocking.NewMobileRecvSmslForm();
                    form.add(info);
                    th = new Thread(this.open_dialog);
                    th.SetApartmentState(ApartmentState.STA);
                    th.Start();
                }
                else
                {
                    form.add(info);
                }
                // Disconnecting frees the single pipe instance for the next sender.
                NamePipe.DisconnectNamedPipe(hPipe);
            }
            NamePipe.CloseHandle(hPipe);
        }
    }
}
