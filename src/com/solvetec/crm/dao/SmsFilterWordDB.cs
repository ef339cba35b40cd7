using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 短信过滤词表sms_filter_word
    /// </summary>
    public class SmsFilterWordDB
    {
        private static String table_ = Tools.getConfusionTableName("sms_filter_word");

        public SmsFilterWordDB() { }

        /// <summary>
        /// 获取所有短信过滤词
        /// </summary>
        public void getAllRecord(List<SmsFilterWordInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT word FROM " + table_ + " ORDER BY word_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    SmsFilterWordInfo info = new SmsFilterWordInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("SmsFilterWordDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, SmsFilterWordInfo info)
        {
            info.word = myDataReader["word"].ToString();
        }

        /// <summary>
        /// 取一个过滤词，成功返回0
        /// </summary>
        public int get(int word_id, SmsFilterWordInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT word FROM " + table_ + " WHERE word_id=@word_id", conn);
                myCommand.Parameters.AddWithValue("@word_id", word_id);
                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("SmsFilterWordDB.get", ex);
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
        /// 新增过滤词，成功返回0
        /// </summary>
        public int add(SmsFilterWordInfo info)
        {
            return execute("INSERT INTO " + table_ + " (word) VALUES (@word)", 0, info, "SmsFilterWordDB.add");
        }

        /// <summary>
        /// 修改过滤词，成功返回0
        /// </summary>
        public int update(int word_id, SmsFilterWordInfo info)
        {
            return execute("UPDATE " + table_ + " SET word=@word WHERE word_id=@word_id", word_id, info, "SmsFilterWordDB.update");
        }

        private int execute(string sql, int word_id, SmsFilterWordInfo info, string name)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@word", info.word == null ? "" : info.word.Trim());
                myCommand.Parameters.AddWithValue("@word_id", word_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log(name, ex);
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
