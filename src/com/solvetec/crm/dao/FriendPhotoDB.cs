using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 素材图片表friend_photo（图片存放在服务器server_ip的restore_path）
    /// </summary>
    public class FriendPhotoDB
    {
        private static String table_ = Tools.getConfusionTableName("friend_photo");

        public FriendPhotoDB() { }

        /// <summary>
        /// 新增素材图片，成功返回0
        /// </summary>
        public int add(FriendPhotoInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + " (friend_id,server_ip,org_name,restore_path,create_time) VALUES (@friend_id,@server_ip,@org_name,@restore_path,NOW())", conn);
                myCommand.Parameters.AddWithValue("@friend_id", info.friend_id);
                myCommand.Parameters.AddWithValue("@server_ip", info.server_ip == null ? "" : info.server_ip);
                myCommand.Parameters.AddWithValue("@org_name", info.org_name == null ? "" : info.org_name);
                myCommand.Parameters.AddWithValue("@restore_path", info.restore_path == null ? "" : info.restore_path);
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("FriendPhotoDB.add", ex);
                ret = DBError.DB_SQL_EXEC_ERROR;
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return ret;
        }
    }
}
