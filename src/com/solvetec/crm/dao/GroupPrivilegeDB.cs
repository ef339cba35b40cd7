using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 部门权限表group_privilege
    /// </summary>
    public class GroupPrivilegeDB
    {
        private static String table_ = Tools.getConfusionTableName("group_privilege");

        public GroupPrivilegeDB() { }

        /// <summary>
        /// 获取部门拥有的权限
        /// </summary>
        public void getAllRecordByGroup(int group_id, List<GroupPrivilegeInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT group_id,resource_id FROM " + table_ + " WHERE group_id=@group_id ORDER BY resource_id", conn);
                myCommand.Parameters.AddWithValue("@group_id", group_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    GroupPrivilegeInfo info = new GroupPrivilegeInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("GroupPrivilegeDB.getAllRecordByGroup", ex);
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

        private void supply(MySqlDataReader myDataReader, GroupPrivilegeInfo info)
        {
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
            info.resource_id = Convert.ToInt32(myDataReader["resource_id"].ToString());
        }

        /// <summary>
        /// 拥有某资源权限的全部记录
        /// </summary>
        public void getAllRecordByResource(int resource_id, List<GroupPrivilegeInfo> list)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT group_id,resource_id FROM " + table_ + " WHERE resource_id=@resource_id ORDER BY group_id", conn);
                cmd.Parameters.AddWithValue("@resource_id", resource_id);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        GroupPrivilegeInfo info = new GroupPrivilegeInfo();
                        supply(r, info);
                        list.Add(info);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("GroupPrivilegeDB.getAllRecordByResource", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        private int executePriv(String sql, int a, int b, String where)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@a", a);
                cmd.Parameters.AddWithValue("@b", b);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("GroupPrivilegeDB." + where, ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 删除某group_id的全部权限，成功返回0
        /// </summary>
        public int deleteByGroupId(int id)
        {
            return executePriv("DELETE FROM " + table_ + " WHERE group_id=@a", id, 0, "deleteByGroupId");
        }

        /// <summary>
        /// 把source的权限复制给dest，成功返回0
        /// </summary>
        public int copy(int source, int dest)
        {
            return executePriv("INSERT INTO " + table_ + " (group_id,resource_id) SELECT @b,resource_id FROM " + table_ + " s WHERE s.group_id=@a AND NOT EXISTS (SELECT 1 FROM " + table_ + " d WHERE d.group_id=@b AND d.resource_id=s.resource_id)", source, dest, "copy");
        }

        /// <summary>
        /// 授予一项权限(已有则不重复)，成功返回0
        /// </summary>
        public int addPrivilege(int id, int resource_id)
        {
            return executePriv("INSERT INTO " + table_ + " (group_id,resource_id) SELECT @a,@b FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM " + table_ + " WHERE group_id=@a AND resource_id=@b)", id, resource_id, "addPrivilege");
        }

        /// <summary>
        /// 收回一项权限，成功返回0
        /// </summary>
        public int deletePrivilege(int id, int resource_id)
        {
            return executePriv("DELETE FROM " + table_ + " WHERE group_id=@a AND resource_id=@b", id, resource_id, "deletePrivilege");
        }

        /// <summary>
        /// group_id 是否直接拥有资源resource_id的权限
        /// </summary>
        public bool hasPrive(int resource_id, int id)
        {
            bool has = false;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " where group_id=@id AND resource_id=@resource_id", conn);
                myCommand.Parameters.AddWithValue("@id", id);
                myCommand.Parameters.AddWithValue("@resource_id", resource_id);
                has = Convert.ToInt32(myCommand.ExecuteScalar()) > 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("GroupPrivilegeDB.hasPrive", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return has;
        }
    }
}
