using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 文档分类表document_kind（parent_id 0 为一级分类）
    /// </summary>
    public class DocumentKindDB
    {
        private static String table_ = Tools.getConfusionTableName("document_kind");

        public DocumentKindDB() { }

        /// <summary>
        /// 某分类的直接下级，追加到list；parent_id为0时取一级分类
        /// </summary>
        public void getAllRecord(int parent_id, List<DocumentKindInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT kind_id,kind_name,parent_id FROM " + table_ + " where parent_id=@parent_id ORDER BY kind_id", conn);
                myCommand.Parameters.AddWithValue("@parent_id", parent_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    DocumentKindInfo info = new DocumentKindInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("DocumentKindDB.getAllRecord", ex);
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

        /// <summary>
        /// 读取一个分类，找到返回0
        /// </summary>
        public int get(int kind_id, DocumentKindInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT kind_id,kind_name,parent_id FROM " + table_ + " where kind_id=@kind_id", conn);
                myCommand.Parameters.AddWithValue("@kind_id", kind_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("DocumentKindDB.get", ex);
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
        /// 新增分类，成功返回0
        /// </summary>
        public int add(DocumentKindInfo info)
        {
            return execute("INSERT INTO " + table_ + " (kind_name,parent_id) VALUES (@kind_name,@parent_id)", 0, info);
        }

        /// <summary>
        /// 修改分类，成功返回0
        /// </summary>
        public int update(int kind_id, DocumentKindInfo info)
        {
            return execute("UPDATE " + table_ + " SET kind_name=@kind_name,parent_id=@parent_id where kind_id=@kind_id", kind_id, info);
        }

        /// <summary>
        /// 删除分类，成功返回0
        /// </summary>
        public int delete(int kind_id)
        {
            return execute("DELETE FROM " + table_ + " where kind_id=@kind_id", kind_id, null);
        }

        private int execute(string sql, int kind_id, DocumentKindInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@kind_id", kind_id);
                if (info != null)
                {
                    myCommand.Parameters.AddWithValue("@kind_name", info.kind_name == null ? "" : info.kind_name);
                    myCommand.Parameters.AddWithValue("@parent_id", info.parent_id);
                }
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("DocumentKindDB", ex);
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

        private void supply(MySqlDataReader myDataReader, DocumentKindInfo info)
        {
            info.kind_id = Convert.ToInt32(myDataReader["kind_id"].ToString());
            info.kind_name = myDataReader["kind_name"].ToString();
            info.parent_id = Convert.ToInt32(myDataReader["parent_id"].ToString());
        }
    }
}
