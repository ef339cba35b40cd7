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

        private static String msg_rcontact_table_ = Tools.getConfusionTableName("weixin_rcontact");
        private static String msg_message_table_ = Tools.getConfusionTableName("weixin_message");

        public bool exist(int customer_id)
        {
            bool exist = false;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " WHERE customer_id=@customer_id", conn);
                cmd.Parameters.AddWithValue("@customer_id", customer_id);
                exist = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerNewDB.exist", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return exist;
        }

        /// <summary>
        /// 在begin..end（"yyyy-MM-dd HH:mm"）内有微信聊天记录的客户（每个客户-微信联系人一行）。
        /// groups客户所属部门（空不限），user_id>0按当前归属员工，customer_id>0按客户，customer匹配客户名/昵称/备注名/微信号，
        /// uins员工微信（空不限），property_id>=0按客户分类
        /// </summary>
        private static string msgCustomerFrom(List<int> groups, int user_id, int customer_id, string customer, List<string> uins, string begin, string end, int property_id, MySqlCommand cmd)
        {
            string sql = " FROM " + table_ + " c JOIN " + msg_rcontact_table_ + " r ON r.customer_id=c.customer_id"
                + " WHERE EXISTS (SELECT 1 FROM " + msg_message_table_ + " m WHERE m.rcontact_id=r.id";
            if (!Tools.isNull(begin))
            {
                sql += " AND m.create_time>=@begin";
                cmd.Parameters.AddWithValue("@begin", Convert.ToDateTime(begin));
            }
            if (!Tools.isNull(end))
            {
                sql += " AND m.create_time<=@end";
                cmd.Parameters.AddWithValue("@end", Convert.ToDateTime(end));
            }
            sql += ")";
            if (groups != null && groups.Count > 0)
            {
                sql += " AND FIND_IN_SET(c.group_id, @groups)";
                cmd.Parameters.AddWithValue("@groups", string.Join(",", groups));
            }
            if (user_id > 0)
            {
                sql += " AND c.current_user_id=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
            }
            if (customer_id > 0)
            {
                sql += " AND c.customer_id=@customer_id";
                cmd.Parameters.AddWithValue("@customer_id", customer_id);
            }
            if (!Tools.isNull(customer))
            {
                sql += " AND (c.customer_name LIKE @customer OR r.nick_name LIKE @customer OR r.content LIKE @customer OR r.alias LIKE @customer)";
                cmd.Parameters.AddWithValue("@customer", "%" + customer.Trim() + "%");
            }
            if (uins != null && uins.Count > 0)
            {
                sql += " AND FIND_IN_SET(r.owner_uin, @uins)";
                cmd.Parameters.AddWithValue("@uins", string.Join(",", uins));
            }
            if (property_id >= 0)
            {
                sql += " AND c.property_id=@property_id";
                cmd.Parameters.AddWithValue("@property_id", property_id);
            }
            return sql;
        }

        public int searchCount(List<int> groups, int user_id, int customer_id, string customer, List<string> uins, string begin, string end, int property_id)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*)" + msgCustomerFrom(groups, user_id, customer_id, customer, uins, begin, end, property_id, cmd);
                count = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerNewDB.searchCount", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return count;
        }

        public void searchCustomer(List<int> groups, int user_id, int customer_id, string customer, List<string> uins, string begin, string end, int property_id,
            List<WeixinMsgCustomerInfo> list, int ps, int p)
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
                cmd.CommandText = "SELECT c.customer_id, c.customer_name, r.nick_name, r.content, r.alias, c.telephone, c.property_id, r.rcontact_type, r.owner_uin,"
                    + " c.current_user_id, c.group_id, DATE_FORMAT(c.reg_date,'%Y-%m-%d %H:%i:%s')"
                    + msgCustomerFrom(groups, user_id, customer_id, customer, uins, begin, end, property_id, cmd)
                    + " ORDER BY c.customer_id DESC, r.id LIMIT @offset,@ps";
                cmd.Parameters.AddWithValue("@offset", (long)p * ps);
                cmd.Parameters.AddWithValue("@ps", ps);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    WeixinMsgCustomerInfo info = new WeixinMsgCustomerInfo();
                    info.CustomerId = reader.GetInt32(0);
                    info.CustomerName = reader.GetString(1);
                    info.NickName = reader.GetString(2);
                    info.RemarkName = reader.GetString(3);
                    info.Alias = reader.GetString(4);
                    info.Telephone = reader.GetString(5);
                    info.PropertyId = reader.GetInt32(6);
                    info.RcontactType = reader.GetInt32(7);
                    info.OwnerUin = reader.GetString(8);
                    info.CurrentUserId = reader.GetInt32(9);
                    info.GroupId = reader.GetInt32(10);
                    info.RegDate = reader.IsDBNull(11) ? "" : reader.GetString(11);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerNewDB.searchCustomer", ex);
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
    }
}
