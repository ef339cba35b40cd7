using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 仓库表stock
    /// </summary>
    public class StockDB
    {
        private static String table_ = Tools.getConfusionTableName("stock");

        public StockDB() { }

        /// <summary>
        /// 获取所有仓库
        /// </summary>
        public void getAllRecord(List<StockInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,stock_id,stock_name,DATE_FORMAT(create_time,'%Y-%m-%d %H:%i:%s') AS create_time,enabled,note FROM " + table_ + " ORDER BY id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    StockInfo info = new StockInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("StockDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, StockInfo info)
        {
            info.id = Convert.ToInt32(myDataReader["id"].ToString());
            info.stock_id = myDataReader["stock_id"].ToString();
            info.stock_name = myDataReader["stock_name"].ToString();
            info.create_time = myDataReader["create_time"].ToString();
            info.enabled = Convert.ToInt32(myDataReader["enabled"].ToString());
            info.note = myDataReader["note"].ToString();
            info.enabled_name = info.enabled == 1 ? "启用" : "停用";
        }
    }
}
