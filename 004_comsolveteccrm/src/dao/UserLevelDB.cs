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
    }
}
