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
    /// 工作微信的好友表weixin_rcontact（owner_uin是好友所属的工作微信）
    /// </summary>
    public class WeixinRcontactDB
    {
        private static String table_ = Tools.getConfusionTableName("weixin_rcontact");

        public WeixinRcontactDB() { }

        /// <summary>
        /// 客户是哪个工作微信的好友（最近加的一个），不是好友时返回""
        /// </summary>
        public string get_OwnerUin_ByCustomerId(int customer_id)
        {
            string uin = "";
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT owner_uin FROM " + table_ + " WHERE customer_id=@customer_id ORDER BY id DESC LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    uin = o.ToString();
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinRcontactDB.get_OwnerUin_ByCustomerId", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return uin;
        }

        /// <summary>
        /// 微信联系人的公共条件（部门、员工、员工微信号、联系人类型）；r为weixin_rcontact的别名
        /// </summary>
        private static string statWhere(List<int> groups, int user_id, string uin, int rcontact_type, MySqlCommand cmd)
        {
            string where = " WHERE 1=1";
            if (groups != null && groups.Count > 0)
            {
                where += " AND FIND_IN_SET(r.group_id, @groups)";
                cmd.Parameters.AddWithValue("@groups", string.Join(",", groups));
            }
            if (user_id > 0)
            {
                where += " AND r.user_id=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
            }
            if (!Tools.isNull(uin))
            {
                where += " AND r.owner_uin=@uin";
                cmd.Parameters.AddWithValue("@uin", uin);
            }
            if (rcontact_type >= 0)
            {
                where += " AND r.rcontact_type=@rcontact_type";
                cmd.Parameters.AddWithValue("@rcontact_type", rcontact_type);
            }
            return where;
        }

        /// <summary>
        /// 每个员工微信号的联系人数：map[owner_uin] = (int)数量
        /// begin/end为"yyyy-MM-dd HH:mm"的添加时间范围，null不限时间
        /// </summary>
        public void searchStat(List<int> groups, int user_id, string uin, int rcontact_type, string begin, string end, Hashtable map)
        {
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string sql = "SELECT r.owner_uin, COUNT(*) FROM " + table_ + " r" + statWhere(groups, user_id, uin, rcontact_type, cmd) + " AND r.owner_uin<>''";
                if (!Tools.isNull(begin))
                {
                    sql += " AND r.create_time>=@begin";
                    cmd.Parameters.AddWithValue("@begin", Convert.ToDateTime(begin));
                }
                if (!Tools.isNull(end))
                {
                    sql += " AND r.create_time<=@end";
                    cmd.Parameters.AddWithValue("@end", Convert.ToDateTime(end));
                }
                cmd.CommandText = sql + " GROUP BY r.owner_uin";
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    map[reader.GetString(0)] = Convert.ToInt32(reader.GetInt64(1));
                }
            }
            catch (System.Exception ex)
            {
                AppLog.loge("WeixinRcontactDB.searchStat: " + ex.Message);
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
        /// 微信进粉统计：添加时间在start..stop（"yyyy-MM-dd"，含当天）内的联系人按周期计数
        /// stat_field_id为周期编码（年；年*100+(月+10)；年*10000+(月+10)*100+(日+10)；年*1000000+(月+10)*10000+(日+10)*100+(时+10)）
        /// property_id大于0时只统计该客户分类的联系人（按联系人对应的客户）
        /// </summary>
        public void weixinSearchStat(string start, string stop, List<int> groups, int user_id, string uin, int property_id, int rcontact_type, AnalyseCycle cycle, StatSum sum, List<CustomerGraphInfo> list)
        {
            string f = "r.create_time";
            string period;
            switch (cycle)
            {
                case AnalyseCycle.YEAR_STAT_KIND:
                    period = "YEAR(" + f + ")";
                    break;
                case AnalyseCycle.DAY_STAT_KIND:
                    period = "(YEAR(" + f + ")*10000+(MONTH(" + f + ")+10)*100+DAY(" + f + ")+10)";
                    break;
                case AnalyseCycle.HOUR_STAT_KIND:
                    period = "(YEAR(" + f + ")*1000000+(MONTH(" + f + ")+10)*10000+(DAY(" + f + ")+10)*100+HOUR(" + f + ")+10)";
                    break;
                default:
                    period = "(YEAR(" + f + ")*100+MONTH(" + f + ")+10)";
                    break;
            }
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string sql = "SELECT " + period + " AS stat_field_id, COUNT(*) FROM " + table_ + " r";
                if (property_id > 0)
                {
                    sql += " JOIN " + Tools.getConfusionTableName("customer") + " c ON c.customer_id=r.customer_id";
                }
                sql += statWhere(groups, user_id, uin, rcontact_type, cmd) + " AND r.create_time IS NOT NULL";
                if (property_id > 0)
                {
                    sql += " AND c.property_id=@property_id";
                    cmd.Parameters.AddWithValue("@property_id", property_id);
                }
                if (!Tools.isNull(start))
                {
                    sql += " AND r.create_time>=@start";
                    cmd.Parameters.AddWithValue("@start", Convert.ToDateTime(start).Date);
                }
                if (!Tools.isNull(stop))
                {
                    sql += " AND r.create_time<@stop";
                    cmd.Parameters.AddWithValue("@stop", Convert.ToDateTime(stop).Date.AddDays(1));
                }
                cmd.CommandText = sql + " GROUP BY stat_field_id ORDER BY stat_field_id";
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    CustomerGraphInfo info = new CustomerGraphInfo();
                    info.stat_field_id = Convert.ToInt32(reader.GetValue(0));
                    info.sum = Convert.ToInt64(reader.GetValue(1));
                    info.sum_field = info.sum.ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.loge("WeixinRcontactDB.weixinSearchStat: " + ex.Message);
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
        /// 联系人搜索条件：condition匹配昵称或备注名，owner_uin员工微信（空不限），rcontact_type -1不限，
        /// 创建时间from..to（"yyyy-MM-dd HH:mm"，空不限），groups部门（空不限），user_id>0时按员工
        /// </summary>
        private static string searchWhere(string condition, string owner_uin, int rcontact_type, string from, string to, List<int> groups, int user_id, MySqlCommand cmd)
        {
            string where = " WHERE 1=1";
            if (!Tools.isNull(condition))
            {
                where += " AND (nick_name LIKE @condition OR content LIKE @condition)";
                cmd.Parameters.AddWithValue("@condition", "%" + condition.Trim() + "%");
            }
            if (!Tools.isNull(owner_uin))
            {
                where += " AND owner_uin=@owner_uin";
                cmd.Parameters.AddWithValue("@owner_uin", owner_uin);
            }
            if (rcontact_type >= 0)
            {
                where += " AND rcontact_type=@rcontact_type";
                cmd.Parameters.AddWithValue("@rcontact_type", rcontact_type);
            }
            if (!Tools.isNull(from))
            {
                where += " AND create_time>=@from";
                cmd.Parameters.AddWithValue("@from", Convert.ToDateTime(from));
            }
            if (!Tools.isNull(to))
            {
                where += " AND create_time<=@to";
                cmd.Parameters.AddWithValue("@to", Convert.ToDateTime(to));
            }
            if (groups != null && groups.Count > 0)
            {
                where += " AND FIND_IN_SET(group_id, @groups)";
                cmd.Parameters.AddWithValue("@groups", string.Join(",", groups));
            }
            if (user_id > 0)
            {
                where += " AND user_id=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
            }
            return where;
        }

        public int searchCount(string condition, string owner_uin, int rcontact_type, string from, string to, List<int> groups, int user_id)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + searchWhere(condition, owner_uin, rcontact_type, from, to, groups, user_id, cmd);
                count = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinRcontactDB.searchCount", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return count;
        }

        public void search(string condition, string owner_uin, int rcontact_type, string from, string to, List<int> groups, int user_id, List<WeixinRcontactInfo> list, int ps, int p)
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
                cmd.CommandText = "SELECT * FROM " + table_ + searchWhere(condition, owner_uin, rcontact_type, from, to, groups, user_id, cmd)
                    + " ORDER BY create_time DESC, id DESC LIMIT @offset,@ps";
                cmd.Parameters.AddWithValue("@offset", (long)p * ps);
                cmd.Parameters.AddWithValue("@ps", ps);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    WeixinRcontactInfo info = new WeixinRcontactInfo();
                    WeixinDataFill.fill(reader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinRcontactDB.search", ex);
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

        public int delete(int id)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("DELETE FROM " + table_ + " WHERE id=@id", conn);
                cmd.Parameters.AddWithValue("@id", id);
                ret = cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinRcontactDB.delete", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return ret;
        }

        /// <summary>
        /// 按id读一个联系人到info；找到返回true
        /// </summary>
        public bool get(int id, WeixinRcontactInfo info)
        {
            bool found = false;
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT * FROM " + table_ + " WHERE id=@id", conn);
                cmd.Parameters.AddWithValue("@id", id);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    WeixinDataFill.fill(reader, info);
                    found = true;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinRcontactDB.get", ex);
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
            return found;
        }

        /// <summary>
        /// 微信客户端保存一个联系人，返回新编号，出错返回-1
        /// </summary>
        public int add(WeixinRcontactInfo info)
        {
            return WeixinDBExec.insert("WeixinRcontactDB.add", "INSERT INTO " + table_
                + " (owner_uin,uin,user_name,nick_name,content,alias,customer_id,user_id,group_id,create_time,rcontact_type,province,city,signature,sex,attr_status,verify_flag,is_effective)"
                + " VALUES (@owner_uin,@uin,@user_name,@nick_name,@content,@alias,@customer_id,@user_id,@group_id,NOW(),@rcontact_type,@province,@city,@signature,@sex,@attr_status,@verify_flag,@is_effective)",
                "@owner_uin", info.owner_uin, "@uin", info.uin, "@user_name", info.user_name, "@nick_name", info.nick_name,
                "@content", info.content, "@alias", info.alias, "@customer_id", info.customer_id, "@user_id", info.user_id,
                "@group_id", info.group_id, "@rcontact_type", info.rcontact_type, "@province", info.province, "@city", info.city,
                "@signature", info.signature, "@sex", info.sex, "@attr_status", info.attr_status.ToString(), "@verify_flag", info.verify_flag,
                "@is_effective", info.is_effective);
        }

        /// <summary>
        /// 改联系人的名字、备注、别名等（微信客户端同步时），成功返回0
        /// </summary>
        public int update(WeixinRcontactInfo info)
        {
            int ret = WeixinDBExec.execute("WeixinRcontactDB.update", "UPDATE " + table_
                + " SET uin=@uin,user_name=@user_name,nick_name=@nick_name,content=@content,alias=@alias,province=@province,city=@city,signature=@signature,attr_status=@attr_status WHERE id=@id",
                "@uin", info.uin, "@user_name", info.user_name, "@nick_name", info.nick_name, "@content", info.content, "@alias", info.alias,
                "@province", info.province, "@city", info.city, "@signature", info.signature, "@attr_status", info.attr_status.ToString(), "@id", info.id);
            return ret < 0 ? -1 : 0;
        }

        /// <summary>
        /// 某员工微信的全部联系人（含对应客户的属性）
        /// </summary>
        public int getAllByOwnerUin(string owner_uin, List<WeixinRcontactInfo> list)
        {
            int n = WeixinDBExec.query("WeixinRcontactDB.getAllByOwnerUin", "SELECT r.*, IFNULL(c.property_id,0) AS property_id FROM " + table_ + " r LEFT JOIN "
                + Tools.getConfusionTableName("customer") + " c ON c.customer_id=r.customer_id WHERE r.owner_uin=@owner_uin ORDER BY r.id",
                delegate(MySqlDataReader reader)
                {
                    WeixinRcontactInfo info = new WeixinRcontactInfo();
                    WeixinDataFill.fill(reader, info);
                    list.Add(info);
                }, "@owner_uin", owner_uin);
            return n < 0 ? -1 : 0;
        }

        /// <summary>
        /// 是某客户的微信联系人（有多个时取最新的），找到返回true
        /// </summary>
        public bool getByCustomerId(int customer_id, WeixinRcontactInfo info)
        {
            return WeixinDBExec.query("WeixinRcontactDB.getByCustomerId", "SELECT * FROM " + table_ + " WHERE customer_id=@customer_id ORDER BY id DESC LIMIT 1",
                delegate(MySqlDataReader reader) { WeixinDataFill.fill(reader, info); }, "@customer_id", customer_id) > 0;
        }

        /// <summary>
        /// 别名（微信号）为alias的联系人，各员工微信的都有
        /// </summary>
        public void getListByAlias(string alias, List<WeixinRcontactInfo> list)
        {
            WeixinDBExec.query("WeixinRcontactDB.getListByAlias", "SELECT * FROM " + table_ + " WHERE alias=@alias ORDER BY id",
                delegate(MySqlDataReader reader)
                {
                    WeixinRcontactInfo info = new WeixinRcontactInfo();
                    WeixinDataFill.fill(reader, info);
                    list.Add(info);
                }, "@alias", alias);
        }

        public int updateNickName(int id, string nick_name)
        {
            return updateColumn("nick_name", id, nick_name);
        }

        //备注名
        public int updateContent(int id, string content)
        {
            return updateColumn("content", id, content);
        }

        public int updateCustomerId(int id, int customer_id)
        {
            return updateColumn("customer_id", id, customer_id);
        }

        public int updateBlack(int id, int is_black)
        {
            return updateColumn("is_black", id, is_black);
        }

        private int updateColumn(string column, int id, object value)
        {
            int ret = WeixinDBExec.execute("WeixinRcontactDB.update " + column, "UPDATE " + table_ + " SET " + column + "=@value WHERE id=@id", "@value", value, "@id", id);
            return ret < 0 ? -1 : 0;
        }

        public int updateEffective(List<int> ids, int is_effective)
        {
            return updateColumn("is_effective", ids, is_effective);
        }

        public int updateRcontactType(List<int> ids, int rcontact_type)
        {
            return updateColumn("rcontact_type", ids, rcontact_type);
        }

        private int updateColumn(string column, List<int> ids, int value)
        {
            if (ids == null || ids.Count == 0)
                return 0;
            int ret = WeixinDBExec.execute("WeixinRcontactDB.update " + column, "UPDATE " + table_ + " SET " + column + "=@value WHERE FIND_IN_SET(id, @ids)",
                "@value", value, "@ids", WeixinDBExec.idList(ids));
            return ret < 0 ? -1 : 0;
        }

        public int updateProvinceCity(int id, int province_id, int city_id)
        {
            int ret = WeixinDBExec.execute("WeixinRcontactDB.updateProvinceCity", "UPDATE " + table_ + " SET province_id=@province_id,city_id=@city_id WHERE id=@id",
                "@province_id", province_id, "@city_id", city_id, "@id", id);
            return ret < 0 ? -1 : 0;
        }

        /// <summary>
        /// 某员工微信拉黑的联系人编号
        /// </summary>
        public void getBlackIds(string owner_uin, List<int> ids)
        {
            WeixinDBExec.query("WeixinRcontactDB.getBlackIds", "SELECT id FROM " + table_ + " WHERE owner_uin=@owner_uin AND is_black=1",
                delegate(MySqlDataReader reader) { ids.Add(Convert.ToInt32(reader["id"])); }, "@owner_uin", owner_uin);
        }
    }
}
