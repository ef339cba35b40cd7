/*
 * Plays one audio file through MCI command strings under the alias media: Play opens the file and
 * starts it, Pause pauses it, and Stop closes the alias.
 */
using System;

namespace com.solvetec.crm.util
{
    public class Sound
    {
        public static void Play(string strFileName)
        {
            System.Text.StringBuilder strShortName = new System.Text.StringBuilder(128); //短路径名最多为128字节

            // Wraps the path in double quotes (char 34) so a path with spaces stays one MCI
            // argument.
            strFileName = "open " + Convert.ToChar(34).ToString() + strFileName + Convert.ToChar(34).ToString() + " alias media";

            {
                APIClass.mciSendString(strFileName, strShortName, strShortName.Capacity, 0);
            }
            APIClass.mciSendString("play media", strShortName, strShortName.Capacity, 0); //打开播放设备并播放
        }

        public static void Stop()
        {
            APIClass.mciSendString("close media", null, 0, 0);//关闭播放设备
        }

        public static void Pause()
        {
            APIClass.mciSendString("pause media", null, 0, 0); //暂停播放
        }
    }
}
