using System;
using System.Text;
using com.solvetec.crm.net;
using com.solvetec.crm.util;
using SampleDocking;

namespace com.solvetec.crm.WeixinApp
{
    /// <summary>
    /// 过滤词审核的答复：审核人的答复（WarnMessageAnswerInfo，服务器转来）写进weixin_stopword_answer_pipe，
    /// 交给微信窗口显示结果。字段顺序同StopWordSendAnswer：审核人、提出请求的员工、消息id、是否同意、意见、uin
    /// </summary>
    public class StopWordReciverCheckThread
    {
        public const string PIPE_NAME = @"\\.\pipe\weixin_stopword_answer_pipe";
        private WeixinChatForm mForm = null;

        public StopWordReciverCheckThread(WeixinChatForm form)
        {
            mForm = form;
        }

        public void ThreadProc()
        {
            IntPtr hPipe = NamePipe.CreateNamedPipe(PIPE_NAME,
                                                    (int)NamePipe.PIPE_ACCESS_DUPLEX,
                                                    (int)(NamePipe.PIPE_TYPE_MESSAGE | NamePipe.PIPE_READMODE_MESSAGE),
                                                    (uint)NamePipe.MAXINSTANCE,
                                                    4096, 4096, 0, null);
            if (hPipe == ((IntPtr)NamePipe.INVALID_HANDLE_VALUE))
            {
                Console.WriteLine("create named pipe error");
                return;
            }
            while (NamePipe.ConnectNamedPipe(hPipe, null))
            {
                int dwRead = 0;
                byte[] buf = new byte[4];
                NamePipe.ReadFile(hPipe, buf, 4, ref dwRead, null);
                int len = BitConverter.ToInt32(buf, 0);
                if (len < 0 || len > 4096)
                {
                    NamePipe.DisconnectNamedPipe(hPipe);
                    continue;
                }
                buf = new byte[len];
                NamePipe.ReadFile(hPipe, buf, len, ref dwRead, null);
                try
                {
                    MessageBlock mb = new MessageBlock(buf, len);
                    mb.getInt();
                    mb.getInt();
                    int msg_id = mb.getInt();
                    int is_agree = mb.getInt();
                    string advice_content = mb.getCSharpUtf8String();
                    string uin = mb.getCSharpUtf8String();
                    mForm.onCheckStopWord(msg_id, is_agree, advice_content, uin);
                }
                catch (Exception ex)
                {
                    logutils.AppLog.log("StopWordReciverCheckThread", ex);
                }
                NamePipe.DisconnectNamedPipe(hPipe);
            }
            NamePipe.CloseHandle(hPipe);
        }
    }
}
