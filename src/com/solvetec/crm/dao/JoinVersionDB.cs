using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 加盟版本表join_version
    /// </summary>
    public class JoinVersionDB
    {
        private static String table_ = Tools.getConfusionTableName("join_version");

        public JoinVersionDB() { }

        /// <summary>
        /// 获取所有有效的加盟版本
        /// </summary>
        public void searchEffective(List<JoinVersionInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,name,note,is_effective FROM " + table_ + " WHERE is_effective=1 ORDER BY id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    JoinVersionInfo info = new JoinVersionInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("JoinVersionDB.searchEffective", ex);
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

        private void supply(MySqlDataReader myDataReader, JoinVersionInfo info)
        {
            info.id = Convert.ToInt32(myDataReader["id"].ToString());
            info.name = myDataReader["name"].ToString();
            info.note = myDataReader["note"].ToString();
            info.is_effective = Convert.ToInt32(myDataReader["is_effective"].ToString());
        }

        /// <summary>
        /// 读取一条，找到返回0
        /// </summary>
        public int get(int id, JoinVersionInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,name,note,is_effective FROM " + table_ + " where id=@id", conn);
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
                AppLog.log("JoinVersionDB.get", ex);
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
        public int add(JoinVersionInfo info)
        {
            return execute("INSERT INTO " + table_ + " (name,note,is_effective) VALUES (@name,@note,@is_effective)", 0, info);
        }

        /// <summary>
        /// 修改，成功返回0
        /// </summary>
        public int update(int id, JoinVersionInfo info)
        {
            return execute("UPDATE " + table_ + " SET name=@name,note=@note,is_effective=@is_effective where id=@id", id, info);
        }

        private int execute(string sql, int id, JoinVersionInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@id", id);
                myCommand.Parameters.AddWithValue("@name", info.name == null ? "" : info.name);
                myCommand.Parameters.AddWithValue("@note", info.note == null ? "" : info.note);
                myCommand.Parameters.AddWithValue("@is_effective", info.is_effective);
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("JoinVersionDB", ex);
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
