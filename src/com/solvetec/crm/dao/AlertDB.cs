using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户提醒表alert
    /// </summary>
    public class AlertDB
    {
        private static String table_ = Tools.getConfusionTableName("alert");

        public AlertDB() { }

        /// <summary>
        /// 新增提醒。成功返回0
        /// </summary>
        public int add(AlertInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + "(customer_id,user_id,kind,alert_date,content,is_alert,pdate) VALUES (@customer_id,@user_id,@kind,@alert_date,@content,0,NOW())", conn);
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@kind", info.kind);
                myCommand.Parameters.AddWithValue("@alert_date", Convert.ToDateTime(info.alert_date));
                myCommand.Parameters.AddWithValue("@content", info.content == null ? "" : info.content);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("AlertDB.add", ex);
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
