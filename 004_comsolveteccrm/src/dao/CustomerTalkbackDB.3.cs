using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户回访记录表：沟通记录窗口和记录详情窗口用到的读写
    /// </summary>
    public partial class CustomerTalkbackDB
    {
        /// <summary>
        /// 沟通记录窗口新增记录，同add：成功返回0，新记录编号写回info.talk_id
        /// </summary>
        public int add2(CustomerTalkbackInfo info)
        {
            return add(info);
        }

        /// <summary>
        /// 读取一条回访记录，找到返回0；没有时info.talk_id保持0
        /// </summary>
        public int get(int talk_id, CustomerTalkbackInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT " + fields_ + " FROM " + table_ + " where talk_id=@talk_id", conn);
                myCommand.Parameters.AddWithValue("@talk_id", talk_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.get", ex);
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
        /// 修改回访内容。成功返回0
        /// </summary>
        public int update(int talk_id, CustomerTalkbackInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("UPDATE " + table_ + " SET talk_content=@talk_content where talk_id=@talk_id", conn);
                myCommand.Parameters.AddWithValue("@talk_content", info.talk_content == null ? "" : info.talk_content);
                myCommand.Parameters.AddWithValue("@talk_id", talk_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.update", ex);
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
