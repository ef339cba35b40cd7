using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 常用短信语表common_sms
    /// </summary>
    public class CommonSmsDB
    {
        private static String table_ = Tools.getConfusionTableName("common_sms");

        public CommonSmsDB() { }

        /// <summary>
        /// 按内容关键字查找常用短信语（content为null时不限），ps每页条数，page从0开始
        /// </summary>
        public void search(string content, List<CommonSmsInfo> list, int ps, int page)
        {
            if (page < 0) page = 0;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                string sql = "SELECT sms_id,content FROM " + table_;
                if (content != null)
                    sql += " where content LIKE @content";
                sql += " ORDER BY sms_id LIMIT @offset,@ps";
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                if (content != null)
                    myCommand.Parameters.AddWithValue("@content", "%" + content + "%");
                myCommand.Parameters.AddWithValue("@offset", ps * page);
                myCommand.Parameters.AddWithValue("@ps", ps);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CommonSmsInfo info = new CommonSmsInfo();
                    info.sms_id = Convert.ToInt32(myDataReader["sms_id"].ToString());
                    info.content = myDataReader["content"].ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CommonSmsDB.search", ex);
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
    }
}
