using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 微信群发历史表weixin_group_send_history
    /// </summary>
    public class GroupSendHistoryDB
    {
        private static String table_ = Tools.getConfusionTableName("weixin_group_send_history");

        public GroupSendHistoryDB() { }

        /// <summary>
        /// 记录一次群发，成功返回0
        /// </summary>
        public int add(GroupSendHistoryInfo info)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("INSERT INTO " + table_ + " (uin,msg_type,content,send_ids,failed_ids,send_count,failed_count,create_time) VALUES (@uin,@msg_type,@content,@send_ids,@failed_ids,@send_count,@failed_count,NOW())", conn);
                cmd.Parameters.AddWithValue("@uin", info.uin ?? "");
                cmd.Parameters.AddWithValue("@msg_type", info.msg_type);
                cmd.Parameters.AddWithValue("@content", info.content ?? "");
                cmd.Parameters.AddWithValue("@send_ids", info.send_ids ?? "");
                cmd.Parameters.AddWithValue("@failed_ids", info.failed_ids ?? "");
                cmd.Parameters.AddWithValue("@send_count", info.send_count);
                cmd.Parameters.AddWithValue("@failed_count", info.failed_count);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("GroupSendHistoryDB.add", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 某微信号的全部群发历史，新的在前
        /// </summary>
        public void getAllRecordByUin(String uin, List<GroupSendHistoryInfo> list)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT id,uin,msg_type,content,send_ids,failed_ids,send_count,failed_count,DATE_FORMAT(create_time,'%Y-%m-%d %H:%i:%s') AS create_time FROM " + table_ + " WHERE uin=@uin ORDER BY id DESC", conn);
                cmd.Parameters.AddWithValue("@uin", uin ?? "");
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        GroupSendHistoryInfo info = new GroupSendHistoryInfo();
                        info.id = Convert.ToInt32(r["id"]);
                        info.uin = r["uin"].ToString();
                        info.msg_type = Convert.ToInt32(r["msg_type"]);
                        info.content = r["content"].ToString();
                        info.send_ids = r["send_ids"].ToString();
                        info.failed_ids = r["failed_ids"].ToString();
                        info.send_count = Convert.ToInt32(r["send_count"]);
                        info.failed_count = Convert.ToInt32(r["failed_count"]);
                        info.create_time = r["create_time"].ToString();
                        list.Add(info);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("GroupSendHistoryDB.getAllRecordByUin", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }
    }
}
