using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 从共享池获取客户的记录customer_get_history：登记一次获取
    /// </summary>
    public partial class CustomerGetHistoryDB
    {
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
