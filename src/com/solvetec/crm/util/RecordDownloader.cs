using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.net;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 下载通话录音：和站内短信的附件一样，通过FILE_DOWNLOAD_EVENT请CRM服务器把服务器上
    /// record目录下的录音传到本机的录音目录（程序目录下的record）
    /// </summary>
    public class RecordDownloader
    {
        /// <summary>
        /// 本机存放录音的目录（程序目录下的record），没有时建立
        /// </summary>
        public static string getRecordDir()
        {
            string dir = RunContext.getInstance().CurrentDirectory;
            if (dir == null || dir.Length == 0)
                dir = LoginServlet.getInstance().CurrentDirectory;
            if (dir == null || dir.Length == 0)
                dir = AppDomain.CurrentDomain.BaseDirectory;
            string record_dir = Path.Combine(dir, "record");
            try
            {
                if (!Directory.Exists(record_dir))
                    Directory.CreateDirectory(record_dir);
            }
            catch (Exception)
            {
            }
            return record_dir;
        }

        /// <summary>
        /// 录音在本机的文件名（wav_file中的目录部分不要）
        /// </summary>
        public static string getLocalFile(string wav_file)
        {
            string name = wav_file == null ? "" : wav_file.Replace('\\', '/');
            int p = name.LastIndexOf('/');
            if (p >= 0)
                name = name.Substring(p + 1);
            return Path.Combine(getRecordDir(), name);
        }

        /// <summary>
        /// 请服务器发送录音，送出请求后提示保存位置；连不上服务器时提示失败。请求已送出返回0
        /// </summary>
        public static int download(CallTelphoneInfo info)
        {
            return download(info, true);
        }

        public static int download(CallTelphoneInfo info, bool show_message)
        {
            if (info == null || info.wav_file == null || info.wav_file.Equals(""))
                return -1;
            string org_file_name = "record\\" + info.wav_file;
            string save_file_name = getLocalFile(info.wav_file);

            EventHead eh = new EventHead();
            eh.command_id = CrmEvent.FILE_DOWNLOAD_EVENT;
            eh.version_id = 1;
            eh.need_response = 1;
            int size1 = sizeof(int) + Encoding.UTF8.GetBytes(org_file_name).Length;
            size1 += sizeof(int) + Encoding.UTF8.GetBytes(save_file_name).Length;
            eh.body_size = (uint)(sizeof(int) + size1);
            MessageBlock block = new MessageBlock(eh.body_size);
            block.add(size1);
            block.addUtf8(org_file_name);
            block.addUtf8(save_file_name);

            int ret = 0;
            try
            {
                Socket client = RunContext.getInstance().client;
                NetTools.send(client, eh.toBytes(), 20);
                NetTools.send(client, block.toBytes(), (int)eh.body_size);
            }
            catch (Exception)
            {
                // 发送失败时重连后再试一次
                RunContext.getInstance().reconnect();
                try
                {
                    Socket client = RunContext.getInstance().client;
                    NetTools.send(client, eh.toBytes(), 20);
                    NetTools.send(client, block.toBytes(), (int)eh.body_size);
                }
                catch (Exception)
                {
                    ret = -1;
                }
            }
            if (show_message)
            {
                if (ret == 0)
                    CrmMessageBox.Show("已请求服务器下载录音，文件将保存到：" + save_file_name, "提醒窗口", MessageBoxButtons.OK);
                else
                    CrmMessageBox.Show("无法连接服务器，录音下载失败", "错误提示", MessageBoxButtons.OK);
            }
            return ret;
        }

        /// <summary>
        /// 后台把微信消息的文件从文件服务器（http://server_ip:90/readweixin.php?id=）下载到程序目录下的document，
        /// 完成或失败时提示
        /// </summary>
        public static void weixinDocumentDownloal(WeixinDocumentInfo doc)
        {
            if (doc == null || doc.id <= 0 || doc.file_name == null || doc.file_name.Equals(""))
            {
                CrmMessageBox.Show("没有找到该消息的文件", "提醒窗口", MessageBoxButtons.OK);
                return;
            }
            string dir = RunContext.getInstance().CurrentDirectory;
            if (dir == null || dir.Length == 0)
                dir = AppDomain.CurrentDomain.BaseDirectory;
            string save_file_name = Path.Combine(Path.Combine(dir, "document"), Path.GetFileName(doc.file_name.Replace('\\', '/')));
            string url = "http://" + doc.server_ip + ":90/readweixin.php?id=" + doc.id;
            System.Threading.Thread t = new System.Threading.Thread(delegate()
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(save_file_name));
                    using (System.Net.WebClient wc = new System.Net.WebClient())
                    {
                        wc.DownloadFile(url, save_file_name);
                    }
                    CrmMessageBox.Show("文件已下载到：" + save_file_name, "提醒窗口", MessageBoxButtons.OK);
                }
                catch (Exception ex)
                {
                    try { File.Delete(save_file_name); }
                    catch (Exception) { }
                    logutils.AppLog.log("RecordDownloader.weixinDocumentDownloal", ex);
                    CrmMessageBox.Show("文件下载失败", "错误提示", MessageBoxButtons.OK);
                }
            });
            t.IsBackground = true;
            t.Start();
        }
    }
}
