using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 通话记录表call_telphone（电话交换机写入，客户端查询、删除）
    /// </summary>
    public class CallTelphoneDB
    {
        private static String table_ = Tools.getConfusionTableName("call_telphone");

        private static String fields_ = "tel_id,server_id,from_telephone,to_telephone,direction,DATE_FORMAT(call_date,'%Y-%m-%d %H:%i:%s') AS call_date,"
            + "DATE_FORMAT(end_date,'%Y-%m-%d %H:%i:%s') AS end_date,talk_time,wait_seconds,fee_minutes,trunk_cannel_id,user_cannel_id,wav_file,store_dir,"
            + "user_id,group_id,customer_id,record_type_id,status_id,has_stop_word,has_stop_word_describe,wav_to_text";

        public CallTelphoneDB() { }

        /// <summary>
        /// 客户的所有通话记录，新的在前
        /// </summary>
        public void getAllRecord(int customer_id, List<CallTelphoneInfo> list)
        {
            query("SELECT " + fields_ + " FROM " + table_ + " WHERE customer_id=@customer_id ORDER BY call_date DESC, tel_id DESC", customer_id, null, list);
        }

        /// <summary>
        /// 客户在这些部门的通话记录，新的在前
        /// </summary>
        public void getAllRecord(int customer_id, List<int> group_ids, List<CallTelphoneInfo> list)
        {
            if (group_ids == null || group_ids.Count == 0)
                return;
            List<string> ids = new List<string>();
            foreach (int id in group_ids)
                ids.Add(id.ToString());
            query("SELECT " + fields_ + " FROM " + table_ + " WHERE customer_id=@customer_id AND FIND_IN_SET(group_id, @value)"
                + " ORDER BY call_date DESC, tel_id DESC", customer_id, string.Join(",", ids.ToArray()), list);
        }

        /// <summary>
        /// 客户与某员工的通话记录，新的在前
        /// </summary>
        public void getAllRecordByUserID(int customer_id, int user_id, List<CallTelphoneInfo> list)
        {
            query("SELECT " + fields_ + " FROM " + table_ + " WHERE customer_id=@customer_id AND user_id=@value ORDER BY call_date DESC, tel_id DESC", customer_id, user_id, list);
        }

        /// <summary>
        /// 读取一条通话记录，找到返回0；没有时info.tel_id保持0
        /// </summary>
        public int get(int tel_id, CallTelphoneInfo info)
        {
            List<CallTelphoneInfo> list = new List<CallTelphoneInfo>();
            query("SELECT " + fields_ + " FROM " + table_ + " WHERE tel_id=@value", 0, tel_id, list);
            if (list.Count == 0)
                return DBError.UNKNOW_ERROR;
            copy(list[0], info);
            return 0;
        }

        /// <summary>
        /// 删除通话记录。成功返回0
        /// </summary>
        public int delete(int tel_id)
        {
            return execute("DELETE FROM " + table_ + " WHERE tel_id=@tel_id", tel_id);
        }

        /// <summary>
        /// 录音文件删除后去掉记录上的录音
        /// </summary>
        public int removeAttach(int tel_id)
        {
            return execute("UPDATE " + table_ + " SET wav_file='' WHERE tel_id=@tel_id", tel_id);
        }

        private int execute(string sql, int tel_id)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@tel_id", tel_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelphoneDB", ex);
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

        private void query(string sql, int customer_id, object value, List<CallTelphoneInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                if (value != null)
                    myCommand.Parameters.AddWithValue("@value", value);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CallTelphoneInfo info = new CallTelphoneInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelphoneDB.query", ex);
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

        private static void copy(CallTelphoneInfo from, CallTelphoneInfo to)
        {
            foreach (System.Reflection.PropertyInfo p in typeof(CallTelphoneInfo).GetProperties())
            {
                if (p.CanRead && p.CanWrite)
                    p.SetValue(to, p.GetValue(from, null), null);
            }
        }

        private void supply(MySqlDataReader myDataReader, CallTelphoneInfo info)
        {
            info.tel_id = Convert.ToInt32(myDataReader["tel_id"].ToString());
            info.server_id = Convert.ToInt32(myDataReader["server_id"].ToString());
            info.from_telephone = myDataReader["from_telephone"].ToString();
            info.to_telephone = myDataReader["to_telephone"].ToString();
            info.direction = Convert.ToInt32(myDataReader["direction"].ToString());
            info.call_date = myDataReader["call_date"].ToString();
            info.end_date = myDataReader["end_date"].ToString();
            info.talk_time = Convert.ToInt32(myDataReader["talk_time"].ToString());
            info.wait_seconds = Convert.ToInt32(myDataReader["wait_seconds"].ToString());
            info.fee_minutes = Convert.ToInt32(myDataReader["fee_minutes"].ToString());
            info.trunk_cannel_id = Convert.ToInt32(myDataReader["trunk_cannel_id"].ToString());
            info.user_cannel_id = Convert.ToInt32(myDataReader["user_cannel_id"].ToString());
            info.wav_file = myDataReader["wav_file"].ToString();
            info.store_dir = myDataReader["store_dir"].ToString();
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
            info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
            info.record_type_id = Convert.ToInt32(myDataReader["record_type_id"].ToString());
            info.status_id = Convert.ToInt32(myDataReader["status_id"].ToString());
            info.has_stop_word = Convert.ToInt32(myDataReader["has_stop_word"].ToString());
            info.has_stop_word_describe = myDataReader["has_stop_word_describe"].ToString();
            info.wav_to_text = myDataReader["wav_to_text"].ToString();
        }
    }
}
