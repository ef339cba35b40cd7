/*
 * Static, process-wide settings whose read-only properties return fixed values; InitServlet reads
 * USE_DBPOOL on every connect and close to choose between the shared ConnectionPool and a direct
 * connection.
 */
namespace com.solvetec.crm.util
{
    public class BasicConfig
    {
        //“我的大客户”系统名称
        public static string CUSTOMER_NAME;

        //手机和固话的隐藏规则
        //0---default规则；1---两位固定11**（前后各两位不隐藏） 2---将后四位隐藏
        public static int TELEPHONE_HIDE_RULE = 0;
        
        //加密密钥
        public static string ENCRYPT_DB_KEY = "12345678901";

        public static bool HAS_ADMIN_SOFTWARE_DOG = false;

        //一键拨号前缀
        public static string DIAL_PREFIX_NUMBER = "";

        //是否使用MD5密码登录
        public static bool USE_MD5_PASSWORD
        {
            get {
                return true;
            }
        }

        //是否加密数据库中的客户和电话
        public static bool ENCRYPT_DB_CUSTOMER_AND_TELEPHONE
        {
            get {
                return true;
            }
        }

        //MD5使用用户ID和密码
        public static bool MD5_PASSWORD_WITH_ID_AND_TYPE {
            get
            {
                return false;
            }                           
        }

        //是否混肴数据库表，即去除表名前的crm_前缀
        public static bool CONFUSION_DATABASE_TABLE
        {
            get
            {
                return false;
            }
        }

        //是否使用连接池
        public static bool USE_DBPOOL
        {
            // A caller that takes a connection from InitServlet.getMySqlConnection must give it
            // back through closeMySqlConnection, which reads this same flag, or a pooled
            // connection is never returned.
            get {
                return true; 
            }
        }
    }
}
