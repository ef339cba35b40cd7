using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 朋友圈素材表friend_material（label_list存适合的客户分类id，逗号分隔）
    /// </summary>
    public class FriendMaterialDB
    {
        private static String table_ = Tools.getConfusionTableName("friend_material");

        public FriendMaterialDB() { }

        /// <summary>
        /// 读取一条素材，找到返回0
        /// </summary>
        public int get(int id, FriendMaterialInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,content,label_list,source,notes,user_id FROM " + table_ + " where id=@id", conn);
                myCommand.Parameters.AddWithValue("@id", id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    info.id = Convert.ToInt32(myDataReader["id"].ToString());
                    info.content = myDataReader["content"].ToString();
                    info.label_list = myDataReader["label_list"].ToString();
                    info.source = myDataReader["source"].ToString();
                    info.notes = myDataReader["notes"].ToString();
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("FriendMaterialDB.get", ex);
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
            return ret;
        }

        /// <summary>
        /// 新增素材，label_list取自客户分类id列表，成功返回0
        /// </summary>
        public int addIntList(FriendMaterialInfo info, List<int> label_list)
        {
            info.label_list = string.Join(",", label_list);
            return execute("INSERT INTO " + table_ + " (content,label_list,source,notes,user_id,create_time) VALUES (@content,@label_list,@source,@notes,@user_id,NOW())", 0, info);
        }

        /// <summary>
        /// 修改素材，label_list取自客户分类id列表，成功返回0
        /// </summary>
        public int updateIntList(int id, FriendMaterialInfo info, List<int> label_list)
        {
            info.label_list = string.Join(",", label_list);
            return execute("UPDATE " + table_ + " SET content=@content,label_list=@label_list,source=@source,notes=@notes,user_id=@user_id where id=@id", id, info);
        }

        private int execute(string sql, int id, FriendMaterialInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@id", id);
                myCommand.Parameters.AddWithValue("@content", info.content == null ? "" : info.content);
                myCommand.Parameters.AddWithValue("@label_list", info.label_list == null ? "" : info.label_list);
                myCommand.Parameters.AddWithValue("@source", info.source == null ? "" : info.source);
                myCommand.Parameters.AddWithValue("@notes", info.notes == null ? "" : info.notes);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("FriendMaterialDB", ex);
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
