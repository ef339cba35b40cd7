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
    }
}
