using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 文档表document（附件存放在服务器的save_file_name）
    /// </summary>
    public class DocumentDB
    {
        private static String table_ = Tools.getConfusionTableName("document");

        public DocumentDB() { }

        /// <summary>
        /// 读取一个文档，找到返回0
        /// </summary>
        public int get(int doc_id, DocumentInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT doc_id,subject,org_file_name,save_file_name,file_describe,doc_kind_id,user_id FROM " + table_ + " where doc_id=@doc_id", conn);
                myCommand.Parameters.AddWithValue("@doc_id", doc_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    info.doc_id = Convert.ToInt32(myDataReader["doc_id"].ToString());
                    info.subject = myDataReader["subject"].ToString();
                    info.org_file_name = myDataReader["org_file_name"].ToString();
                    info.save_file_name = myDataReader["save_file_name"].ToString();
                    info.file_describe = myDataReader["file_describe"].ToString();
                    info.doc_kind_id = Convert.ToInt32(myDataReader["doc_kind_id"].ToString());
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("DocumentDB.get", ex);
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
        /// 新增文档，成功返回0
        /// </summary>
        public int add(DocumentInfo info)
        {
            return execute("INSERT INTO " + table_ + " (subject,org_file_name,save_file_name,file_describe,doc_kind_id,user_id,create_time) VALUES (@subject,@org_file_name,@save_file_name,@file_describe,@doc_kind_id,@user_id,NOW())", 0, info);
        }

        /// <summary>
        /// 修改文档，成功返回0
        /// </summary>
        public int update(int doc_id, DocumentInfo info)
        {
            return execute("UPDATE " + table_ + " SET subject=@subject,org_file_name=@org_file_name,save_file_name=@save_file_name,file_describe=@file_describe,doc_kind_id=@doc_kind_id,user_id=@user_id where doc_id=@doc_id", doc_id, info);
        }

        private int execute(string sql, int doc_id, DocumentInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@doc_id", doc_id);
                myCommand.Parameters.AddWithValue("@subject", info.subject == null ? "" : info.subject);
                myCommand.Parameters.AddWithValue("@org_file_name", info.org_file_name == null ? "" : info.org_file_name);
                myCommand.Parameters.AddWithValue("@save_file_name", info.save_file_name == null ? "" : info.save_file_name);
                myCommand.Parameters.AddWithValue("@file_describe", info.file_describe == null ? "" : info.file_describe);
                myCommand.Parameters.AddWithValue("@doc_kind_id", info.doc_kind_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("DocumentDB", ex);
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
