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
    }
}
