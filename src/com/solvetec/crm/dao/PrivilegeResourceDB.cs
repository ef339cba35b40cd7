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
    /// 权限资源表privilege_resource
    /// </summary>
    public class PrivilegeResourceDB
    {
        private static String table_ = Tools.getConfusionTableName("privilege_resource");
        private const String columns_ = "resource_id,resource_name,parent_id,all_need,user_need,group_need,master_need,special_need";

        public PrivilegeResourceDB() { }

        private String where(String key, MySqlCommand cmd)
        {
            if (key == null)
                return "";
            cmd.Parameters.AddWithValue("@key", "%" + key + "%");
            cmd.Parameters.AddWithValue("@id", key);
            return " WHERE resource_name LIKE @key OR CAST(resource_id AS CHAR)=@id";
        }

        /// <summary>
        /// 查询条数，key为null时全部
        /// </summary>
        public int searchCount(String key)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + where(key, cmd);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("PrivilegeResourceDB.searchCount", ex);
                return 0;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 分页查询，ps每页条数，p页号(从0开始)
        /// </summary>
        public void search(String key, List<PrivilegeResourceInfo> list, int ps, int p)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT " + columns_ + " FROM " + table_ + where(key, cmd) + " ORDER BY resource_id LIMIT @start,@ps";
                cmd.Parameters.AddWithValue("@start", ps * p);
                cmd.Parameters.AddWithValue("@ps", ps);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        PrivilegeResourceInfo info = new PrivilegeResourceInfo();
                        supply(r, info);
                        list.Add(info);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("PrivilegeResourceDB.search", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 全部资源：resource_id -> resource_name
        /// </summary>
        public void getAllRecord(Hashtable map)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT resource_id,resource_name FROM " + table_ + " ORDER BY resource_id", conn);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                        map[Convert.ToInt32(r["resource_id"])] = r["resource_name"].ToString();
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("PrivilegeResourceDB.getAllRecord", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        public String getResourceName(int resource_id)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT resource_name FROM " + table_ + " WHERE resource_id=@id", conn);
                cmd.Parameters.AddWithValue("@id", resource_id);
                object o = cmd.ExecuteScalar();
                return o == null ? "" : o.ToString();
            }
            catch (System.Exception ex)
            {
                AppLog.log("PrivilegeResourceDB.getResourceName", ex);
                return "";
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 读取一条，成功返回0
        /// </summary>
        public int get(int resource_id, PrivilegeResourceInfo info)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT " + columns_ + " FROM " + table_ + " WHERE resource_id=@id", conn);
                cmd.Parameters.AddWithValue("@id", resource_id);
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
                AppLog.log("PrivilegeResourceDB.get", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 添加或修改(resource_id相同则覆盖)，成功返回0
        /// </summary>
        public int save(PrivilegeResourceInfo info)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("REPLACE INTO " + table_ + " (" + columns_ + ") VALUES (@resource_id,@resource_name,@parent_id,@all_need,@user_need,@group_need,@master_need,@special_need)", conn);
                cmd.Parameters.AddWithValue("@resource_id", info.resource_id);
                cmd.Parameters.AddWithValue("@resource_name", info.resource_name ?? "");
                cmd.Parameters.AddWithValue("@parent_id", info.parent_id);
                cmd.Parameters.AddWithValue("@all_need", info.all_need);
                cmd.Parameters.AddWithValue("@user_need", info.user_need);
                cmd.Parameters.AddWithValue("@group_need", info.group_need);
                cmd.Parameters.AddWithValue("@master_need", info.master_need);
                cmd.Parameters.AddWithValue("@special_need", info.special_need);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("PrivilegeResourceDB.save", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 删除，成功返回0
        /// </summary>
        public int delete(int resource_id)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("DELETE FROM " + table_ + " WHERE resource_id=@id", conn);
                cmd.Parameters.AddWithValue("@id", resource_id);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("PrivilegeResourceDB.delete", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        private void supply(MySqlDataReader r, PrivilegeResourceInfo info)
        {
            info.resource_id = Convert.ToInt32(r["resource_id"]);
            info.resource_name = r["resource_name"].ToString();
            info.parent_id = Convert.ToInt32(r["parent_id"]);
            info.all_need = Convert.ToInt32(r["all_need"]);
            info.user_need = Convert.ToInt32(r["user_need"]);
            info.group_need = Convert.ToInt32(r["group_need"]);
            info.master_need = Convert.ToInt32(r["master_need"]);
            info.special_need = Convert.ToInt32(r["special_need"]);
        }
    }
}
