using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 省份表province_info
    /// </summary>
    public class ProvinceInfoDB
    {
        private static String table_ = Tools.getConfusionTableName("province_info");

        public ProvinceInfoDB() { }

        /// <summary>
        /// 获取所有省份
        /// </summary>
        public void getAllRecord(List<ProvinceInfoInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT province_id,province_name FROM " + table_ + " ORDER BY province_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    ProvinceInfoInfo info = new ProvinceInfoInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("ProvinceInfoDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, ProvinceInfoInfo info)
        {
            info.province_id = Convert.ToInt32(myDataReader["province_id"].ToString());
            info.province_name = myDataReader["province_name"].ToString();
        }
    }
}
