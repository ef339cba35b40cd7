using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户分配记录表customer_alloc_history
    /// </summary>
    public class CustomerAllocHistoryDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_alloc_history");

        public CustomerAllocHistoryDB() { }

        /// <summary>
        /// 记一条分配，alloc_date取数据库当前时间。成功返回0
        /// </summary>
        public int add(CustomerAllocHistoryInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + " (customer_id,from_user_id,to_user_id,operator_user_id,group_id,alloc_date) VALUES (@customer_id,@from_user_id,@to_user_id,@operator_user_id,@group_id,NOW())", conn);
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@from_user_id", info.from_user_id);
                myCommand.Parameters.AddWithValue("@to_user_id", info.to_user_id);
                myCommand.Parameters.AddWithValue("@operator_user_id", info.operator_user_id);
                myCommand.Parameters.AddWithValue("@group_id", info.group_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerAllocHistoryDB.add", ex);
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
