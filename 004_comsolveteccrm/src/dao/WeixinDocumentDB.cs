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
    }
}
