using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 话术表telephone_knowledge
    /// </summary>
    public class TelephoneKnowledgeDB
    {
        private static String table_ = Tools.getConfusionTableName("telephone_knowledge");
        private static String kind_table_ = Tools.getConfusionTableName("telephone_knowledge_kind");

        public TelephoneKnowledgeDB() { }

        /// <summary>
        /// 读取一条话术，没有时info.know_id保持0。找到返回0
        /// </summary>
        public int get(int know_id, TelephoneKnowledgeInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT know_id,title,answer,pdate,kind_id,user_id FROM " + table_ + " where know_id=@know_id", conn);
                myCommand.Parameters.AddWithValue("@know_id", know_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("TelephoneKnowledgeDB.get", ex);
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
        /// 新增话术。成功返回0
        /// </summary>
        public int add(TelephoneKnowledgeInfo info)
        {
            return execute("INSERT INTO " + table_ + "(title,answer,pdate,kind_id,user_id) VALUES (@title,@answer,NOW(),@kind_id,@user_id)", 0, info);
        }

        /// <summary>
        /// 修改话术。成功返回0
        /// </summary>
        public int update(int know_id, TelephoneKnowledgeInfo info)
        {
            return execute("UPDATE " + table_ + " SET title=@title,answer=@answer,kind_id=@kind_id,user_id=@user_id where know_id=@know_id", know_id, info);
        }

        /// <summary>
        /// 话术条数。kind_id为0不限分类（选一级分类时含其子分类），text为null不限内容
        /// </summary>
        public int searchCount(int kind_id, string text)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + where(kind_id, text), conn);
                addWhereParameters(myCommand, kind_id, text);
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("TelephoneKnowledgeDB.searchCount", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return count;
        }

        /// <summary>
        /// 分页查话术，条件同searchCount，page从0开始
        /// </summary>
        public void search(int kind_id, string text, List<TelephoneKnowledgeInfo> list, int ps, int page)
        {
            if (page < 0)
                page = 0;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT know_id,title,answer,pdate,kind_id,user_id FROM " + table_ + where(kind_id, text) + " ORDER BY know_id DESC LIMIT @offset,@ps", conn);
                addWhereParameters(myCommand, kind_id, text);
                myCommand.Parameters.AddWithValue("@offset", ps * page);
                myCommand.Parameters.AddWithValue("@ps", ps);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    TelephoneKnowledgeInfo info = new TelephoneKnowledgeInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("TelephoneKnowledgeDB.search", ex);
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

        private string where(int kind_id, string text)
        {
            string sql = " where 1=1";
            if (kind_id > 0)
                sql += " AND (kind_id=@kind_id OR kind_id IN (SELECT kind_id FROM " + kind_table_ + " where parent_id=@kind_id))";
            if (text != null)
                sql += " AND (title LIKE @text OR answer LIKE @text)";
            return sql;
        }

        private void addWhereParameters(MySqlCommand myCommand, int kind_id, string text)
        {
            if (kind_id > 0)
                myCommand.Parameters.AddWithValue("@kind_id", kind_id);
            if (text != null)
                myCommand.Parameters.AddWithValue("@text", "%" + text + "%");
        }

        private int execute(string sql, int know_id, TelephoneKnowledgeInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@know_id", know_id);
                myCommand.Parameters.AddWithValue("@title", info.title == null ? "" : info.title);
                myCommand.Parameters.AddWithValue("@answer", info.answer == null ? "" : info.answer);
                myCommand.Parameters.AddWithValue("@kind_id", info.kind_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("TelephoneKnowledgeDB.execute", ex);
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

        private void supply(MySqlDataReader myDataReader, TelephoneKnowledgeInfo info)
        {
            info.know_id = Convert.ToInt32(myDataReader["know_id"].ToString());
            info.title = myDataReader["title"].ToString();
            info.answer = myDataReader["answer"].ToString();
            info.pdate = (myDataReader["pdate"] is DBNull) ? "" : Convert.ToDateTime(myDataReader["pdate"]).ToString("yyyy-MM-dd HH:mm:ss");
            info.kind_id = Convert.ToInt32(myDataReader["kind_id"].ToString());
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
        }
    }
}
