/*
 * Small helpers: a null-tolerant typed reader for JSON object properties, Windows API imports, and
 * a sound player. The player drives the Windows multimedia control interface through those imports
 * under the fixed alias media.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;

namespace com.solvetec.crm.utils
{
    public static class JOUtil
    {
        /// <summary>
        /// Extension method that returns default(T) for a null object, a null or empty key, a
        /// missing property, or a value whose string form is empty (an empty JSON string or JSON
        /// null). Otherwise it converts the value with Value&lt;T&gt;. A failed conversion is
        /// logged and also yields default(T). For example, on {"n":5}, get&lt;int&gt;("n") gives 5
        /// and get&lt;int&gt;("x") gives 0.
        /// </summary>
        public static T get<T>(this JObject jo, string strKey)
        {
            T objRet = default(T);

            if ((jo == null) || (strKey == null) || (strKey.Length == 0))
                return objRet;

            try
            {
                JProperty jQQNum = jo.Property(strKey);
                if (jQQNum == null)
                    return objRet;

                JToken jt = jQQNum.Value;
                if (jt == null || (jt.ToString() == ""))
                    return objRet;

                objRet = jt.Value<T>();
            }
            catch (Exception ex)
            {
                logutils.AppLog.log(ex.Message, ex);
            }

            return objRet;
        }
    }
    /// <summary>
    /// Windows API 调用类
    /// </summary>
    public class APIClass
    {
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        //取得短文件名
        public static extern int GetShortPathName(
            string lpszLongPath,
            System.Text.StringBuilder shortFile,
            int cchBuffer
        );

        //多媒体操作API
        [DllImport("winmm.dll", EntryPoint = "mciSendString", CharSet = CharSet.Auto)]
        public static extern int mciSendString(
         string lpstrCommand,
          System.Text.StringBuilder lpstrReturnString,
         int uReturnLength,
          int hwndCallback
         );
    }
    /// <summary>
    /// 播放声音类
    /// </summary>
    public class Sound
    {
        public static void Play(string strFileName)
        {
            // 128-character buffer that receives MCI's reply text; its capacity is passed as the
            // buffer size.
            System.Text.StringBuilder aliasName = new System.Text.StringBuilder(128);
            // Character 34 is the double quote, so a path containing spaces reaches MCI as one
            // argument. Every file opens under the same alias, which Stop and Pause then address.
            strFileName = "open " + Convert.ToChar(34) + strFileName + Convert.ToChar(34) + " alias media";
            APIClass.mciSendString(strFileName, aliasName, aliasName.Capacity, 0);
            APIClass.mciSendString("play media", aliasName, aliasName.Capacity, 0);
        }
        //停止播放
        public static void Stop()
        {
            APIClass.mciSendString("close media", null, 0, 0);
        }
        //暂停播放
        public static void Pause()
        {
            APIClass.mciSendString("pause media", null, 0, 0);
        }
    }
}
