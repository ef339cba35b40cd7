using System;
using System.IO;
using System.Windows.Forms;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 播放通话录音：播放本机录音目录中的wav文件；本机还没有时先请服务器下载
    /// </summary>
    public class RecordPlayer
    {
        private static System.Media.SoundPlayer player;

        /// <summary>
        /// 播放录音。返回0为开始播放，-1为本机没有文件（已请求下载）或无法播放（已提示）
        /// </summary>
        public static int play(int server_id, int tel_id, string wav_file)
        {
            if (wav_file == null || wav_file.Equals(""))
            {
                CrmMessageBox.Show("没有对应的录音文件，不能播放", "提醒窗口", MessageBoxButtons.OK);
                return -1;
            }
            string file = RecordDownloader.getLocalFile(wav_file);
            if (!File.Exists(file))
            {
                CallTelphoneInfo info = new CallTelphoneInfo();
                info.server_id = server_id;
                info.tel_id = tel_id;
                info.wav_file = wav_file;
                if (RecordDownloader.download(info, false) == 0)
                    CrmMessageBox.Show("本机还没有这个录音，已请求服务器下载，下载完成后再播放", "提醒窗口", MessageBoxButtons.OK);
                else
                    CrmMessageBox.Show("本机还没有这个录音，且无法连接服务器下载", "错误提示", MessageBoxButtons.OK);
                return -1;
            }
            try
            {
                stop();
                player = new System.Media.SoundPlayer(file);
                player.Load();
                player.Play();
                return 0;
            }
            catch (Exception ex)
            {
                CrmMessageBox.Show("无法播放录音：" + ex.Message, "错误提示", MessageBoxButtons.OK);
                return -1;
            }
        }

        /// <summary>
        /// 停止正在播放的录音
        /// </summary>
        public static void stop()
        {
            try
            {
                if (player != null)
                {
                    player.Stop();
                    player.Dispose();
                }
            }
            catch (Exception)
            {
            }
            player = null;
        }
    }
}
