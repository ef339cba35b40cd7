using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    public partial class UserWeixinDB
    {
        /// <summary>
        /// 装在这个手机号码（bridge_number）上的工作微信的微信号，没有时返回""
        /// </summary>
        public string getWeixinNumber(string bridge_number)
        {
            string number = "";
            if (Tools.isNull(bridge_number))
                return number;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT weixin_number FROM " + table_ + " WHERE bridge_number=@bridge_number ORDER BY weixin_id DESC LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@bridge_number", bridge_number.Trim());
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    number = o.ToString();
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserWeixinDB.getWeixinNumber", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return number;
        }
    }
}
