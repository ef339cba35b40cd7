using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户状态变更记录表history_status
    /// </summary>
    public class HistoryStatusDB
    {
        private static String table_ = Tools.getConfusionTableName("history_status");
        private static String customer_table_ = Tools.getConfusionTableName("customer");

        public HistoryStatusDB() { }

        /// <summary>
        /// 记一条状态变更，op_time取数据库当前时间。成功返回0
        /// </summary>
        public int add(HistoryStatusInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + " (customer_id,org_status,new_status,join_version_id,user_id,first_user_id,check_user_id,op_time) VALUES (@customer_id,@org_status,@new_status,@join_version_id,@user_id,@first_user_id,@check_user_id,NOW())", conn);
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@org_status", info.org_status);
                myCommand.Parameters.AddWithValue("@new_status", info.new_status);
                myCommand.Parameters.AddWithValue("@join_version_id", info.join_version_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@first_user_id", info.first_user_id);
                myCommand.Parameters.AddWithValue("@check_user_id", info.check_user_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("HistoryStatusDB.add", ex);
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
        /// 查询条件：keyword为客户名/电话关键字，或创建人、审核人的用户编号；users为归属人（null或[-1]为不限，空列表时没有记录）；
        /// new_status、join_version_id为-1时不限；begin/end为操作时间（end不含）；last_status只看每个客户最后一次变更
        /// </summary>
        private static string where(string keyword, List<int> users, int new_status, int join_version_id, string begin, string end, bool last_status, MySqlCommand cmd)
        {
            string sql = " where 1=1";
            if (!Tools.isNull(keyword))
            {
                sql += " AND (c.customer_name LIKE @keyword OR c.telephone LIKE @keyword";
                cmd.Parameters.AddWithValue("@keyword", "%" + keyword.Trim() + "%");
                int uid;
                if (int.TryParse(keyword.Trim(), out uid))
                {
                    sql += " OR h.first_user_id=@kw_user OR h.check_user_id=@kw_user";
                    cmd.Parameters.AddWithValue("@kw_user", uid);
                }
                sql += ")";
            }
            if (users != null && users.Count == 0)
            {
                //部门下没有员工
                sql += " AND 1=0";
            }
            else if (users != null && !(users.Count == 1 && users[0] == -1))
            {
                List<string> ids = new List<string>();
                foreach (int u in users)
                    ids.Add(u.ToString());
                sql += " AND FIND_IN_SET(h.user_id, @users)";
                cmd.Parameters.AddWithValue("@users", string.Join(",", ids.ToArray()));
            }
            if (new_status != -1)
            {
                sql += " AND h.new_status=@new_status";
                cmd.Parameters.AddWithValue("@new_status", new_status);
            }
            if (join_version_id != -1)
            {
                sql += " AND h.join_version_id=@join_version_id";
                cmd.Parameters.AddWithValue("@join_version_id", join_version_id);
            }
            if (!Tools.isNull(begin))
            {
                sql += " AND h.op_time>=@begin";
                cmd.Parameters.AddWithValue("@begin", begin);
            }
            if (!Tools.isNull(end))
            {
                sql += " AND h.op_time<@end";
                cmd.Parameters.AddWithValue("@end", end);
            }
            if (last_status)
            {
                sql += " AND h.id=(SELECT MAX(h2.id) FROM " + table_ + " h2 where h2.customer_id=h.customer_id)";
            }
            return sql;
        }

        public int searchCount(string keyword, List<int> users, int new_status, int join_version_id, string begin, string end, bool last_status)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.CommandText = "SELECT COUNT(*) FROM " + table_ + " h LEFT JOIN " + customer_table_ + " c ON c.customer_id=h.customer_id"
                    + where(keyword, users, new_status, join_version_id, begin, end, last_status, myCommand);
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("HistoryStatusDB.searchCount", ex);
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
        /// 最近的变更在前，ps每页条数，page从0开始
        /// </summary>
        public void search(string keyword, List<HistoryStatusInfo> list, List<int> users, int new_status, int join_version_id, string begin, string end, bool last_status, int ps, int page)
        {
            if (page < 0) page = 0;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.CommandText = "SELECT h.*, IFNULL(c.customer_name,'') AS cname, IFNULL(c.telephone,'') AS ctel FROM " + table_ + " h LEFT JOIN " + customer_table_ + " c ON c.customer_id=h.customer_id"
                    + where(keyword, users, new_status, join_version_id, begin, end, last_status, myCommand)
                    + " ORDER BY h.op_time DESC, h.id DESC LIMIT @offset,@ps";
                myCommand.Parameters.AddWithValue("@offset", ps * page);
                myCommand.Parameters.AddWithValue("@ps", ps);
                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    HistoryStatusInfo info = new HistoryStatusInfo();
                    info.id = Convert.ToInt32(myDataReader["id"]);
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"]);
                    info.customer_name = myDataReader["cname"].ToString();
                    info.telephone = myDataReader["ctel"].ToString();
                    info.org_status = Convert.ToInt32(myDataReader["org_status"]);
                    info.new_status = Convert.ToInt32(myDataReader["new_status"]);
                    info.join_version_id = Convert.ToInt32(myDataReader["join_version_id"]);
                    info.user_id = Convert.ToInt32(myDataReader["user_id"]);
                    info.first_user_id = Convert.ToInt32(myDataReader["first_user_id"]);
                    info.check_user_id = Convert.ToInt32(myDataReader["check_user_id"]);
                    info.op_time = (myDataReader["op_time"] is DBNull) ? "" : Convert.ToDateTime(myDataReader["op_time"]).ToString("yyyy-MM-dd HH:mm:ss");
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("HistoryStatusDB.search", ex);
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
