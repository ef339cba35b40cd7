using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工微信状态表user_weixin_status
    /// </summary>
    public class UserWeixinStatusDB
    {
        private static String table_ = Tools.getConfusionTableName("user_weixin_status");

        public UserWeixinStatusDB() { }

        /// <summary>
        /// 获取所有员工微信状态
        /// </summary>
        public void getAll(List<UserWeixinStatusInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,name FROM " + table_ + " ORDER BY id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserWeixinStatusInfo info = new UserWeixinStatusInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserWeixinStatusDB.getAll", ex);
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

        private void supply(MySqlDataReader myDataReader, UserWeixinStatusInfo info)
        {
            info.id = Convert.ToInt32(myDataReader["id"].ToString());
            info.name = myDataReader["name"].ToString();
        }
    }
}
