using System;

namespace com.solvetec.crm.utils
{
    /// <summary>
    /// Facts about the sound Sound.Play opened under the MCI alias "media".
    /// </summary>
    public class Information
    {
        /// <summary>
        /// Length of the opened sound in whole seconds, rounded up; 0 when MCI gives no length.
        /// </summary>
        public static int GetMp3Lenth()
        {
            string length = "";
            length = length.PadLeft(128, ' ');
            try
            {
                APIClass.mciSendString("status media length", length, length.Length, 0);
            }
            catch (Exception e)
            {
                logutils.AppLog.log("GetMp3Lenth", e);
                return 0;
            }
            length = length.Trim().TrimEnd('\0');
            int ms = 0;
            if (!int.TryParse(length, out ms) || ms <= 0)
            {
                return 0;
            }
            return (ms + 999) / 1000;
        }
    }
}
