using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 策划文案表copy_write
    /// </summary>
    public class CopyWriteDB
    {
        private static String table_ = Tools.getConfusionTableName("copy_write");

        public CopyWriteDB() { }

        /// <summary>
        /// 读取一条文案，找到返回0
        /// </summary>
        public int get(int id, CopyWriteInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,title,status,content,DATE_FORMAT(begin_time,'%Y-%m-%d %H:%i:%s') AS begin_time,DATE_FORMAT(end_time,'%Y-%m-%d %H:%i:%s') AS end_time,DATE_FORMAT(create_time,'%Y-%m-%d %H:%i:%s') AS create_time FROM " + table_ + " where id=@id", conn);
                myCommand.Parameters.AddWithValue("@id", id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    info.id = Convert.ToInt32(myDataReader["id"].ToString());
                    info.title = myDataReader["title"].ToString();
                    info.status = myDataReader["status"].ToString();
                    info.content = myDataReader["content"].ToString();
                    info.begin_time = myDataReader["begin_time"].ToString();
                    info.end_time = myDataReader["end_time"].ToString();
                    info.create_time = myDataReader["create_time"].ToString();
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CopyWriteDB.get", ex);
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
        /// 新增文案，成功返回0
        /// </summary>
        public int add(CopyWriteInfo info)
        {
            return execute("INSERT INTO " + table_ + " (title,status,content,begin_time,end_time,create_time) VALUES (@title,@status,@content,@begin_time,@end_time,@create_time)", 0, info);
        }

        /// <summary>
        /// 修改文案，成功返回0
        /// </summary>
        public int update(int id, CopyWriteInfo info)
        {
            return execute("UPDATE " + table_ + " SET title=@title,status=@status,content=@content,begin_time=@begin_time,end_time=@end_time,create_time=@create_time where id=@id", id, info);
        }

        private int execute(string sql, int id, CopyWriteInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@id", id);
                myCommand.Parameters.AddWithValue("@title", info.title == null ? "" : info.title);
                myCommand.Parameters.AddWithValue("@status", Tools.isNull(info.status) ? 0 : Convert.ToInt32(info.status));
                myCommand.Parameters.AddWithValue("@content", info.content == null ? "" : info.content);
                myCommand.Parameters.AddWithValue("@begin_time", toDate(info.begin_time));
                myCommand.Parameters.AddWithValue("@end_time", toDate(info.end_time));
                myCommand.Parameters.AddWithValue("@create_time", toDate(info.create_time));
                myCommand.ExecuteNonQuery();
                if (id == 0 && info != null) info.id = (int)myCommand.LastInsertedId;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CopyWriteDB", ex);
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

        /// <summary>
        /// 空串或不是日期的文本存为NULL
        /// </summary>
        private static object toDate(string val)
        {
            DateTime d;
            if (Tools.isNull(val) || !DateTime.TryParse(val, out d))
                return DBNull.Value;
            return d;
        }
    }
}
