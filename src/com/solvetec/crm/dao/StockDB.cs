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

        /// <summary>
        /// 读取一条，找到返回0
        /// </summary>
        public int get(int id, StockInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,stock_id,stock_name,DATE_FORMAT(create_time,'%Y-%m-%d %H:%i:%s') AS create_time,enabled,note FROM " + table_ + " where id=@id", conn);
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
                AppLog.log("StockDB.get", ex);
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
        public int add(StockInfo info)
        {
            return execute("INSERT INTO " + table_ + " (stock_id,stock_name,create_time,enabled,note) VALUES (@stock_id,@stock_name,NOW(),@enabled,@note)", 0, info);
        }

        /// <summary>
        /// 修改，成功返回0
        /// </summary>
        public int update(int id, StockInfo info)
        {
            return execute("UPDATE " + table_ + " SET stock_id=@stock_id,stock_name=@stock_name,enabled=@enabled,note=@note where id=@id", id, info);
        }

        private int execute(string sql, int id, StockInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@id", id);
                myCommand.Parameters.AddWithValue("@stock_id", info.stock_id == null ? "" : info.stock_id);
                myCommand.Parameters.AddWithValue("@stock_name", info.stock_name == null ? "" : info.stock_name);
                myCommand.Parameters.AddWithValue("@enabled", info.enabled);
                myCommand.Parameters.AddWithValue("@note", info.note == null ? "" : info.note);
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("StockDB", ex);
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
