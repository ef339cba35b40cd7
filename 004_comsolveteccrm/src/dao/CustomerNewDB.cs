using System;
using System.Collections;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户统计（按员工统计客户数量）；查询customer表
    /// </summary>
    public class CustomerNewDB
    {
        private static String table_ = Tools.getConfusionTableName("customer");

        public CustomerNewDB() { }

        /// <summary>
        /// 分配时间条件：b/e为"yyyy-MM-dd"（含当天），null或空串不限
        /// </summary>
        private static string allocDateWhere(string b, string e, MySqlCommand cmd)
        {
            string where = "";
            if (!Tools.isNull(b))
            {
                where += " AND alloc_date>=@b";
                cmd.Parameters.AddWithValue("@b", Convert.ToDateTime(b).Date);
            }
            if (!Tools.isNull(e))
            {
                where += " AND alloc_date<@e";
                cmd.Parameters.AddWithValue("@e", Convert.ToDateTime(e).Date.AddDays(1));
            }
            return where;
        }

        /// <summary>
        /// 某员工名下的客户按分类计数：out[property_id] = 数量（0为未分类）
        /// property_id、status_id大于0时作为条件，rcontact_type为-1时不限
        /// </summary>
        public void searchStat(string b, string e, int user_id, int property_id, int status_id, int rcontact_type, Hashtable map)
        {
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string sql = "SELECT property_id, COUNT(*) FROM " + table_ + " WHERE current_user_id=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
                sql += allocDateWhere(b, e, cmd);
                if (property_id > 0)
                {
                    sql += " AND property_id=@property_id";
                    cmd.Parameters.AddWithValue("@property_id", property_id);
                }
                if (status_id > 0)
                {
                    sql += " AND status=@status";
                    cmd.Parameters.AddWithValue("@status", status_id);
                }
                if (rcontact_type >= 0)
                {
                    sql += " AND rcontact_type=@rcontact_type";
                    cmd.Parameters.AddWithValue("@rcontact_type", rcontact_type);
                }
                sql += " GROUP BY property_id";
                cmd.CommandText = sql;
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    int id = reader.GetInt32(0);
                    if (id < 0) id = 0;
                    int count = Convert.ToInt32(reader.GetInt64(1));
                    map[id] = (map.ContainsKey(id) ? (int)map[id] : 0) + count;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.loge("CustomerNewDB.searchStat: " + ex.Message);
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

        /// <summary>
        /// 多个部门的员工按客户状态计数：out[user_id] = Dictionary&lt;status_id,数量&gt;（状态未设置的计在-1下）
        /// groups为空时不限部门
        /// </summary>
        public void searchStatInAmountStat(List<int> groups, string b, string e, int status_id, int property_id, int rcontact_type, Hashtable map)
        {
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string sql = "SELECT current_user_id, status, COUNT(*) FROM " + table_ + " WHERE current_user_id>0";
                if (groups != null && groups.Count > 0)
                {
                    sql += " AND FIND_IN_SET(group_id, @groups)";
                    cmd.Parameters.AddWithValue("@groups", string.Join(",", groups));
                }
                sql += allocDateWhere(b, e, cmd);
                if (property_id > 0)
                {
                    sql += " AND property_id=@property_id";
                    cmd.Parameters.AddWithValue("@property_id", property_id);
                }
                if (status_id > 0)
                {
                    sql += " AND status=@status";
                    cmd.Parameters.AddWithValue("@status", status_id);
                }
                if (rcontact_type >= 0)
                {
                    sql += " AND rcontact_type=@rcontact_type";
                    cmd.Parameters.AddWithValue("@rcontact_type", rcontact_type);
                }
                sql += " GROUP BY current_user_id, status";
                cmd.CommandText = sql;
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    int user_id = reader.GetInt32(0);
                    int status = reader.GetInt32(1);
                    if (status <= 0) status = -1;
                    int count = Convert.ToInt32(reader.GetInt64(2));
                    Dictionary<int, int> user_count = map[user_id] as Dictionary<int, int>;
                    if (user_count == null)
                    {
                        user_count = new Dictionary<int, int>();
                        map[user_id] = user_count;
                    }
                    int old = 0;
                    user_count.TryGetValue(status, out old);
                    user_count[status] = old + count;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.loge("CustomerNewDB.searchStatInAmountStat: " + ex.Message);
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

        /// <summary>
        /// 员工名下是微信好友的客户数
        /// </summary>
        public int searchIsWeixinCountByUserID(int user_id)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " WHERE current_user_id=@user_id AND is_weixin=1", conn);
                cmd.Parameters.AddWithValue("@user_id", user_id);
                ret = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.loge("CustomerNewDB.searchIsWeixinCountByUserID: " + ex.Message);
                ret = -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return ret;
        }
    }
}
