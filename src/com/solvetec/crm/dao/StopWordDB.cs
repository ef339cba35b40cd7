using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;
using com.solvetec.crm.cache;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 过滤词表stop_word
    /// </summary>
    public class StopWordDB
    {
        private static String table_ = Tools.getConfusionTableName("stop_word");

        public StopWordDB() { }

        /// <summary>
        /// 获取所有过滤词
        /// </summary>
        public void getAll(List<StopWordInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT word_id,title,back_word,white_word_list,split_group,filt_process_method,alert_text,sort_index FROM " + table_ + " ORDER BY sort_index,word_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    StopWordInfo info = new StopWordInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("StopWordDB.getAll", ex);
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

        private void supply(MySqlDataReader myDataReader, StopWordInfo info)
        {
            info.word_id = Convert.ToInt32(myDataReader["word_id"].ToString());
            info.title = myDataReader["title"].ToString();
            info.back_word = myDataReader["back_word"].ToString();
            info.white_word_list = myDataReader["white_word_list"].ToString();
            info.split_group = Convert.ToInt32(myDataReader["split_group"].ToString());
            info.filt_process_method = Convert.ToInt32(myDataReader["filt_process_method"].ToString());
            info.alert_text = myDataReader["alert_text"].ToString();
            info.sort_index = Convert.ToInt32(myDataReader["sort_index"].ToString());
        }

        /// <summary>
        /// 取某种用途的过滤词（split_group：1 手机短信 2 录音 3 站内短信 4 微信消息）
        /// </summary>
        public void getAllRecord(int split_group, List<StopWordInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT word_id,title,back_word,white_word_list,split_group,filt_process_method,alert_text,sort_index FROM " + table_ + " where split_group=@split_group ORDER BY sort_index,word_id", conn);
                myCommand.Parameters.AddWithValue("@split_group", split_group);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    StopWordInfo info = new StopWordInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("StopWordDB.getAllRecord", ex);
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
        /// 内容是否含有过滤词（正则匹配，白名单除外），命中的过滤词复制到back
        /// </summary>
        public bool has_back_word(string content, List<StopWordInfo> stop_list, StopWordInfo back)
        {
            try
            {
                return CommonDataCache.getInstance().hasStopWord(content, stop_list, back);
            }
            catch (System.Exception ex)
            {
                AppLog.log("StopWordDB.has_back_word", ex);
            }
            return false;
        }

        private const string fields_ = "word_id,title,back_word,white_word_list,split_group,filt_process_method,alert_text,sort_index";

        /// <summary>
        /// keyword匹配规则描述、过滤词或白名单词；null或空串不限
        /// </summary>
        private static string searchWhere(string keyword, MySqlCommand cmd)
        {
            if (Tools.isNull(keyword))
                return "";
            cmd.Parameters.AddWithValue("@keyword", "%" + keyword.Trim() + "%");
            return " WHERE title LIKE @keyword OR back_word LIKE @keyword OR white_word_list LIKE @keyword";
        }

        public int searchCount(string keyword)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + searchWhere(keyword, cmd);
                count = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("StopWordDB.searchCount", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return count;
        }

        public void search(string keyword, List<StopWordInfo> list, int ps, int p)
        {
            if (ps <= 0)
                return;
            if (p < 0)
                p = 0;
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT " + fields_ + " FROM " + table_ + searchWhere(keyword, cmd) + " ORDER BY sort_index,word_id LIMIT @offset,@ps";
                cmd.Parameters.AddWithValue("@offset", (long)p * ps);
                cmd.Parameters.AddWithValue("@ps", ps);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    StopWordInfo info = new StopWordInfo();
                    supply(reader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("StopWordDB.search", ex);
            }
            finally
            {
                if (reader != null)
                {
                    try { reader.Close(); }
                    catch (System.Exception) { }
                }
                InitServlet.closeMySqlConnection(conn);
            }
        }

        public bool get(int word_id, StopWordInfo info)
        {
            bool found = false;
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT " + fields_ + " FROM " + table_ + " WHERE word_id=@word_id", conn);
                cmd.Parameters.AddWithValue("@word_id", word_id);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    supply(reader, info);
                    found = true;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("StopWordDB.get", ex);
            }
            finally
            {
                if (reader != null)
                {
                    try { reader.Close(); }
                    catch (System.Exception) { }
                }
                InitServlet.closeMySqlConnection(conn);
            }
            return found;
        }

        private static void addValues(StopWordInfo info, MySqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@title", info.title ?? "");
            cmd.Parameters.AddWithValue("@back_word", info.back_word ?? "");
            cmd.Parameters.AddWithValue("@white_word_list", info.white_word_list ?? "");
            cmd.Parameters.AddWithValue("@split_group", info.split_group);
            cmd.Parameters.AddWithValue("@filt_process_method", info.filt_process_method);
            cmd.Parameters.AddWithValue("@alert_text", info.alert_text ?? "");
            cmd.Parameters.AddWithValue("@sort_index", info.sort_index);
        }

        /// <summary>
        /// 新增规则，返回新的word_id（失败为0）
        /// </summary>
        public int add(StopWordInfo info)
        {
            int id = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("INSERT INTO " + table_ + " (title,back_word,white_word_list,split_group,filt_process_method,alert_text,sort_index)"
                    + " VALUES (@title,@back_word,@white_word_list,@split_group,@filt_process_method,@alert_text,@sort_index)", conn);
                addValues(info, cmd);
                cmd.ExecuteNonQuery();
                id = (int)cmd.LastInsertedId;
                info.word_id = id;
            }
            catch (System.Exception ex)
            {
                AppLog.log("StopWordDB.add", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return id;
        }

        public int update(StopWordInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("UPDATE " + table_ + " SET title=@title,back_word=@back_word,white_word_list=@white_word_list,split_group=@split_group,"
                    + "filt_process_method=@filt_process_method,alert_text=@alert_text,sort_index=@sort_index WHERE word_id=@word_id", conn);
                addValues(info, cmd);
                cmd.Parameters.AddWithValue("@word_id", info.word_id);
                ret = cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("StopWordDB.update", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return ret;
        }

        public int delete(int word_id)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("DELETE FROM " + table_ + " WHERE word_id=@word_id", conn);
                cmd.Parameters.AddWithValue("@word_id", word_id);
                ret = cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("StopWordDB.delete", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return ret;
        }
    }
}
