using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户子来源表customer_child_source，主来源名取自customer_source
    /// </summary>
    public class CustomerChildSourceDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_child_source");

        private static String source_table_ = Tools.getConfusionTableName("customer_source");

        public CustomerChildSourceDB() { }

        /// <summary>
        /// 获取所有客户子来源
        /// </summary>
        public void getAllRecord(List<CustomerChildSourceInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT c.child_id,c.source_id,c.source_name,c.ad_code,c.ad_money,IFNULL(s.source,'') AS customer_source,c.notes FROM " + table_ + " c LEFT JOIN " + source_table_ + " s ON c.source_id=s.source_id ORDER BY c.child_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerChildSourceInfo info = new CustomerChildSourceInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerChildSourceDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, CustomerChildSourceInfo info)
        {
            info.child_id = Convert.ToInt32(myDataReader["child_id"].ToString());
            info.source_id = Convert.ToInt32(myDataReader["source_id"].ToString());
            info.source_name = myDataReader["source_name"].ToString();
            info.ad_code = myDataReader["ad_code"].ToString();
            info.ad_money = myDataReader["ad_money"].ToString();
            info.customer_source = myDataReader["customer_source"].ToString();
            info.notes = myDataReader["notes"].ToString();
        }
    }
}
