using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 合作用户（VIP）类别表customer_vip
    /// </summary>
    public class CustomerVipDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_vip");

        public CustomerVipDB() { }

        /// <summary>
        /// 获取所有合作用户类别
        /// </summary>
        public void getALL(List<CustomerVipInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,vip_name FROM " + table_ + " ORDER BY id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerVipInfo info = new CustomerVipInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerVipDB.getALL", ex);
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

        private void supply(MySqlDataReader myDataReader, CustomerVipInfo info)
        {
            info.id = Convert.ToInt32(myDataReader["id"].ToString());
            info.vip_name = myDataReader["vip_name"].ToString();
        }
    }
}
