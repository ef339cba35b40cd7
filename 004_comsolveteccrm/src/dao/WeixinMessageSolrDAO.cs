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
    }
}
