using System;
using System.Collections;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 每日分配客户汇总表alloc_customer_everyday：每人每天一行，amount为当天分到的客户数
    /// </summary>
    public class AllocCustomerEverydayDB
    {
        private static String table_ = Tools.getConfusionTableName("alloc_customer_everyday");

        public AllocCustomerEverydayDB() { }

        /// <summary>
        /// 某天（yyyy-MM-dd）这些用户已分到的客户数：用户编号→数量
        /// </summary>
        public void getAlreadyAlloc(List<int> user_ids, string date, Hashtable map)
        {
            if (user_ids == null || user_ids.Count == 0)
                return;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT user_id, SUM(amount) FROM " + table_ + " where alloc_date=@date AND FIND_IN_SET(user_id, @ids) GROUP BY user_id", conn);
                myCommand.Parameters.AddWithValue("@date", date);
                myCommand.Parameters.AddWithValue("@ids", string.Join(",", user_ids.ConvertAll(x => x.ToString()).ToArray()));
                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    map[Convert.ToInt32(myDataReader[0])] = Convert.ToInt32(myDataReader[1]);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("AllocCustomerEverydayDB.getAlreadyAlloc", ex);
            }
            finally
            {
                if (myDataReader != null)
                {
                    try
                    {
                        myDataReader.Close();
                    }
                    catch (System.Exception ex)
                    {
                    }
                    myDataReader = null;
                }
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
        }

        /// <summary>
        /// 今天是否已有这个人的汇总行
        /// </summary>
        public bool existToday(int user_id)
        {
            bool exist = false;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " where user_id=@user_id AND alloc_date=CURDATE()", conn);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                exist = Convert.ToInt32(myCommand.ExecuteScalar()) > 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("AllocCustomerEverydayDB.existToday", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return exist;
        }

        /// <summary>
        /// 今天的数量加n。成功返回0
        /// </summary>
        public int incAmount(int user_id, int n)
        {
            return execute("UPDATE " + table_ + " SET amount=amount+@n where user_id=@user_id AND alloc_date=CURDATE()", user_id, n, "AllocCustomerEverydayDB.incAmount");
        }

        /// <summary>
        /// 新增今天的汇总行。成功返回0
        /// </summary>
        public int add(int user_id, int n)
        {
            return execute("INSERT INTO " + table_ + " (user_id,alloc_date,amount) VALUES (@user_id,CURDATE(),@n)", user_id, n, "AllocCustomerEverydayDB.add");
        }

        private int execute(string sql, int user_id, int n, string where)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                myCommand.Parameters.AddWithValue("@n", n);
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
