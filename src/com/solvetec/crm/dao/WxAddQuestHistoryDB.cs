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
    /// 微信加好友请求（进粉请求）记录：uin为收到请求的员工微信号
    /// </summary>
    public class WxAddQuestHistoryDB
    {
        private static String table_ = Tools.getConfusionTableName("wx_add_quest_history");

        public WxAddQuestHistoryDB() { }

        /// <summary>
        /// 进粉请求统计：请求时间在b..e（"yyyy-MM-dd"，含当天）内，按部门、员工、微信号和时间段（年份、1-12月、1-31日、0-23时）计数
        /// agree：-1不限，0未同意，1已同意
        /// </summary>
        public void weixinSearchStat(string b, string e, List<int> groups, int user_id, string uin, int agree, AnalyseCycle cycle, List<WeixinGraphInfo> list)
        {
            string slot;
            switch (cycle)
            {
                case AnalyseCycle.YEAR_STAT_KIND:
                    slot = "YEAR(create_time)";
                    break;
                case AnalyseCycle.DAY_STAT_KIND:
                    slot = "DAY(create_time)";
                    break;
                case AnalyseCycle.HOUR_STAT_KIND:
                    slot = "HOUR(create_time)";
                    break;
                default:
                    slot = "MONTH(create_time)";
                    break;
            }
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string sql = "SELECT group_id, user_id, uin, " + slot + " AS time_slot, COUNT(*) FROM " + table_ + " WHERE create_time IS NOT NULL";
                if (!Tools.isNull(b))
                {
                    sql += " AND create_time>=@b";
                    cmd.Parameters.AddWithValue("@b", Convert.ToDateTime(b).Date);
                }
                if (!Tools.isNull(e))
                {
                    sql += " AND create_time<@e";
                    cmd.Parameters.AddWithValue("@e", Convert.ToDateTime(e).Date.AddDays(1));
                }
                if (groups != null && groups.Count > 0)
                {
                    sql += " AND FIND_IN_SET(group_id, @groups)";
                    cmd.Parameters.AddWithValue("@groups", string.Join(",", groups));
                }
                if (user_id > 0)
                {
                    sql += " AND user_id=@user_id";
                    cmd.Parameters.AddWithValue("@user_id", user_id);
                }
                if (!Tools.isNull(uin))
                {
                    sql += " AND uin=@uin";
                    cmd.Parameters.AddWithValue("@uin", uin);
                }
                if (agree >= 0)
                {
                    sql += " AND is_agree=@agree";
                    cmd.Parameters.AddWithValue("@agree", agree);
                }
                cmd.CommandText = sql + " GROUP BY group_id, user_id, uin, time_slot ORDER BY time_slot";
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    WeixinGraphInfo info = new WeixinGraphInfo();
                    info.group_id = reader.GetInt32(0);
                    info.user_id = reader.GetInt32(1);
                    info.uin = reader.GetString(2);
                    info.time_slot = Convert.ToInt32(reader.GetValue(3));
                    info.sum = Convert.ToInt32(reader.GetInt64(4));
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.loge("WxAddQuestHistoryDB.weixinSearchStat: " + ex.Message);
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
        /// key匹配昵称、微信号或验证消息（null不限）；groups部门（空不限），user_id>0按员工，uins员工微信（空不限），
        /// is_agree -1不限；t1..t2请求时间"yyyy-MM-dd HH:mm:ss"，agree1..agree2同意时间"yyyy-MM-dd HH:mm"（""不限）
        /// </summary>
        private static string searchWhere(string key, List<int> groups, int user_id, List<string> uins, int is_agree, string t1, string t2, string agree1, string agree2, MySqlCommand cmd)
        {
            string where = " WHERE 1=1";
            if (!Tools.isNull(key))
            {
                where += " AND (nick_name LIKE @key OR alias LIKE @key OR content LIKE @key)";
                cmd.Parameters.AddWithValue("@key", "%" + key.Trim() + "%");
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
            if (uins != null && uins.Count > 0)
            {
                where += " AND FIND_IN_SET(uin, @uins)";
                cmd.Parameters.AddWithValue("@uins", string.Join(",", uins));
            }
            if (is_agree >= 0)
            {
                where += " AND is_agree=@is_agree";
                cmd.Parameters.AddWithValue("@is_agree", is_agree);
            }
            if (!Tools.isNull(t1))
            {
                where += " AND create_time>=@t1";
                cmd.Parameters.AddWithValue("@t1", Convert.ToDateTime(t1));
            }
            if (!Tools.isNull(t2))
            {
                where += " AND create_time<=@t2";
                cmd.Parameters.AddWithValue("@t2", Convert.ToDateTime(t2));
            }
            if (!Tools.isNull(agree1))
            {
                where += " AND agree_time>=@agree1";
                cmd.Parameters.AddWithValue("@agree1", Convert.ToDateTime(agree1));
            }
            if (!Tools.isNull(agree2))
            {
                where += " AND agree_time<=@agree2";
                cmd.Parameters.AddWithValue("@agree2", Convert.ToDateTime(agree2));
            }
            return where;
        }

        public int searchCount(string key, List<int> groups, int user_id, List<string> uins, int is_agree, string t1, string t2, string agree1, string agree2)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + searchWhere(key, groups, user_id, uins, is_agree, t1, t2, agree1, agree2, cmd);
                count = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("WxAddQuestHistoryDB.searchCount", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return count;
        }

        public void search(string key, List<int> groups, int user_id, List<string> uins, int is_agree, string t1, string t2, string agree1, string agree2, List<WxAddQuestHistoryInfo> list, int ps, int p)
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
                cmd.CommandText = "SELECT * FROM " + table_ + searchWhere(key, groups, user_id, uins, is_agree, t1, t2, agree1, agree2, cmd)
                    + " ORDER BY create_time DESC, id DESC LIMIT @offset,@ps";
                cmd.Parameters.AddWithValue("@offset", (long)p * ps);
                cmd.Parameters.AddWithValue("@ps", ps);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    WxAddQuestHistoryInfo info = new WxAddQuestHistoryInfo();
                    WeixinDataFill.fill(reader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("WxAddQuestHistoryDB.search", ex);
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
        /// 记下收到的加好友请求（同一员工微信同一请求人只记一次），成功返回0
        /// </summary>
        public int add(WxAddQuestHistoryInfo info)
        {
            int ret = WeixinDBExec.execute("WxAddQuestHistoryDB.add", "INSERT INTO " + table_
                + " (uin,user_name,nick_name,alias,sex,content,province,city,signature,user_id,group_id,is_agree,create_time)"
                + " SELECT @uin,@user_name,@nick_name,@alias,@sex,@content,@province,@city,@signature,@user_id,@group_id,@is_agree,NOW() FROM DUAL"
                + " WHERE NOT EXISTS (SELECT 1 FROM " + table_ + " WHERE uin=@uin AND user_name=@user_name)",
                "@uin", info.uin, "@user_name", info.user_name, "@nick_name", info.nick_name, "@alias", info.alias, "@sex", info.sex,
                "@content", info.content, "@province", info.province, "@city", info.city, "@signature", info.signature,
                "@user_id", info.user_id, "@group_id", info.group_id, "@is_agree", info.is_agree);
            return ret < 0 ? -1 : 0;
        }

        /// <summary>
        /// 请求已通过：改为同意；还没有记录时记下一条已同意的请求
        /// </summary>
        public int agree(WxAddQuestHistoryInfo info)
        {
            int ret = WeixinDBExec.execute("WxAddQuestHistoryDB.agree", "UPDATE " + table_ + " SET is_agree=1,agree_time=NOW() WHERE uin=@uin AND user_name=@user_name",
                "@uin", info.uin, "@user_name", info.user_name);
            if (ret != 0)
                return ret < 0 ? -1 : 0;
            ret = WeixinDBExec.execute("WxAddQuestHistoryDB.agree", "INSERT INTO " + table_
                + " (uin,user_name,nick_name,alias,sex,content,province,city,signature,user_id,group_id,is_agree,create_time,agree_time)"
                + " VALUES (@uin,@user_name,@nick_name,@alias,@sex,@content,@province,@city,@signature,@user_id,@group_id,1,NOW(),NOW())",
                "@uin", info.uin, "@user_name", info.user_name, "@nick_name", info.nick_name, "@alias", info.alias, "@sex", info.sex,
                "@content", info.content, "@province", info.province, "@city", info.city, "@signature", info.signature,
                "@user_id", info.user_id, "@group_id", info.group_id);
            return ret < 0 ? -1 : 0;
        }

        /// <summary>
        /// 新加的好友若有待同意的请求（按请求人或昵称），改为同意；没有请求时不记
        /// </summary>
        public int agreeOnly(string uin, string user_name, string nick_name)
        {
            int ret = WeixinDBExec.execute("WxAddQuestHistoryDB.agreeOnly", "UPDATE " + table_
                + " SET is_agree=1,agree_time=NOW() WHERE uin=@uin AND is_agree=0 AND (user_name=@user_name OR (nick_name<>'' AND nick_name=@nick_name))",
                "@uin", uin, "@user_name", user_name, "@nick_name", nick_name);
            return ret < 0 ? -1 : 0;
        }

        /// <summary>
        /// 请求人已是别的客户（重复客户）
        /// </summary>
        public int updateRepeat(string user_name, string uin)
        {
            int ret = WeixinDBExec.execute("WxAddQuestHistoryDB.updateRepeat", "UPDATE " + table_ + " SET is_repeat=1 WHERE uin=@uin AND user_name=@user_name",
                "@uin", uin, "@user_name", user_name);
            return ret < 0 ? -1 : 0;
        }
    }
}
