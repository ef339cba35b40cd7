using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 工作微信的好友表weixin_rcontact（owner_uin是好友所属的工作微信）
    /// </summary>
    public class WeixinRcontactDB
    {
        private static String table_ = Tools.getConfusionTableName("weixin_rcontact");

        public WeixinRcontactDB() { }

        /// <summary>
        /// 客户是哪个工作微信的好友（最近加的一个），不是好友时返回""
        /// </summary>
        public string get_OwnerUin_ByCustomerId(int customer_id)
        {
            string uin = "";
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT owner_uin FROM " + table_ + " WHERE customer_id=@customer_id ORDER BY id DESC LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    uin = o.ToString();
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinRcontactDB.get_OwnerUin_ByCustomerId", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return uin;
        }
    }
}
