using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工个人权限表user_privilege
    /// </summary>
    public class UserPrivilegeDB
    {
        private static String table_ = Tools.getConfusionTableName("user_privilege");

        public UserPrivilegeDB() { }

        /// <summary>
        /// 获取员工个人拥有的权限
        /// </summary>
        public void getAllRecordByUser(int user_id, List<UserPrivilegeInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT user_id,resource_id FROM " + table_ + " WHERE user_id=@user_id ORDER BY resource_id", conn);
                myCommand.Parameters.AddWithValue("@user_id", user_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserPrivilegeInfo info = new UserPrivilegeInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserPrivilegeDB.getAllRecordByUser", ex);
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

        private void supply(MySqlDataReader myDataReader, UserPrivilegeInfo info)
        {
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.resource_id = Convert.ToInt32(myDataReader["resource_id"].ToString());
        }
    }
}
