using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 加到员工手机通讯录（用来加微信好友）的客户表rcontact
    /// </summary>
    public class RcontactDB
    {
        private static String table_ = Tools.getConfusionTableName("rcontact");

        public RcontactDB() { }

        /// <summary>
        /// 号码是否已加到某个员工的手机
        /// </summary>
        public bool exist(string telephone)
        {
            return countWhere("telephone=@telephone", telephone, 0, -1) > 0;
        }

        /// <summary>
        /// 号码是否已加到该员工的手机
        /// </summary>
        public bool exist(string telephone, int user_id)
        {
            return countWhere("telephone=@telephone AND user_id=@user_id", telephone, 0, user_id) > 0;
        }

        /// <summary>
        /// 客户是否已加到某个员工的手机
        /// </summary>
        public bool exist(int customer_id)
        {
            return countWhere("customer_id=@customer_id", null, customer_id, -1) > 0;
        }

        /// <summary>
        /// 客户是否已加到该员工的手机
        /// </summary>
        public bool exist(int customer_id, int user_id)
        {
            return countWhere("customer_id=@customer_id AND user_id=@user_id", null, customer_id, user_id) > 0;
        }

        /// <summary>
        /// 新增一条，成功返回0
        /// </summary>
        public int add(RcontactInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + "(customer_id,user_id,group_id,type,telephone,owner_weixin_number,create_time) VALUES (@customer_id,@user_id,@group_id,@type,@telephone,@owner_weixin_number,NOW())", conn);
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@group_id", info.group_id);
                myCommand.Parameters.AddWithValue("@type", info.type);
                myCommand.Parameters.AddWithValue("@telephone", info.telephone == null ? "" : info.telephone);
                myCommand.Parameters.AddWithValue("@owner_weixin_number", info.owner_weixin_number == null ? "" : info.owner_weixin_number);
                myCommand.ExecuteNonQuery();
                info.id = (int)myCommand.LastInsertedId;
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("RcontactDB.add", ex);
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

        private int countWhere(string where, string telephone, int customer_id, int user_id)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " WHERE " + where, conn);
                myCommand.Parameters.AddWithValue("@telephone", telephone == null ? "" : telephone);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("RcontactDB.exist", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return count;
        }
    }
}
