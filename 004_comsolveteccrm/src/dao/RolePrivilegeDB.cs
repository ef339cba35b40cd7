using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 角色权限表role_privilege
    /// </summary>
    public class RolePrivilegeDB
    {
        private static String table_ = Tools.getConfusionTableName("role_privilege");

        public RolePrivilegeDB() { }

        /// <summary>
        /// 获取角色拥有的权限
        /// </summary>
        public void getAllRecordByRole(int role_id, List<RolePrivilegeInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT role_id,resource_id FROM " + table_ + " WHERE role_id=@role_id ORDER BY resource_id", conn);
                myCommand.Parameters.AddWithValue("@role_id", role_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    RolePrivilegeInfo info = new RolePrivilegeInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("RolePrivilegeDB.getAllRecordByRole", ex);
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

        private void supply(MySqlDataReader myDataReader, RolePrivilegeInfo info)
        {
            info.role_id = Convert.ToInt32(myDataReader["role_id"].ToString());
            info.resource_id = Convert.ToInt32(myDataReader["resource_id"].ToString());
        }
    }
}
