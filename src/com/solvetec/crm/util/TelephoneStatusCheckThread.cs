using com.solvetec.crm.net;
using System;
using System.Windows.Forms;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Waits on the telephone_status_change pipe and refreshes the status of both phone lines in
    /// the main window.
    /// </summary>
    public class TelephoneStatusCheckThread
    {
        private SampleDocking.NewSmsForm form = null;
        
        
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
            TimeSpan tsp = new TimeSpan(0, 0,0,0,100);
            string telephone_status_change_pipe = "\\\\.\\pipe\\telephone_status_change";
            IntPtr hPipe = NamePipe.CreateNamedPipe(telephone_status_change_pipe, (int)NamePipe.PIPE_ACCESS_DUPLEX, (int)(NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE), (uint)NamePipe.MAXINSTANCE,
                1024 * 4, 1024 * 4, 0, null);
            if (hPipe == ((IntPtr)NamePipe.INVALID_HANDLE_VALUE))
            {
                Console.WriteLine("create named pipe telephone_status_change error");
                return;
            }
            Console.WriteLine("create named pipe telephone_status_change success");
            while (NamePipe.ConnectNamedPipe(hPipe, null))
            {
                int dwRead = 0;
               byte[] bufSide = new byte[4];
                NamePipe.ReadFile(hPipe, bufSide, 4, ref dwRead, null);
                // The message only signals a change; its length and body are ignored.
                int len = BitConverter.ToInt32(bufSide, 0);

                // The current state of both lines is copied from the login servlet before the
                // display is refreshed.
                RunContext.getInstance().telephone_one_status = LoginServlet.getInstance().telephone_one_status;
                RunContext.getInstance().telephone_two_status = LoginServlet.getInstance().telephone_two_status;
                RunContext.getInstance().application.setTelephoneStatus();
                NamePipe.DisconnectNamedPipe(hPipe);
                // A 100 ms pause between clients allows frequent status updates.
                System.Threading.Thread.Sleep(tsp);
            }
            NamePipe.CloseHandle(hPipe);
        }
    }
}
