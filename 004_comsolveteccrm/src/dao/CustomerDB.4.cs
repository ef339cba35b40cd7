using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户资料表：合作用户、直播室、从共享池获取客户
    /// </summary>
    public partial class CustomerDB
    {
        /// <summary>
        /// 修改合作用户类别及服务开始、到期、延期日期（空串存为NULL）。成功返回0
        /// </summary>
        public int updateVip(int customer_id, int vip_id, string vip_start_date, string vip_over_date, string vip_exten_date)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add("@vip_id", vip_id);
            values.Add("@vip_start_date", toDate(vip_start_date));
            values.Add("@vip_over_date", toDate(vip_over_date));
            values.Add("@vip_exten_date", toDate(vip_exten_date));
            return executeWithParams("UPDATE " + table_ + " SET VIP_ID=@vip_id, VIP_START_DATE=@vip_start_date, VIP_OVER_DATE=@vip_over_date, VIP_EXTEN_DATE=@vip_exten_date where CUSTOMER_ID=@customer_id", customer_id, values, "CustomerDB.updateVip");
        }

        /// <summary>
        /// 开通或关闭直播室：is_apply_direct_broadcast 1开通（记下开通日期），0未开通（日期清空）。成功返回0
        /// </summary>
        public int updateDirectBroadcast(int customer_id, int is_apply_direct_broadcast, string apply_direct_broadcast_date)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add("@is_apply", is_apply_direct_broadcast);
            values.Add("@apply_date", is_apply_direct_broadcast == 0 ? DBNull.Value : toDate(apply_direct_broadcast_date));
            return executeWithParams("UPDATE " + table_ + " SET IS_APPLY_DIRECT_BROADCAST=@is_apply, APPLY_DIRECT_BROADCAST_DATE=@apply_date where CUSTOMER_ID=@customer_id", customer_id, values, "CustomerDB.updateDirectBroadcast");
        }

        /// <summary>
        /// 把共享池中的客户取回为正常客户，归属user_id和group_id，分配时间为当前时间（同一事务）。成功返回0
        /// </summary>
        public int SharetoNormal(int customer_id, int user_id, int group_id)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            MySqlTransaction trans = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                trans = conn.BeginTransaction();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.Transaction = trans;
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                myCommand.Parameters.AddWithValue("@group_id", group_id);
                myCommand.CommandText = "UPDATE " + share_table_ + " SET CURRENT_USER_ID=@user_id, GROUP_ID=@group_id, ALLOC_DATE=NOW() where CUSTOMER_ID=@customer_id";
                if (myCommand.ExecuteNonQuery() > 0)
                {
                    myCommand.CommandText = "DELETE FROM " + normal_table_ + " where CUSTOMER_ID=@customer_id";
                    myCommand.ExecuteNonQuery();
                    myCommand.CommandText = "INSERT INTO " + normal_table_ + " SELECT * FROM " + share_table_ + " where CUSTOMER_ID=@customer_id";
                    myCommand.ExecuteNonQuery();
                    myCommand.CommandText = "DELETE FROM " + share_table_ + " where CUSTOMER_ID=@customer_id";
                    myCommand.ExecuteNonQuery();
                    ret = 0;
                }
                trans.Commit();
                trans = null;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerDB.SharetoNormal", ex);
                try
                {
                    if (trans != null)
                        trans.Rollback();
                }
                catch (System.Exception) { }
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

        private int executeWithParams(string sql, int customer_id, Dictionary<string, object> values, string where)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                foreach (KeyValuePair<string, object> kv in values)
                    myCommand.Parameters.AddWithValue(kv.Key, kv.Value);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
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
