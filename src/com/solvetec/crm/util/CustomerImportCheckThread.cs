/*
 * Runs a blocking server loop on the named pipe import_pipe. Each client sends a 4-byte length
 * followed by a message block, and the first UTF-8 string in that block is shown as the start time
 * in the title of a modal customer import form. The loop serves one client at a time and ends when
 * pipe creation fails or ConnectNamedPipe returns false.
 */
using System;
using SampleDocking;
using System.Windows.Forms;
using com.solvetec.crm.net;

namespace com.solvetec.crm.util
{
    public class CustomerImportCheckThread
    {
        private const int BUFFER_SIZE = 4096;

        public void ThreadProc()
        {
            TimeSpan timeout = new TimeSpan(0, 0, 20);
            IntPtr m_hPipe = NamePipe.CreateNamedPipe("\\\\.\\pipe\\import_pipe", NamePipe.PIPE_ACCESS_DUPLEX, NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE | NamePipe.PIPE_WAIT, NamePipe.MAXINSTANCE, BUFFER_SIZE, BUFFER_SIZE, 0, null);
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
                // The length is read in the machine's byte order; values below 0 or above 4096,
                // the pipe buffer size, drop the client without reading the body.
                int block_size = BitConverter.ToInt32(pfile, 0);
                if (block_size < 0 || block_size > BUFFER_SIZE)
                {
                    NamePipe.DisconnectNamedPipe(m_hPipe);
                    continue;
                }
                byte[] send_buffer = new byte[block_size];
                NamePipe.ReadFile(m_hPipe, send_buffer, block_size, out readBytes, null);
                MessageBlock block = new MessageBlock(send_buffer, block_size);
                string date_time= block.getCSharpUtf8String();
                CustomerImportForm form = new CustomerImportForm();
                form.Text = "导入客户资料，开始时间：" + date_time;
                form.Tag = "import";
                // ShowDialog blocks this thread until the form closes, so no other client is
                // accepted before then.
                form.ShowDialog();
                
                //用 DisconnectNameadPipe来关闭管道。
                NamePipe.DisconnectNamedPipe(m_hPipe);
            }
            NamePipe.CloseHandle(m_hPipe);
        }
    }
}
