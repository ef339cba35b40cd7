using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 区县表city_area
    /// </summary>
    public class CityAreaDB
    {
        private static String table_ = Tools.getConfusionTableName("city_area");

        public CityAreaDB() { }

        /// <summary>
        /// 读取区县，找到返回0；没有时area_name保持""
        /// </summary>
        public int get(int area_id, CityAreaInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT area_id,city_id,area_name FROM " + table_ + " WHERE area_id=@area_id", conn);
                myCommand.Parameters.AddWithValue("@area_id", area_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    info.area_id = Convert.ToInt32(myDataReader["area_id"].ToString());
                    info.city_id = Convert.ToInt32(myDataReader["city_id"].ToString());
                    info.area_name = myDataReader["area_name"].ToString();
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CityAreaDB.get", ex);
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
            return ret;
        }
    }
}
