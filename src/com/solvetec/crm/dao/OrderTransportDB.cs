using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 发货方式表order_transport
    /// </summary>
    public class OrderTransportDB
    {
        private static String table_ = Tools.getConfusionTableName("order_transport");

        public OrderTransportDB() { }

        /// <summary>
        /// 获取所有发货方式
        /// </summary>
        public void getAllRecord(List<OrderTransportInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT trans_id,notes FROM " + table_ + " ORDER BY trans_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    OrderTransportInfo info = new OrderTransportInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("OrderTransportDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, OrderTransportInfo info)
        {
            info.trans_id = Convert.ToInt32(myDataReader["trans_id"].ToString());
            info.notes = myDataReader["notes"].ToString();
        }
    }
}
