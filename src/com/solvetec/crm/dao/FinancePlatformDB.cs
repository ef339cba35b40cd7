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

        /// <summary>
        /// 读取一条，找到返回0
        /// </summary>
        public int get(int id, FinancePlatformInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT platform_id,platform_name FROM " + table_ + " where platform_id=@id", conn);
                myCommand.Parameters.AddWithValue("@id", id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("FinancePlatformDB.get", ex);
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
        /// 新增，成功返回0
        /// </summary>
        public int add(FinancePlatformInfo info)
        {
            return execute("INSERT INTO " + table_ + " (platform_name) VALUES (@platform_name)", 0, info);
        }

        /// <summary>
        /// 修改，成功返回0
        /// </summary>
        public int update(int id, FinancePlatformInfo info)
        {
            return execute("UPDATE " + table_ + " SET platform_name=@platform_name where platform_id=@id", id, info);
        }

        private int execute(string sql, int id, FinancePlatformInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@id", id);
                myCommand.Parameters.AddWithValue("@platform_name", info.platform_name == null ? "" : info.platform_name);
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("FinancePlatformDB", ex);
                ret = DBError.DB_SQL_EXEC_ERROR;
            }
            finally
            {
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
