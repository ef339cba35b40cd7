using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户资料修改历史表customer_modify_history
    /// </summary>
    public class CustomerModifyHistoryDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_modify_history");

        public CustomerModifyHistoryDB() { }

        /// <summary>
        /// 记录一条修改历史，时间取数据库当前时间。成功返回0
        /// </summary>
        public int add(int user_id, int customer_id, string notes)
        {
            List<int> customer_id_list = new List<int>();
            customer_id_list.Add(customer_id);
            return add(user_id, customer_id_list, notes);
        }

        public int add(CustomerModifyHistoryInfo info)
        {
            return add(info.user_id, info.customer_id, info.notes);
        }

        /// <summary>
        /// 同一备注记给多个客户（批量操作）。成功返回0
        /// </summary>
        public int add(int user_id, List<int> customer_id_list, string notes)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + " (customer_id,user_id,pdate,notes) VALUES (@customer_id,@user_id,NOW(),@notes)", conn);
                myCommand.Parameters.AddWithValue("@customer_id", 0);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                myCommand.Parameters.AddWithValue("@notes", notes == null ? "" : notes);
                foreach (int customer_id in customer_id_list)
                {
                    myCommand.Parameters["@customer_id"].Value = customer_id;
                    myCommand.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerModifyHistoryDB.add", ex);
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

        /// <summary>
        /// 某个客户的全部修改历史，最近的在前
        /// </summary>
        public void getAllRecord(int customer_id, List<CustomerModifyHistoryInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT history_id,customer_id,user_id,pdate,notes FROM " + table_ + " where customer_id=@customer_id ORDER BY history_id DESC", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerModifyHistoryInfo info = new CustomerModifyHistoryInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerModifyHistoryDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, CustomerModifyHistoryInfo info)
        {
            info.history_id = Convert.ToInt32(myDataReader["history_id"].ToString());
            info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.pdate = (myDataReader["pdate"] is DBNull) ? "" : Convert.ToDateTime(myDataReader["pdate"]).ToString("yyyy-MM-dd HH:mm:ss");
            info.notes = myDataReader["notes"].ToString();
        }

        /// <summary>
        /// 批量记录修改历史，每条各有客户和备注。全部成功返回0
        /// </summary>
        public int add(List<CustomerModifyHistoryInfo> list)
        {
            int ret = 0;
            foreach (CustomerModifyHistoryInfo info in list)
            {
                int r = add(info);
                if (r != 0)
                    ret = r;
            }
            return ret;
        }
    }
}
