using System;
using System.Collections.Generic;
using System.Reflection;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 微信聊天记录的查询。原来查Solr索引，这里没有Solr服务器，直接读MySQL的weixin_message表
    /// （列同WeixinMessageInfo；rcontact_id是weixin_rcontact中的好友，好友的customer_id是对应的客户）
    /// </summary>
    public class WeixinMessageSolrDAO
    {
        private static String table_ = Tools.getConfusionTableName("weixin_message");
        private static String rcontact_table_ = Tools.getConfusionTableName("weixin_rcontact");

        private static WeixinMessageSolrDAO inst;
        private static readonly object inst_lock = new object();

        public static WeixinMessageSolrDAO getInst()
        {
            lock (inst_lock)
            {
                if (inst == null)
                    inst = new WeixinMessageSolrDAO();
                return inst;
            }
        }

        private WeixinMessageSolrDAO() { }

        /// <summary>
        /// 与某客户（他作为好友的所有工作微信）的聊天记录，新的在前。keyword为空时不按内容过滤；
        /// page_size每页条数，page从0开始的页号
        /// </summary>
        public void search_customer_history(List<WeixinMessageInfo> list, int customer_id, string keyword, int page_size, int page)
        {
            if (page_size <= 0)
                return;
            if (page < 0)
                page = 0;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                string sql = "SELECT m.*, DATE_FORMAT(m.create_time,'%Y-%m-%d %H:%i:%s') AS create_time_text FROM " + table_ + " m WHERE m.rcontact_id IN (SELECT r.id FROM "
                    + rcontact_table_ + " r WHERE r.customer_id=@customer_id)";
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                if (!Tools.isNull(keyword))
                {
                    sql += " AND m.content LIKE @keyword";
                    myCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
                }
                sql += " ORDER BY m.create_time DESC, m.id DESC LIMIT @offset,@ps";
                myCommand.Parameters.AddWithValue("@offset", (long)page * page_size);
                myCommand.Parameters.AddWithValue("@ps", page_size);
                myCommand.CommandText = sql;

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    WeixinMessageInfo info = new WeixinMessageInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinMessageSolrDAO.search_customer_history", ex);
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
        /// 把一行的各列按名字填入WeixinMessageInfo的同名属性；create_time取"yyyy-MM-dd HH:mm:ss"文本
        /// </summary>
        private static void supply(MySqlDataReader reader, WeixinMessageInfo info)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string name = reader.GetName(i);
                object o = reader.GetValue(i);
                if (name.Equals("create_time_text", StringComparison.OrdinalIgnoreCase))
                {
                    info.create_time = (o is DBNull) ? "" : o.ToString();
                    continue;
                }
                if (name.Equals("create_time", StringComparison.OrdinalIgnoreCase))
                    continue;
                PropertyInfo p = typeof(WeixinMessageInfo).GetProperty(name.ToLower());
                if (p == null || !p.CanWrite)
                    continue;
                try
                {
                    if (p.PropertyType == typeof(string))
                        p.SetValue(info, (o is DBNull) ? "" : o.ToString(), null);
                    else if (p.PropertyType == typeof(int))
                        p.SetValue(info, (o is DBNull) ? 0 : Convert.ToInt32(o), null);
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// 聊天记录搜索：groups部门（空不限），user_id>0按员工，text匹配内容，customer_id>0按客户，customer_wx匹配客户昵称/备注名/微信号，
        /// uins员工微信（空不限），category未用（-1），begin..end消息时间，status 0群消息 1个人消息 -1不限，msg_type/directs -1不限
        /// </summary>
        private static string searchWhere(List<int> groups, int user_id, string text, int customer_id, string customer_wx, List<string> uins,
            DateTime begin, DateTime end, int status, int msg_type, int directs, MySqlCommand cmd)
        {
            string where = " WHERE m.create_time>=@begin AND m.create_time<=@end";
            cmd.Parameters.AddWithValue("@begin", begin);
            cmd.Parameters.AddWithValue("@end", end);
            if (groups != null && groups.Count > 0)
            {
                where += " AND FIND_IN_SET(m.group_id, @groups)";
                cmd.Parameters.AddWithValue("@groups", string.Join(",", groups));
            }
            if (user_id > 0)
            {
                where += " AND m.user_id=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
            }
            if (!Tools.isNull(text))
            {
                where += " AND m.content LIKE @text";
                cmd.Parameters.AddWithValue("@text", "%" + text.Trim() + "%");
            }
            if (customer_id > 0)
            {
                where += " AND r.customer_id=@customer_id";
                cmd.Parameters.AddWithValue("@customer_id", customer_id);
            }
            if (!Tools.isNull(customer_wx))
            {
                where += " AND (r.nick_name LIKE @customer_wx OR r.content LIKE @customer_wx OR r.alias LIKE @customer_wx)";
                cmd.Parameters.AddWithValue("@customer_wx", "%" + customer_wx.Trim() + "%");
            }
            if (uins != null && uins.Count > 0)
            {
                where += " AND FIND_IN_SET(m.uin, @uins)";
                cmd.Parameters.AddWithValue("@uins", string.Join(",", uins));
            }
            if (status == 0)
                where += " AND (m.from_username LIKE '%@@%' OR m.to_username LIKE '%@@%')";
            else if (status == 1)
                where += " AND m.from_username NOT LIKE '%@@%' AND m.to_username NOT LIKE '%@@%'";
            if (msg_type >= 0)
            {
                where += " AND m.msg_type=@msg_type";
                cmd.Parameters.AddWithValue("@msg_type", msg_type);
            }
            if (directs >= 0)
            {
                where += " AND m.directs=@directs";
                cmd.Parameters.AddWithValue("@directs", directs);
            }
            return where;
        }

        /// <summary>
        /// 一页聊天记录填入list（新的在前），返回符合条件的总条数
        /// </summary>
        public int search_weixin(List<int> groups, int user_id, string text, int customer_id, string customer_wx, List<string> uins, int category,
            DateTime begin, DateTime end, List<WeixinMessageInfo> list, int status, int msg_type, int directs, int ps, int p)
        {
            int total = 0;
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string from = " FROM " + table_ + " m LEFT JOIN " + rcontact_table_ + " r ON r.id=m.rcontact_id"
                    + searchWhere(groups, user_id, text, customer_id, customer_wx, uins, begin, end, status, msg_type, directs, cmd);
                cmd.CommandText = "SELECT COUNT(*)" + from;
                total = Convert.ToInt32(cmd.ExecuteScalar());
                if (total > 0 && ps > 0)
                {
                    if (p < 0)
                        p = 0;
                    cmd.CommandText = "SELECT m.*, DATE_FORMAT(m.create_time,'%Y-%m-%d %H:%i:%s') AS create_time_text, IFNULL(r.nick_name,'') AS customer_nick_name, IFNULL(r.content,'') AS customer_remarkname"
                        + from + " ORDER BY m.create_time DESC, m.id DESC LIMIT @offset,@ps";
                    cmd.Parameters.AddWithValue("@offset", (long)p * ps);
                    cmd.Parameters.AddWithValue("@ps", ps);
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        WeixinMessageInfo info = new WeixinMessageInfo();
                        supply(reader, info);
                        list.Add(info);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinMessageSolrDAO.search_weixin", ex);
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
            return total;
        }

        /// <summary>
        /// 按id读一条聊天记录（含客户昵称/备注名）；找到返回true
        /// </summary>
        public bool get(int id, WeixinMessageInfo info)
        {
            bool found = false;
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT m.*, DATE_FORMAT(m.create_time,'%Y-%m-%d %H:%i:%s') AS create_time_text, IFNULL(r.nick_name,'') AS customer_nick_name, IFNULL(r.content,'') AS customer_remarkname FROM "
                    + table_ + " m LEFT JOIN " + rcontact_table_ + " r ON r.id=m.rcontact_id WHERE m.id=@id", conn);
                cmd.Parameters.AddWithValue("@id", id);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    supply(reader, info);
                    found = true;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinMessageSolrDAO.get", ex);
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
                AppLog.log("WeixinMessageSolrDAO.delete", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return ret;
        }

        /// <summary>
        /// 删除直接写入MySQL，无须再提交（保留Solr时的调用方式）
        /// </summary>
        public void commit()
        {
        }

        /// <summary>
        /// 微信客户端保存一条消息，返回新编号，出错返回-1；create_time为"yyyy-MM-dd HH:mm:ss"（空为当前时间）
        /// </summary>
        public int add(WeixinMessageInfo info)
        {
            DateTime t;
            if (!DateTime.TryParse(info.create_time, out t))
                t = DateTime.Now;
            return WeixinDBExec.insert("WeixinMessageSolrDAO.add", "INSERT INTO " + table_
                + " (msg_id,from_username,to_username,msg_type,app_msg_type,content,status,img_status,create_time,create_time_stamp,voice_length,play_length,file_name,file_size,media_id,url,"
                + "user_id,group_id,uin,rcontact_id,from_group_member_show_name,from_group_member_uin,directs,img_height,img_width)"
                + " VALUES (@msg_id,@from_username,@to_username,@msg_type,@app_msg_type,@content,@status,@img_status,@create_time,@create_time_stamp,@voice_length,@play_length,@file_name,@file_size,@media_id,@url,"
                + "@user_id,@group_id,@uin,@rcontact_id,@from_group_member_show_name,@from_group_member_uin,@directs,@img_height,@img_width)",
                "@msg_id", info.msg_id, "@from_username", info.from_username, "@to_username", info.to_username, "@msg_type", info.msg_type,
                "@app_msg_type", info.app_msg_type, "@content", info.content, "@status", info.status, "@img_status", info.img_status,
                "@create_time", t, "@create_time_stamp", ((long)(t.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                "@voice_length", info.voice_length, "@play_length", info.play_length, "@file_name", info.file_name, "@file_size", info.file_size,
                "@media_id", info.media_id, "@url", info.url, "@user_id", info.user_id, "@group_id", info.group_id, "@uin", info.uin,
                "@rcontact_id", info.rcontact_id, "@from_group_member_show_name", info.from_group_member_show_name,
                "@from_group_member_uin", info.from_group_member_uin, "@directs", info.directs, "@img_height", info.img_height, "@img_width", info.img_width);
        }

        /// <summary>
        /// 员工微信uin的一条消息（按微信的消息号msg_id）；找到返回true
        /// </summary>
        public bool getByMsgId(string msg_id, string uin, WeixinMessageInfo info)
        {
            return WeixinDBExec.query("WeixinMessageSolrDAO.getByMsgId", "SELECT m.*, DATE_FORMAT(m.create_time,'%Y-%m-%d %H:%i:%s') AS create_time_text FROM " + table_
                + " m WHERE m.uin=@uin AND m.msg_id=@msg_id ORDER BY m.id LIMIT 1",
                delegate(MySqlDataReader reader) { supply(reader, info); }, "@uin", uin, "@msg_id", msg_id) > 0;
        }

        /// <summary>
        /// 员工微信uin与好友rcontact_id的聊天记录条数
        /// </summary>
        public int getTotalCount(int rcontact_id, string uin)
        {
            int count = 0;
            WeixinDBExec.query("WeixinMessageSolrDAO.getTotalCount", "SELECT COUNT(*) AS n FROM " + table_ + " m WHERE m.rcontact_id=@rcontact_id AND m.uin=@uin",
                delegate(MySqlDataReader reader) { count = Convert.ToInt32(reader["n"]); }, "@rcontact_id", rcontact_id, "@uin", uin);
            return count;
        }

        /// <summary>
        /// 员工微信uin与好友rcontact_id的聊天记录第page页（从0开始，旧的在前），每页page_size条
        /// </summary>
        public void search_history(List<WeixinMessageInfo> list, int rcontact_id, string uin, int page_size, int page)
        {
            if (page_size <= 0 || page < 0)
                return;
            WeixinDBExec.query("WeixinMessageSolrDAO.search_history", "SELECT m.*, DATE_FORMAT(m.create_time,'%Y-%m-%d %H:%i:%s') AS create_time_text FROM " + table_
                + " m WHERE m.rcontact_id=@rcontact_id AND m.uin=@uin ORDER BY m.create_time, m.id LIMIT @offset,@ps",
                delegate(MySqlDataReader reader)
                {
                    WeixinMessageInfo info = new WeixinMessageInfo();
                    supply(reader, info);
                    list.Add(info);
                }, "@rcontact_id", rcontact_id, "@uin", uin, "@offset", (long)page * page_size, "@ps", page_size);
        }

        /// <summary>
        /// 与某好友最近的count条消息，旧的在前
        /// </summary>
        public void getLastByRcontact(int rcontact_id, string uin, int count, List<WeixinMessageInfo> list)
        {
            WeixinDBExec.query("WeixinMessageSolrDAO.getLastByRcontact", "SELECT m.*, DATE_FORMAT(m.create_time,'%Y-%m-%d %H:%i:%s') AS create_time_text FROM " + table_
                + " m WHERE m.rcontact_id=@rcontact_id AND m.uin=@uin ORDER BY m.create_time DESC, m.id DESC LIMIT @count",
                delegate(MySqlDataReader reader)
                {
                    WeixinMessageInfo info = new WeixinMessageInfo();
                    supply(reader, info);
                    list.Insert(0, info);
                }, "@rcontact_id", rcontact_id, "@uin", uin, "@count", count);
        }
    }
}
