using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 微信消息的媒体文件：员工微信uin + 消息msg_id 对应文件服务器server_ip上的一个文件
    /// </summary>
    public class WeixinDocumentDB
    {
        private static String table_ = Tools.getConfusionTableName("weixin_document");

        public WeixinDocumentDB() { }

        /// <summary>
        /// 读uin的msg_id消息的文件到info；找到返回true（没有时info不变）
        /// </summary>
        public bool get(string uin, string msg_id, WeixinDocumentInfo info)
        {
            bool found = false;
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT * FROM " + table_ + " WHERE uin=@uin AND msg_id=@msg_id ORDER BY id DESC LIMIT 1", conn);
                cmd.Parameters.AddWithValue("@uin", uin ?? "");
                cmd.Parameters.AddWithValue("@msg_id", msg_id ?? "");
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    WeixinDataFill.fill(reader, info);
                    found = true;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinDocumentDB.get", ex);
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
        /// 记下消息的文件放在了文件服务器server_ip上，返回新编号（readweixin.php?id=按它取文件），出错返回-1
        /// </summary>
        public int add(WeixinDocumentInfo info)
        {
            return WeixinDBExec.insert("WeixinDocumentDB.add", "INSERT INTO " + table_ + " (uin,msg_id,server_ip,file_name,file_size,create_time) VALUES (@uin,@msg_id,@server_ip,@file_name,@file_size,NOW())",
                "@uin", info.uin, "@msg_id", info.msg_id, "@server_ip", info.server_ip, "@file_name", info.file_name, "@file_size", info.file_size);
        }

        public int delete(int id)
        {
            return WeixinDBExec.execute("WeixinDocumentDB.delete", "DELETE FROM " + table_ + " WHERE id=@id", "@id", id) < 0 ? -1 : 0;
        }

        /// <summary>
        /// uin的msg_id消息的文件（新的在前）
        /// </summary>
        public void getByMsgId(string msg_id, string uin, List<WeixinDocumentInfo> list)
        {
            WeixinDBExec.query("WeixinDocumentDB.getByMsgId", "SELECT * FROM " + table_ + " WHERE uin=@uin AND msg_id=@msg_id ORDER BY id DESC",
                delegate(MySqlDataReader reader)
                {
                    WeixinDocumentInfo info = new WeixinDocumentInfo();
                    WeixinDataFill.fill(reader, info);
                    list.Add(info);
                }, "@uin", uin, "@msg_id", msg_id);
        }
    }
}
