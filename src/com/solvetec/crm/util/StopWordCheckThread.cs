using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Waits on the stop-word pipe for chat messages that hit flagged words and lists them in one
    /// review window.
    /// </summary>
    public class StopWordCheckThread
    {
        private SampleDocking.WarnMessageCheckForm form = null;
        private Thread th = null;
        /// <summary>
        /// Shows the review window at the bottom-right of the primary screen; clearing the field
        /// after close makes the next hit open a new window.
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
            // Message pipe with 4096-byte buffers; the length check below uses the same limit.
            IntPtr hPipe = NamePipe.CreateNamedPipe(@"\\.\pipe\weixin_stopword_request_pipe", 
                                                    (int)NamePipe.PIPE_ACCESS_DUPLEX, 
                                                    (int)(NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE),
                                                    (uint)NamePipe.MAXINSTANCE,
                                                    4096, 4096, 0, null);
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
                // A prefix outside 0..4096 would not fit the buffer, so the client is dropped.
                if (len < 0 || len > 4096)
                {
                    NamePipe.DisconnectNamedPipe(hPipe);
                    continue;
                }
                bufSide = new byte[len];
                NamePipe.ReadFile(hPipe, bufSide, len, ref dwRead, null);
                MessageBlock mb = new MessageBlock(bufSide, len);
                WarnMessageNotifyInfo info = new WarnMessageNotifyInfo();

                // Field order must match the sender: three ints, then the content, the flagged
                // words and the uin as UTF-8 strings.
                info.send_user_id = mb.getInt();
                info.reciver_user_id = mb.getInt();
                info.msg_id = mb.getInt();
                info.content = mb.getCSharpUtf8String();
                info.warn_content = mb.getCSharpUtf8String();
                info.uin = mb.getCSharpUtf8String();
               
                // Only the first hit opens the window; later hits are appended while it is open.
                if (form == null)
                {
                    form = new SampleDocking.WarnMessageCheckForm();
                    form.add(info);
                    th = new Thread(this.open_dialog);
                    th.SetApartmentState(ApartmentState.STA);
                    th.Start();
                }
                else
                {
                    form.add(info);
                }
                NamePipe.DisconnectNamedPipe(hPipe);
            }
            NamePipe.CloseHandle(hPipe);
        }
    }
}
