/*
 * Static wrappers over one log4net logger that map info, debug and error calls to its levels.
 */
using System;
using log4net;
using System.Reflection;

namespace logutils
{
    public class AppLog
    {
        /// <summary>
        /// The logger is named after the declaring type of the running initializer, which is AppLog
        /// itself.
        /// </summary>
        private static readonly ILog mLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static void log(string info)
        {
            // Null messages are dropped rather than logged.
            if (info == null)
            {
                return;
            }

            mLog.Info(info);
        }
        public static void log(string info,Exception se)
        {
            mLog.Error(info,se);
        }
        public static void log(object source, Exception se)
        {
            mLog.Error(source, se);
        }
        public static void loge(string strErr)
        {
            mLog.Error(strErr);
        }
        public static void logd(string strDebugInfo)
        {
            mLog.Debug(strDebugInfo);
        }
        public static void logi(string strInfo)
        {
            mLog.Info(strInfo);
        }
        public static void logd(object x, string msg)
        {
            // The text is wrapped in a new Exception so log4net records it in the exception slot,
            // with x as the message.
            mLog.Debug(x,new Exception(msg));
        }
        public static void loge(object x, string msg)
        {
            mLog.Error(x, new Exception(msg));
        }
    }
}
