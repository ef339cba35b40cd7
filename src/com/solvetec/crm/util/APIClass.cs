/*
 * Declares the native entry points used for media playback: kernel32 GetShortPathName, and winmm
 * mciSendString, which Sound calls with MCI command strings.
 */
using System.Runtime.InteropServices;


namespace com.solvetec.crm.util
{
    public class APIClass
    {

        [DllImport("kernel32", CharSet = CharSet.Auto)] //声明,获取短文件路径\文件名
        public static extern int GetShortPathName(string lpszLongPath, System.Text.StringBuilder shortFile, int cchBuffer);

        [DllImport("winmm.dll", CharSet = CharSet.Auto)] //声明,发送命令字符串给MCI（媒体控制接口）
        public static extern int mciSendString(string lpstrCommand, System.Text.StringBuilder lpstrReturnString, int uReturnLength, int hwndCallback);
    }
}
