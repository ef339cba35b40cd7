/*
 * Integer error codes used as return values, for example by SqlTools; INPUT_PARA_ERROR and
 * PASSWORD_WRONG share 1003, so the value alone cannot tell them apart.
 */
namespace com.solvetec.crm.util
{
    public class DBError
    {
        public static int UNKNOW_ERROR = -1;

        public static int DB_POOL_NO_INIT = 1001;

        public static int DB_SQL_EXEC_ERROR = 1002;

        public static int INPUT_PARA_ERROR = 1003; 
    
        //修改密码时旧密码错误
        public static int PASSWORD_WRONG = 1003; 
    }
}
