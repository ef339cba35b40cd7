/*
 * Holds the MySQL connection string and is the single entry point for opening and closing
 * connections. With BasicConfig.USE_DBPOOL set, getMySqlConnection borrows from ConnectionPool and
 * closeMySqlConnection returns to it; otherwise each call opens and closes its own connection.
 * ConnectionPool in turn calls CreateNewConnect, which opens a connection with the current pool_
 * string. setPool and setWavPool accept a string whose password may be written as "{enc}" followed
 * by ciphertext and store it decrypted, and both setters and getPoolString serialise on mutex_.
 */
using System;
using com.solvetec.crm.util;
using System.Threading;

using MySql.Data.MySqlClient;

namespace com.solvetec.crm.util
{
    /*
     * 初始化一些信息
     * 如：数据库连接信息。
     */
    public class InitServlet
    {
        //获取数据的连接信息，可在初始化时写入
        private static String pool_ = "server=localhost;database=crmdb;uid=root;password=";

        /// <summary>
        /// 获取一个数据库连接
        /// </summary>
        /// <returns>数据库连接</returns>
        public static MySqlConnection getMySqlConnection()
        {
            MySqlConnection conn;
            // Pooled connections come back already open and a direct one is opened here; both must
            // be released through closeMySqlConnection.
            if (BasicConfig.USE_DBPOOL)
            {
                conn = ConnectionPool.getInstance().getConnection();
                return conn;
            }
            else
            {
                conn = new MySqlConnection(pool_);
                conn.Open();
                return conn;
            }
        }

        /// <summary>
        /// 获取当前的连接字符串
        /// </summary>
        /// <returns></returns>
        private static Mutex mutex_ = new Mutex();
        public static String getPoolString()
        {
            String pool_str = "";
            mutex_.WaitOne();
            pool_str = pool_;
            mutex_.ReleaseMutex();
            return pool_str;
        }
               
        /// <summary>
        /// 获取一个数据库连接
        /// </summary>
        /// <returns>数据库连接</returns>
        private static MySqlConnection getMySqlConnection(String pool_string)
        {
            MySqlConnection conn;
            // pool_string is used only on the direct branch; the pooled branch returns a
            // connection opened with pool_.
            if (BasicConfig.USE_DBPOOL)
            {
                conn = ConnectionPool.getInstance().getConnection();
                return conn;
            }
            else
            {
                conn = new MySqlConnection(pool_string);
                conn.Open();
                return conn;
            }
        }

        public static MySqlConnection CreateNewConnect()
        {
            MySqlConnection conn = new MySqlConnection(pool_);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 获取一个非连接池连接池中的连接
        /// </summary>
        /// <param name="pool_string"></param>
        /// <returns></returns>
        public static MySqlConnection getNoPoolConnection(String pool_string)
        {
            // Always opens a fresh connection outside the pool; passing it to closeMySqlConnection
            // while pooling is on would push it into the pool instead of closing it.
            MySqlConnection conn;
                conn = new MySqlConnection(pool_string);
                conn.Open();
                return conn;
        }

        private static String wav_pool_ = "";
        public static String getWavPoolString()
        {
            // Until setWavPool stores a non-empty string, the main connection string is returned.
            if (wav_pool_.Equals("")) return pool_;
            else return wav_pool_;
        }
        public static void setWavPool(String pool_str) {
            mutex_.WaitOne();
            { 
              // Example: for "server=h;password={enc}XYZ;" idx points at "password=" and idx2 at
              // the following semicolon, so the Substring from idx+9 with length idx2-idx-9 yields
              // "{enc}XYZ" and only "XYZ" is decrypted. A password that is the last key, with no
              // trailing semicolon, gives idx2 = -1 and is stored unchanged.
              int idx = pool_str.IndexOf("password=");
                if(idx != -1){
                        int idx2 = pool_str.IndexOf(";", idx);
                        if(idx2 > idx){
                            string pwd = pool_str.Substring(idx+9, idx2-idx-9);
                            if(pwd.StartsWith("{enc}")){
                                String t_pwd = Tools.DecryptDbTelephone(pwd.Substring(5), 
                                    "DB_PASSWORD_KEY_PLACEHOLDER");
                                // String.Replace swaps every occurrence of the encrypted text in
                                // the string, not only the password value.
                                wav_pool_ = pool_str.Replace(pwd, t_pwd);
                            }else{
                                wav_pool_ = pool_str; 
                            }
                        }else{
                            wav_pool_ = pool_str;
                        }
                    }else{
                        wav_pool_ = pool_str;
                    }
            }
            mutex_.ReleaseMutex();
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        /// <param name="conn">要关闭的数据库连接</param>
        public static void closeMySqlConnection(MySqlConnection conn)
        {
            // With pooling on, releaseConnection ignores a null conn; on the direct branch, Close
            // is called on conn as given.
            if (BasicConfig.USE_DBPOOL)
            {
                ConnectionPool.getInstance().releaseConnection(conn);
            }
            else
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 设置Pool字段
        /// </summary>
        /// <param name="pool_str"></param>
        public static void setPool(String pool_str)
        {
            mutex_.WaitOne();
            {
                // This uses the same parsing as setWavPool. The match on "password=" is
                // case-sensitive, so a "pwd=" or "Password=" key is stored as given without
                // decryption.
                int idx = pool_str.IndexOf("password=");
                if (idx != -1)
                {
                    int idx2 = pool_str.IndexOf(";", idx);
                    if (idx2 > idx)
                    {
                        string pwd = pool_str.Substring(idx + 9, idx2 - idx - 9);
                        if (pwd.StartsWith("{enc}"))
                        {
                            String t_pwd = Tools.DecryptDbTelephone(pwd.Substring(5),
                                "DB_PASSWORD_KEY_PLACEHOLDER");
                            pool_ = pool_str.Replace(pwd, t_pwd);
                        }
                        else
                        {
                            pool_ = pool_str;
                        }
                    }
                    else
                    {
                        pool_ = pool_str;
                    }
                }
                else
                {
                    pool_ = pool_str;
                }
            }
            mutex_.ReleaseMutex();
        }

        public static void init(String server_ip,String db_name,
                        String db_user, String db_pwd, int min_pool_size,
                        int max_pool_size)
        {
            // Builds the string with a "pwd=" key and a plain password, writes pool_ without
            // taking mutex_, and does no "{enc}" decryption; the two sizes go into the connector's
            // own pooling options, separate from ConnectionPool's limit of nine.
            pool_ = "server= " + server_ip + ";database=" + db_name + 
                   ";uid=" + db_user + ";pwd=" + db_pwd + 
                   ";pooling=true;Connection lifetime=0;min pool size = " +
                        min_pool_size + ";max pool size=" + max_pool_size;
        }

    }
}
