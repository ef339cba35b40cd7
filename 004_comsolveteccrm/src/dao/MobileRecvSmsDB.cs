using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 收到的手机短信表mobile_recv_sms
    /// </summary>
    public class MobileRecvSmsDB
    {
        private static String table_ = Tools.getConfusionTableName("mobile_recv_sms");

        public MobileRecvSmsDB() { }

        /// <summary>
        /// 某客户发来的所有短信，新的在前
        /// </summary>
        public void getAllRecord(int customer_id, List<MobileRecvSmsInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT sms_id,org_telephone,telephone,content,DATE_FORMAT(recv_date,'%Y-%m-%d %H:%i:%s') AS recv_date,customer_id,user_id,group_id,is_process FROM " + table_ + " WHERE customer_id=@customer_id ORDER BY recv_date DESC, sms_id DESC", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    MobileRecvSmsInfo info = new MobileRecvSmsInfo();
                    info.sms_id = Convert.ToInt32(myDataReader["sms_id"].ToString());
                    info.org_telephone = myDataReader["org_telephone"].ToString();
                    info.telephone = myDataReader["telephone"].ToString();
                    info.content = myDataReader["content"].ToString();
                    info.recv_date = myDataReader["recv_date"].ToString();
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
                    info.is_process = Convert.ToInt32(myDataReader["is_process"].ToString());
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileRecvSmsDB.getAllRecord", ex);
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
    }
}
