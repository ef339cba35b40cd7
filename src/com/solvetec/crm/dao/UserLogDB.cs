using System;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 操作日志表user_log
    /// </summary>
    public class UserLogDB
    {
        private static String table_ = Tools.getConfusionTableName("user_log");

        public UserLogDB() { }

        /// <summary>
        /// 增加一条操作日志，时间取数据库当前时间。成功返回0
        /// </summary>
        public int add(UserLogInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + " (operators,`describe`,username,ip,log_date) VALUES (@operators,@describe,@username,@ip,NOW())", conn);
                myCommand.Parameters.AddWithValue("@operators", info.operators == null ? "" : info.operators);
                myCommand.Parameters.AddWithValue("@describe", info.describe == null ? "" : info.describe);
                myCommand.Parameters.AddWithValue("@username", info.username == null ? "" : info.username);
                myCommand.Parameters.AddWithValue("@ip", info.ip == null ? "" : info.ip);
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserLogDB.add", ex);
                ret = DBError.DB_SQL_EXEC_ERROR;
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return ret;
        }
    }
}
