/*
 * Keeps process-wide settings in static fields: the server address, the endpoint URLs built from
 * it, and local folders under the program's base directory. The derived URLs are computed once, at
 * type initialization, from WX_HOST. Assigning WX_HOST directly leaves them unchanged;
 * initServerConfig rebuilds them all. The folder fields stay empty until initResDir and
 * initMediaDir run.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace com.solvetec.crm.utils
{
    public class WXConfig
    {
        public static String WX_HOST = "203.0.113.10";
        public static String HTTP_HOST = "http://"+WX_HOST;
        public static String HTTP_UP_IMG = HTTP_HOST + "/model/uploadimg3.action";
        public static String HTTP_SEND_MEDIA_MSG = HTTP_HOST + "/model/sendmediamsg.action";
        public static String HTTP_DOWN_VOICE = HTTP_HOST + "/media/";
        public static String HTTP_QUERY_HEAD_IMG = HTTP_HOST + "/model/queryCustomerHeadUrl.action";
        public static String HTTP_QUERY_ALL_AGENTS = HTTP_HOST + "/model/queryallagents.action";
        public static String RESOURCE_ROOT_DIR = "";

        public static String WX_SERVER_IP =  WX_HOST;
        public static String WX_DB_CON = "Database=crmdb;server=192.168.1.101;uid=crmdb;Password=YOUR_DB_PASSWORD;pooling=false;CharSet=utf8;port=3306";
        public static UInt16 WX_SERVER_PORT = 52339;
        public static String MEDIA_ROOT_DIR = "";
        public static String CURRENT_ROOT_DIR = "";
        public static String WX_EMOJI_DIR = "";

        /// <summary>
        /// Sets the host and port and recomputes every derived URL. HTTP_HOST must be rebuilt
        /// before the endpoints that append to it.
        /// </summary>
        public static void initServerConfig(String strIp, UInt16 port)
        {
            WX_HOST = strIp;
            WX_SERVER_PORT = port;
            WX_SERVER_IP = WX_HOST;

            HTTP_HOST = "http://" + WX_HOST;
            HTTP_UP_IMG = HTTP_HOST + "/model/uploadimg3.action";
            HTTP_SEND_MEDIA_MSG = HTTP_HOST + "/model/sendmediamsg.action";
            HTTP_DOWN_VOICE = HTTP_HOST + "/media/";
            HTTP_QUERY_HEAD_IMG = HTTP_HOST + "/model/queryCustomerHeadUrl.action";
            HTTP_QUERY_ALL_AGENTS = HTTP_HOST + "/model/queryallagents.action";
        }

        public static void initResDir() 
        {
            String strPath = getPath();
            RESOURCE_ROOT_DIR = strPath + "\\image\\";
            CURRENT_ROOT_DIR = strPath;
        }


        /// <summary>
        /// Makes sure media and its EMOJI subfolder exist under the program folder.
        /// Directory.CreateDirectory also creates any missing parent folders.
        /// </summary>
        public static void initMediaDir() 
        {
            String strPath = getPath();
            MEDIA_ROOT_DIR = strPath + "\\media\\";

            if (!Directory.Exists(MEDIA_ROOT_DIR)) 
            {
                Directory.CreateDirectory(MEDIA_ROOT_DIR);
            }

            WX_EMOJI_DIR = MEDIA_ROOT_DIR + "EMOJI\\";
            if (!Directory.Exists(WX_EMOJI_DIR))
            {
                Directory.CreateDirectory(WX_EMOJI_DIR);
            }
        }

        private static String getPath() 
        {
            String strPath = "";
            // Under Mono the process's main module is mono itself, so the program's own file is
            // taken from the application base folder.
            String strFilePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\').Replace('/', '\\') + "\\crm.exe";

            int index = strFilePath.LastIndexOf("\\");
            if (index > 0)
            {
                strPath = strFilePath.Substring(0, index);
                return strPath;
            }

            return strPath;

        }

       
    }//end class
}//end namespace
