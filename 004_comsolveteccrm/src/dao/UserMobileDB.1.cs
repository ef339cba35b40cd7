using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    public partial class UserMobileDB
    {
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
