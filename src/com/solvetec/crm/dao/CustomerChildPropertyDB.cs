using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户子分类表customer_child_property，主分类名取自customer_property
    /// </summary>
    public class CustomerChildPropertyDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_child_property");

        private static String property_table_ = Tools.getConfusionTableName("customer_property");

        public CustomerChildPropertyDB() { }

        /// <summary>
        /// 获取所有客户子分类
        /// </summary>
        public void getAllRecord(List<CustomerChildPropertyInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT c.child_id,c.name,c.main_property_id,IFNULL(p.property_name,'') AS main_property FROM " + table_ + " c LEFT JOIN " + property_table_ + " p ON c.main_property_id=p.property_id ORDER BY c.child_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerChildPropertyInfo info = new CustomerChildPropertyInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerChildPropertyDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, CustomerChildPropertyInfo info)
        {
            info.child_id = Convert.ToInt32(myDataReader["child_id"].ToString());
            info.name = myDataReader["name"].ToString();
            info.main_property_id = Convert.ToInt32(myDataReader["main_property_id"].ToString());
            info.main_property = myDataReader["main_property"].ToString();
        }
    }
}
