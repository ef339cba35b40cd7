using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 从共享池淘客户的记录表customer_get_history
    /// </summary>
    public class CustomerGetHistoryDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_get_history");

        public CustomerGetHistoryDB() { }

        /// <summary>
        /// 员工今天从共享池淘了多少个客户
        /// </summary>
        public int getTodayCount(int user_id)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " WHERE user_id=@user_id AND get_date>=CURDATE() AND get_date<CURDATE() + INTERVAL 1 DAY", conn);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerGetHistoryDB.getTodayCount", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return count;
        }

        /// <summary>
        /// 登记一次获取，get_date取数据库当前时间。成功返回0
        /// </summary>
        public int add(CustomerGetHistoryInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + " (customer_id,user_id,group_id,get_date) VALUES (@customer_id,@user_id,@group_id,NOW())", conn);
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@group_id", info.group_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerGetHistoryDB.add", ex);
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
