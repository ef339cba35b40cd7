using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 城市表（区号）
    /// </summary>
    public class CityInfoDB
    {
        private static String table_ = Tools.getConfusionTableName("city_info");

        public CityInfoDB() { }

        /// <summary>
        /// 按区号取城市，找到返回0；没有时info.city_id保持0
        /// </summary>
        public int get(String area_code, CityInfoInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            if (Tools.isNull(area_code))
                return ret;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT CITY_ID,PROVINCE_ID,CITY_NAME,AREA_CODE,YAHOOWEATHERCODE FROM " + table_ + " where AREA_CODE=@area_code ORDER BY CITY_ID LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@area_code", area_code);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    fill(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CityInfoDB.get: " + ex.Message);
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

        /// <summary>
        /// 所有城市，按省份和城市编号排序，追加到list
        /// </summary>
        public void getAllRecord(List<CityInfoInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT CITY_ID,PROVINCE_ID,CITY_NAME,AREA_CODE,YAHOOWEATHERCODE FROM " + table_ + " ORDER BY PROVINCE_ID,CITY_ID", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CityInfoInfo info = new CityInfoInfo();
                    fill(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CityInfoDB.getAllRecord: " + ex.Message);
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

        private static void fill(MySqlDataReader reader, CityInfoInfo info)
        {
            info.city_id = Convert.ToInt32(reader["CITY_ID"].ToString());
            info.province_id = Convert.ToInt32(reader["PROVINCE_ID"].ToString());
            info.city_name = reader["CITY_NAME"].ToString();
            info.area_code = reader["AREA_CODE"].ToString();
            info.yahooweathercode = reader["YAHOOWEATHERCODE"].ToString();
        }
    }
}
