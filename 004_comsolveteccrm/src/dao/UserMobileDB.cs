using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工手机表user_mobile
    /// </summary>
    public class UserMobileDB
    {
        private static String table_ = Tools.getConfusionTableName("user_mobile");

        public UserMobileDB() { }

        /// <summary>
        /// 获取员工的所有手机
        /// </summary>
        public void getAllRecord(int user_id, List<UserMobileInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT mobile_id,user_id,group_id,mobile,imie,device_id,local_ip_addr,brand,model,android_version,label,buy_cost,DATE_FORMAT(buy_date,'%Y-%m-%d %H:%i:%s') AS buy_date,DATE_FORMAT(receive_date,'%Y-%m-%d %H:%i:%s') AS receive_date,notes FROM " + table_ + " WHERE user_id=@user_id ORDER BY mobile_id", conn);
                myCommand.Parameters.AddWithValue("@user_id", user_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserMobileInfo info = new UserMobileInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserMobileDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, UserMobileInfo info)
        {
            info.mobile_id = Convert.ToInt32(myDataReader["mobile_id"].ToString());
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
            info.mobile = myDataReader["mobile"].ToString();
            info.imie = myDataReader["imie"].ToString();
            info.device_id = myDataReader["device_id"].ToString();
            info.local_ip_addr = myDataReader["local_ip_addr"].ToString();
            info.brand = myDataReader["brand"].ToString();
            info.model = myDataReader["model"].ToString();
            info.android_version = myDataReader["android_version"].ToString();
            info.label = myDataReader["label"].ToString();
            info.buy_cost = myDataReader["buy_cost"].ToString();
            info.buy_date = myDataReader["buy_date"].ToString();
            info.receive_date = myDataReader["receive_date"].ToString();
            info.notes = myDataReader["notes"].ToString();
        }

        /// <summary>
        /// 按手机号码读取员工手机，找到返回0；没有时info不变（device_id为""）
        /// </summary>
        public int get(string mobile, UserMobileInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            if (Tools.isNull(mobile))
                return ret;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT mobile_id,user_id,group_id,mobile,imie,device_id,local_ip_addr,brand,model,android_version,label,buy_cost,DATE_FORMAT(buy_date,'%Y-%m-%d %H:%i:%s') AS buy_date,DATE_FORMAT(receive_date,'%Y-%m-%d %H:%i:%s') AS receive_date,notes FROM " + table_ + " WHERE mobile=@mobile ORDER BY mobile_id DESC LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@mobile", mobile.Trim());

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserMobileDB.get", ex);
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
            return ret;
        }
    }
}
