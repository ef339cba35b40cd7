using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 第三方支付平台表finance_platform
    /// </summary>
    public class FinancePlatformDB
    {
        private static String table_ = Tools.getConfusionTableName("finance_platform");

        public FinancePlatformDB() { }

        /// <summary>
        /// 获取所有第三方支付平台
        /// </summary>
        public void getAllRecord(List<FinancePlatformInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT platform_id,platform_name FROM " + table_ + " ORDER BY platform_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    FinancePlatformInfo info = new FinancePlatformInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("FinancePlatformDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, FinancePlatformInfo info)
        {
            info.platform_id = Convert.ToInt32(myDataReader["platform_id"].ToString());
            info.platform_name = myDataReader["platform_name"].ToString();
        }
    }
}
