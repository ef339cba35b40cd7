using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工等级表user_level
    /// </summary>
    public class UserLevelDB
    {
        private static String table_ = Tools.getConfusionTableName("user_level");

        public UserLevelDB() { }

        /// <summary>
        /// 获取所有员工等级
        /// </summary>
        public void getAllRecord(List<UserLevelInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT level_id,level_name,alloc_scale,disable_alloc_customer,how_many_days_promote,promote_to_level FROM " + table_ + " ORDER BY level_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserLevelInfo info = new UserLevelInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserLevelDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, UserLevelInfo info)
        {
            info.level_id = Convert.ToInt32(myDataReader["level_id"].ToString());
            info.level_name = myDataReader["level_name"].ToString();
            info.alloc_scale = Convert.ToInt32(myDataReader["alloc_scale"].ToString());
            info.disable_alloc_customer = Convert.ToInt32(myDataReader["disable_alloc_customer"].ToString());
            info.how_many_days_promote = Convert.ToInt32(myDataReader["how_many_days_promote"].ToString());
            info.promote_to_level = Convert.ToInt32(myDataReader["promote_to_level"].ToString());
        }

        private const String level_columns_ = "level_id,level_name,alloc_scale,disable_alloc_customer,how_many_days_promote,promote_to_level";

        private String levelWhere(String key, MySqlCommand cmd)
        {
            if (key == null)
                return "";
            cmd.Parameters.AddWithValue("@key", "%" + key + "%");
            return " WHERE level_name LIKE @key";
        }

        public int searchCount(String key)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + levelWhere(key, cmd);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserLevelDB.searchCount", ex);
                return 0;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        public void search(String key, List<UserLevelInfo> list, int ps, int p)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT " + level_columns_ + " FROM " + table_ + levelWhere(key, cmd) + " ORDER BY level_id LIMIT @start,@ps";
                cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
                cmd.Parameters.AddWithValue("@ps", ps);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        UserLevelInfo info = new UserLevelInfo();
                        supply(r, info);
                        list.Add(info);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserLevelDB.search", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 读取一个等级，成功返回0
        /// </summary>
        public int get(int level_id, UserLevelInfo info)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT " + level_columns_ + " FROM " + table_ + " WHERE level_id=@level_id", conn);
                cmd.Parameters.AddWithValue("@level_id", level_id);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read())
                        return -1;
                    supply(r, info);
                    return 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserLevelDB.get", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        private int executeLevel(String sql, UserLevelInfo info, int level_id, String where)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@level_id", level_id);
                if (info != null)
                {
                    cmd.Parameters.AddWithValue("@level_name", info.level_name ?? "");
                    cmd.Parameters.AddWithValue("@alloc_scale", info.alloc_scale);
                    cmd.Parameters.AddWithValue("@disable_alloc_customer", info.disable_alloc_customer);
                    cmd.Parameters.AddWithValue("@how_many_days_promote", info.how_many_days_promote);
                    cmd.Parameters.AddWithValue("@promote_to_level", info.promote_to_level);
                }
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        public int add(UserLevelInfo info)
        {
            return executeLevel("INSERT INTO " + table_ + " (level_name,alloc_scale,disable_alloc_customer,how_many_days_promote,promote_to_level) VALUES (@level_name,@alloc_scale,@disable_alloc_customer,@how_many_days_promote,@promote_to_level)", info, 0, "UserLevelDB.add");
        }

        public int update(int level_id, UserLevelInfo info)
        {
            return executeLevel("UPDATE " + table_ + " SET level_name=@level_name,alloc_scale=@alloc_scale,disable_alloc_customer=@disable_alloc_customer,how_many_days_promote=@how_many_days_promote,promote_to_level=@promote_to_level WHERE level_id=@level_id", info, level_id, "UserLevelDB.update");
        }

        public int delete(int level_id)
        {
            return executeLevel("DELETE FROM " + table_ + " WHERE level_id=@level_id", null, level_id, "UserLevelDB.delete");
        }
    }
}
