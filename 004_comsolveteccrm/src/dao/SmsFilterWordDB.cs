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
    }
}
