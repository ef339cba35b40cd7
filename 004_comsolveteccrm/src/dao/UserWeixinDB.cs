using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工工作微信表user_weixin
    /// </summary>
    public class UserWeixinDB
    {
        private static String table_ = Tools.getConfusionTableName("user_weixin");

        public UserWeixinDB() { }

        /// <summary>
        /// 获取所有员工微信
        /// </summary>
        public void getAllRecord(List<UserWeixinInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT weixin_id,uin,nick_name,weixin_number,login_user,password,payment_password,user_id,group_id,status,is_online,DATE_FORMAT(last_login_date,'%Y-%m-%d %H:%i:%s') AS last_login_date,bridge_number,own_number,mobile_serial,mobile_model,weixin_feature,bank_card_info,apply_channel,DATE_FORMAT(apply_date,'%Y-%m-%d %H:%i:%s') AS apply_date,apply_user,customer_property_id,customer_child_property_id,notes FROM " + table_ + " ORDER BY weixin_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserWeixinInfo info = new UserWeixinInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserWeixinDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, UserWeixinInfo info)
        {
            info.weixin_id = Convert.ToInt32(myDataReader["weixin_id"].ToString());
            info.uin = myDataReader["uin"].ToString();
            info.nick_name = myDataReader["nick_name"].ToString();
            info.weixin_number = myDataReader["weixin_number"].ToString();
            info.login_user = myDataReader["login_user"].ToString();
            info.password = myDataReader["password"].ToString();
            info.payment_password = myDataReader["payment_password"].ToString();
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
            info.status = Convert.ToInt32(myDataReader["status"].ToString());
            info.is_online = Convert.ToInt32(myDataReader["is_online"].ToString());
            info.last_login_date = myDataReader["last_login_date"].ToString();
            info.bridge_number = myDataReader["bridge_number"].ToString();
            info.own_number = myDataReader["own_number"].ToString();
            info.mobile_serial = myDataReader["mobile_serial"].ToString();
            info.mobile_model = myDataReader["mobile_model"].ToString();
            info.weixin_feature = myDataReader["weixin_feature"].ToString();
            info.bank_card_info = myDataReader["bank_card_info"].ToString();
            info.apply_channel = Convert.ToInt32(myDataReader["apply_channel"].ToString());
            info.apply_date = myDataReader["apply_date"].ToString();
            info.apply_user = myDataReader["apply_user"].ToString();
            info.customer_property_id = Convert.ToInt32(myDataReader["customer_property_id"].ToString());
            info.customer_child_property_id = Convert.ToInt32(myDataReader["customer_child_property_id"].ToString());
            info.notes = myDataReader["notes"].ToString();
        }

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
