using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;
using System.Collections;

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

        /// <summary>
        /// 部门通话记录条数。status_id：-1全部 0已接来电 1未接来电 2拨出未接 3已拨电话；
        /// tel_prop：-1全部 0新号码(没有对应客户) 1旧号码(有客户)；user_id -1不限；min_talk_seconds 通话超过的秒数
        /// </summary>
        public int searchCountByGroup(string telephone, int status_id, int tel_prop, List<int> group_ids, int user_id, int min_talk_seconds, string begin_date, string end_date)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string where = groupCondition(values, telephone, status_id, tel_prop, group_ids, user_id, min_talk_seconds, begin_date, end_date);
            return Convert.ToInt32(scalarValue("SELECT COUNT(*) FROM " + table_ + where, values));
        }

        /// <summary>
        /// 部门通话记录累计通话秒数，条件同searchCountByGroup
        /// </summary>
        public int searchSumByGroup(string telephone, int status_id, int tel_prop, List<int> group_ids, int user_id, int min_talk_seconds, string begin_date, string end_date)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string where = groupCondition(values, telephone, status_id, tel_prop, group_ids, user_id, min_talk_seconds, begin_date, end_date);
            return Convert.ToInt32(scalarValue("SELECT IFNULL(SUM(talk_time),0) FROM " + table_ + where, values));
        }

        /// <summary>
        /// 部门通话记录，分页，新的在前
        /// </summary>
        public void searchByGroup(string telephone, int status_id, int tel_prop, List<int> group_ids, int user_id, int min_talk_seconds, string begin_date, string end_date, List<CallTelphoneInfo> list, int ps, int p)
        {
            if (ps <= 0)
                return;
            if (p < 0)
                p = 0;
            Dictionary<string, object> values = new Dictionary<string, object>();
            string where = groupCondition(values, telephone, status_id, tel_prop, group_ids, user_id, min_talk_seconds, begin_date, end_date);
            values["@offset"] = p * ps;
            values["@ps"] = ps;
            queryValues("SELECT " + fields_ + " FROM " + table_ + where + " ORDER BY call_date DESC, tel_id DESC LIMIT @offset,@ps", values, list);
        }

        /// <summary>
        /// 按员工统计通话时长和次数（kind 0呼入，其它为呼出），结果以user_id为键
        /// </summary>
        public void searchStat(List<int> user_ids, int kind, string begin_date, string end_date, Hashtable time_map, Hashtable count_map)
        {
            searchStat(user_ids, kind, begin_date, end_date, time_map, count_map, null);
        }

        /// <summary>
        /// 同上，另以user_id为键返回等待（振铃）秒数
        /// </summary>
        public void searchStat(List<int> user_ids, int kind, string begin_date, string end_date, Hashtable time_map, Hashtable count_map, Hashtable wait_map)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string where = statCondition(values, "user_id", user_ids, kind, begin_date, end_date, -1);
            foreach (object[] row in rows("SELECT user_id, IFNULL(SUM(talk_time),0), COUNT(*), IFNULL(SUM(wait_seconds),0) FROM " + table_ + where + " GROUP BY user_id", values))
            {
                int user_id = Convert.ToInt32(row[0]);
                time_map[user_id] = Convert.ToInt32(row[1]);
                count_map[user_id] = Convert.ToInt32(row[2]);
                if (wait_map != null)
                    wait_map[user_id] = Convert.ToInt32(row[3]);
            }
        }

        /// <summary>
        /// 按员工统计通话超过seconds秒的次数，以user_id为键
        /// </summary>
        public void searchStatCount(List<int> user_ids, int kind, string begin_date, string end_date, int seconds, Hashtable count_map)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string where = statCondition(values, "user_id", user_ids, kind, begin_date, end_date, seconds);
            foreach (object[] row in rows("SELECT user_id, COUNT(*) FROM " + table_ + where + " GROUP BY user_id", values))
            {
                count_map[Convert.ToInt32(row[0])] = Convert.ToInt32(row[1]);
            }
        }

        /// <summary>
        /// 按员工统计接通(通话大于0秒)的呼出次数，以user_id为键
        /// </summary>
        public void searchCountAbove0(List<int> user_ids, string begin_date, string end_date, Hashtable count_map)
        {
            searchStatCount(user_ids, 3, begin_date, end_date, 0, count_map);
        }

        /// <summary>
        /// 这些部门合计的通话时长和次数（kind 0呼入，其它为呼出）
        /// </summary>
        public void searchStatByGroup(List<int> group_ids, int kind, string begin_date, string end_date, Commonint time, Commonint count)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string where = statCondition(values, "group_id", group_ids, kind, begin_date, end_date, -1);
            foreach (object[] row in rows("SELECT IFNULL(SUM(talk_time),0), COUNT(*) FROM " + table_ + where, values))
            {
                time.value(Convert.ToInt32(row[0]));
                count.value(Convert.ToInt32(row[1]));
            }
        }

        /// <summary>
        /// 这些部门合计的通话超过seconds秒的次数
        /// </summary>
        public int searchStatCountByGroup(List<int> group_ids, int kind, string begin_date, string end_date, int seconds)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string where = statCondition(values, "group_id", group_ids, kind, begin_date, end_date, seconds);
            return Convert.ToInt32(scalarValue("SELECT COUNT(*) FROM " + table_ + where, values));
        }

        /// <summary>
        /// 这些部门合计的接通(通话大于0秒)呼出次数
        /// </summary>
        public int searchStatCountByGroupAbove0(List<int> group_ids, string begin_date, string end_date)
        {
            return searchStatCountByGroup(group_ids, 3, begin_date, end_date, 0);
        }

        /// <summary>
        /// 某段日期的呼出数量(count为true)或呼出通话秒数，通话超过min_seconds秒；group_ids为空时不限部门，user_id不大于0时不限用户
        /// </summary>
        public int searchStatTimeLong(List<int> group_ids, int user_id, string begin_date, string end_date, int min_seconds, bool count)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string where = statCondition(values, "group_id", (group_ids == null || group_ids.Count == 0) ? null : group_ids, 3, begin_date, end_date, min_seconds > 0 ? min_seconds : -1);
            if (user_id > 0)
            {
                where += " AND user_id=@user_id";
                values["@user_id"] = user_id;
            }
            return Convert.ToInt32(scalarValue("SELECT " + (count ? "COUNT(*)" : "IFNULL(SUM(talk_time),0)") + " FROM " + table_ + where, values));
        }

        /// <summary>
        /// 主叫被叫写反的呼出录音记录（被叫是分机短号、主叫是外线号码）
        /// </summary>
        public void searchCallOutError(string begin_date, string end_date, List<CallTelphoneInfo> list)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string where = statCondition(values, "group_id", null, 3, begin_date, end_date, -1);
            queryValues("SELECT " + fields_ + " FROM " + table_ + where + " AND wav_file<>'' AND CHAR_LENGTH(to_telephone)<CHAR_LENGTH(from_telephone)"
                + " AND CHAR_LENGTH(to_telephone)<=6 ORDER BY tel_id", values, list);
        }

        /// <summary>
        /// 改正写反的呼出记录：原被叫写回主叫，原主叫写回被叫
        /// </summary>
        public int updateErrTelephone(int tel_id, string to_telephone, string from_telephone)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values["@tel_id"] = tel_id;
            values["@to_telephone"] = to_telephone;
            values["@from_telephone"] = from_telephone;
            return executeValues("UPDATE " + table_ + " SET from_telephone=@to_telephone, to_telephone=@from_telephone WHERE tel_id=@tel_id", values);
        }

        /// <summary>
        /// 按通话秒数重算计费分钟数（不足一分钟按一分钟）；only_call_out为true时只算呼出
        /// </summary>
        public int updateFeeMinutes(string begin_date, string end_date, bool only_call_out)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string where = statCondition(values, "group_id", null, only_call_out ? 3 : -1, begin_date, end_date, -1);
            return executeValues("UPDATE " + table_ + " SET fee_minutes=CEIL(talk_time/60)" + where, values);
        }

        //统计条件：ids为null时不限；kind 0呼入 -1不限 其它呼出；seconds>=0时通话超过seconds秒
        private static string statCondition(Dictionary<string, object> values, string id_field, List<int> ids, int kind, string begin_date, string end_date, int seconds)
        {
            string where = " WHERE 1=1";
            if (ids != null)
            {
                where += " AND FIND_IN_SET(" + id_field + ", @ids)";
                values["@ids"] = string.Join(",", ids.ConvertAll(i => i.ToString()).ToArray());
            }
            if (kind == 0)
                where += " AND direction=0";
            else if (kind > 0)
                where += " AND direction<>0";
            if (seconds >= 0)
            {
                where += " AND talk_time>@seconds";
                values["@seconds"] = seconds;
            }
            dateCondition(values, begin_date, end_date, ref where);
            return where;
        }

        private static void dateCondition(Dictionary<string, object> values, string begin_date, string end_date, ref string where)
        {
            DateTime d;
            if (!Tools.isNull(begin_date) && DateTime.TryParse(begin_date, out d))
            {
                where += " AND call_date>=@begin_date";
                values["@begin_date"] = d.Date;
            }
            if (!Tools.isNull(end_date) && DateTime.TryParse(end_date, out d))
            {
                where += " AND call_date<@end_date";
                values["@end_date"] = d.Date.AddDays(1);
            }
        }

        private static string groupCondition(Dictionary<string, object> values, string telephone, int status_id, int tel_prop, List<int> group_ids, int user_id, int min_talk_seconds, string begin_date, string end_date)
        {
            string where = " WHERE FIND_IN_SET(group_id, @group_ids)";
            values["@group_ids"] = string.Join(",", (group_ids == null ? new List<int>() : group_ids).ConvertAll(i => i.ToString()).ToArray());
            if (!Tools.isNull(telephone))
            {
                where += " AND (from_telephone LIKE @telephone OR to_telephone LIKE @telephone)";
                values["@telephone"] = "%" + telephone.Trim() + "%";
            }
            switch (status_id)
            {
                case 0: where += " AND direction=0 AND talk_time>0"; break;
                case 1: where += " AND direction=0 AND talk_time=0"; break;
                case 2: where += " AND direction<>0 AND talk_time=0"; break;
                case 3: where += " AND direction<>0 AND talk_time>0"; break;
            }
            if (tel_prop == 0)
                where += " AND customer_id=0";
            else if (tel_prop == 1)
                where += " AND customer_id>0";
            if (user_id >= 0)
            {
                where += " AND user_id=@user_id";
                values["@user_id"] = user_id;
            }
            if (min_talk_seconds > 0)
            {
                where += " AND talk_time>@min_talk_seconds";
                values["@min_talk_seconds"] = min_talk_seconds;
            }
            dateCondition(values, begin_date, end_date, ref where);
            return where;
        }

        private static MySqlCommand command(string sql, MySqlConnection conn, Dictionary<string, object> values)
        {
            MySqlCommand myCommand = new MySqlCommand(sql, conn);
            foreach (KeyValuePair<string, object> kv in values)
                myCommand.Parameters.AddWithValue(kv.Key, kv.Value);
            return myCommand;
        }

        private object scalarValue(string sql, Dictionary<string, object> values)
        {
            object ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                object o = command(sql, conn, values).ExecuteScalar();
                if (o != null && o != DBNull.Value)
                    ret = o;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelphoneDB.scalar", ex);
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

        private int executeValues(string sql, Dictionary<string, object> values)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                command(sql, conn, values).ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelphoneDB.execute", ex);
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

        private List<object[]> rows(string sql, Dictionary<string, object> values)
        {
            List<object[]> ret = new List<object[]>();
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                myDataReader = command(sql, conn, values).ExecuteReader();
                while (myDataReader.Read())
                {
                    object[] row = new object[myDataReader.FieldCount];
                    myDataReader.GetValues(row);
                    ret.Add(row);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelphoneDB.rows", ex);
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

        private void queryValues(string sql, Dictionary<string, object> values, List<CallTelphoneInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                myDataReader = command(sql, conn, values).ExecuteReader();
                while (myDataReader.Read())
                {
                    CallTelphoneInfo info = new CallTelphoneInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelphoneDB.queryValues", ex);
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
        /// 删除这些客户的全部通话记录。成功返回0
        /// </summary>
        public int deleteByCustomer(List<int> customer_ids)
        {
            if (customer_ids == null || customer_ids.Count == 0)
                return 0;
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("DELETE FROM " + table_ + " where FIND_IN_SET(customer_id, @ids)", conn);
                myCommand.Parameters.AddWithValue("@ids", string.Join(",", customer_ids.ConvertAll(x => x.ToString()).ToArray()));
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelphoneDB.deleteByCustomer", ex);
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
