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
    }
}
