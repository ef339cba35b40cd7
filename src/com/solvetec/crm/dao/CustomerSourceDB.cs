using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户来源表customer_source
    /// </summary>
    public class CustomerSourceDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_source");

        public CustomerSourceDB() { }

        /// <summary>
        /// 获取所有客户来源
        /// </summary>
        public void getAllRecord(List<CustomerSourceInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT source_id,source FROM " + table_ + " ORDER BY source_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerSourceInfo info = new CustomerSourceInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerSourceDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, CustomerSourceInfo info)
        {
            info.source_id = Convert.ToInt32(myDataReader["source_id"].ToString());
            info.source = myDataReader["source"].ToString();
        }

        /// <summary>
        /// 来源名称，没有这个来源时返回空串
        /// </summary>
        public string getName(int source_id)
        {
            string name = "";
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT source FROM " + table_ + " where source_id=@source_id", conn);
                myCommand.Parameters.AddWithValue("@source_id", source_id);
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                {
                    name = o.ToString();
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerSourceDB.getName", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return name;
        }
    }
}
