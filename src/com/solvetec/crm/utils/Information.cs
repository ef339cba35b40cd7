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
            System.Text.StringBuilder reply = new System.Text.StringBuilder(128);
            try
            {
                APIClass.mciSendString("status media length", reply, reply.Capacity, 0);
            }
            catch (Exception e)
            {
                logutils.AppLog.log("GetMp3Lenth", e);
                return 0;
            }
            string length = reply.ToString().Trim();
            int ms = 0;
            if (!int.TryParse(length, out ms) || ms <= 0)
            {
                return 0;
            }
            return (ms + 999) / 1000;
        }
    }
}
