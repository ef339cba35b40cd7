using System;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 手机号段归属地表，按号码前7位查找
    /// </summary>
    public class MobileAreaDB
    {
        private static String table_ = Tools.getConfusionTableName("mobile_area");

        public MobileAreaDB() { }

        /// <summary>
        /// 取手机号码的归属地，找到返回0；没有时info.mobile_id保持0。前面加0的外地手机先去掉0
        /// </summary>
        public int get(String mobile, MobileAreaInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            string number = Tools.removeNotNumber(mobile);
            if (number == null)
                return ret;
            if (number.Length == 12 && number.StartsWith("01"))
                number = number.Substring(1);
            if (number.Length < 7)
                return ret;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT MOBILE_ID,MOBILE,PROVINCE_ID,CITY_ID,CONTENT FROM " + table_ + " where MOBILE=@mobile", conn);
                myCommand.Parameters.AddWithValue("@mobile", number.Substring(0, 7));

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    info.mobile_id = Convert.ToInt32(myDataReader["MOBILE_ID"].ToString());
                    info.mobile = myDataReader["MOBILE"].ToString();
                    info.province_id = Convert.ToInt32(myDataReader["PROVINCE_ID"].ToString());
                    info.city_id = Convert.ToInt32(myDataReader["CITY_ID"].ToString());
                    info.content = myDataReader["CONTENT"].ToString();
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("MobileAreaDB.get: " + ex.Message);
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
