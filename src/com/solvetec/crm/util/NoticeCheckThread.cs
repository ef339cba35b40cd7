/*
 * Listens on the named pipe notice_pipe and turns each message into a notice for a single
 * NewNoticeForm. The first notice creates the form and shows it modally on a new STA thread.
 * Notices that arrive while it is open are added to the same form. When the dialog closes, form is
 * set back to null, so the next notice opens a new one.
 */
using System;
using SampleDocking;
using System.Windows.Forms;
using com.solvetec.crm.net;
using System.Threading;
using System.Drawing;

namespace com.solvetec.crm.util
{
    public class NoticeCheckThread
    {
        private const int BUFFER_SIZE = 4096;

        /// <summary>
        /// Shared between the pipe thread and the dialog thread; null means no notice dialog is
        /// open.
        /// </summary>
        private NewNoticeForm form;
        private Thread th;

        private void open_dialog()
        {
            Point point;

            Rectangle r = Screen.PrimaryScreen.WorkingArea;

            // Puts the form's corner at the bottom-right of the primary working area: a 1920x1040
            // area and a 300x200 form give (1620, 840).
            point = new Point(r.Width - form.Width, Screen.PrimaryScreen.WorkingArea.Height - form.Height);

            form.PointToScreen(point);
            form.Location = point;

            form.ShowDialog();
            
            form = null;
        }

        public void ThreadProc()
        {
            TimeSpan timeout = new TimeSpan(0, 0, 20);
            IntPtr m_hPipe = NamePipe.CreateNamedPipe("\\\\.\\pipe\\notice_pipe", 
                                                     NamePipe.PIPE_ACCESS_DUPLEX, 
                                                     NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE | NamePipe.PIPE_WAIT,
                                                     NamePipe.MAXINSTANCE, 
                                                     BUFFER_SIZE, 
                                                     BUFFER_SIZE, 
                                                     0, 
                                                     null);
            if ((int)m_hPipe == NamePipe.INVALID_HANDLE_VALUE)
            {
                Console.WriteLine("create named pipe error");
                return;
            }
            else
                Console.WriteLine("create named pipe success");

            while (NamePipe.ConnectNamedPipe(m_hPipe, null))
            {
                Console.WriteLine("ConnectNamedPipe success");

                byte[] pfile = new byte[4];
                int readBytes = 0;
                NamePipe.ReadFile(m_hPipe, pfile, 4, out readBytes, null);
                // Lengths below 0 or above 4096 drop the client before the body is read.
                int block_size = BitConverter.ToInt32(pfile, 0);
                if (block_size < 0 || block_size > BUFFER_SIZE)
                {
                    NamePipe.DisconnectNamedPipe(m_hPipe);
                    continue;
                }
                byte[] send_buffer = new byte[block_size];
                NamePipe.ReadFile(m_hPipe, send_buffer, block_size, out readBytes, null);
                MessageBlock block = new MessageBlock(send_buffer, block_size);

                com.solvetec.crm.bean.NoticeInfo notice_info = new com.solvetec.crm.bean.NoticeInfo();

                // Fields are read in order: the title, the date, then an integer that is read but
                // not kept; notice_id is always stored as 0.
                notice_info.title = block.getCSharpUtf8String();
                notice_info.pdate = block.getCSharpUtf8String();
                block.getInt();
                notice_info.notice_id = 0;

                if (form == null)
                {
                    form = new NewNoticeForm();
                    form.add(notice_info);
                                        
                    th = new Thread(new ThreadStart(open_dialog));
                    // The dialog thread is STA because Windows Forms needs a single-threaded
                    // apartment; starting it lets this loop go back to accepting clients while the
                    // form is shown.
                    th.SetApartmentState(ApartmentState.STA);
                    th.Start();
                
                }
                else
                {
                    form.add(notice_info);
                }

                //用 DisconnectNameadPipe来关闭管道。
                NamePipe.DisconnectNamedPipe(m_hPipe);
            }
            NamePipe.CloseHandle(m_hPipe);
        }
    }
}
