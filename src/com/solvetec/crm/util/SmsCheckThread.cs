using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Waits on a named pipe for new-text notifications and collects them into one alert window
    /// shown on its own thread.
    /// </summary>
    public class SmsCheckThread
    {
        private SampleDocking.NewSmsForm form = null;
        private Thread th = null;
        
        /// <summary>
        /// Runs on the dialog thread; places the form at the bottom-right of the primary screen's
        /// working area, then blocks until it closes.
        /// </summary>
        private void open_dialog()
        {
            System.Drawing.Point parent_displayP_point;
            parent_displayP_point = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.form.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.form.Height);
            this.form.PointToScreen(parent_displayP_point);
            form.Location = parent_displayP_point;
            form.ShowDialog();
            // Clearing the field after the dialog closes makes the next notification open a fresh
            // window instead of adding to a closed one.
            this.form = null;
        }
        public void ThreadProc()
        {
            TimeSpan tsp = new TimeSpan(0, 0, 1);
            // One pipe instance serves one client at a time; every message is a 4-byte length
            // followed by that many body bytes.
            IntPtr hPipe = NamePipe.CreateNamedPipe(RunContext.getInstance().sms_pipe_name, (int)NamePipe.PIPE_ACCESS_DUPLEX, (int)(NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE), (uint)NamePipe.MAXINSTANCE,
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
                // Lengths outside 0..4096 are dropped because the body buffer is 4096 bytes.
                if (len < 0 || len > 1024 * 4)
                {
                    NamePipe.DisconnectNamedPipe(hPipe);
                    continue;
                }
                bufSide = new byte[len];
                NamePipe.ReadFile(hPipe, bufSide, len, ref dwRead, null);
                MessageBlock mb = new MessageBlock(bufSide, len);
                SmsInfo info = new SmsInfo();
                // Field order must match the sender exactly: two ints, then three UTF-8 strings.
                info.from_user_id = mb.getInt();
                info.to_user_id = mb.getInt();
                info.org_file_name = mb.getCSharpUtf8String();
                info.attach = mb.getCSharpUtf8String();
                info.bill_sn = mb.getCSharpUtf8String();
                // Only the first notification creates the window; later ones are added to the one
                // already open.
                if (form == null)
                {
                    form = new SampleDocking.NewSmsForm();
                    form.add(info);
                    th = new Thread(this.open_dialog);
                    // Windows Forms dialogs need a single-threaded apartment.
                    th.SetApartmentState(ApartmentState.STA);
                    th.Start();
                }
                else
                {
                    form.add(info);
                }
                NamePipe.DisconnectNamedPipe(hPipe);
                // Pauses one second before accepting the next client.
                Thread.Sleep(tsp);
            }
            NamePipe.CloseHandle(hPipe);
        }
    }
}
