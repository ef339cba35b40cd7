using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 发给客户的手机短信表mobile_send_sms
    /// </summary>
    public partial class MobileSendSmsDB
    {
        private static String table_ = Tools.getConfusionTableName("mobile_send_sms");

        public MobileSendSmsDB() { }

        /// <summary>
        /// 发给某客户的所有短信，新的在前
        /// </summary>
        public void getAllRecord(int customer_id, List<MobileSendSmsInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT sms_id,customer_id,user_id,group_id,content,telephone,org_telephone,send_status,DATE_FORMAT(pdate,'%Y-%m-%d %H:%i:%s') AS pdate,bill_sn,is_auth,has_back_word,has_back_describe FROM " + table_ + " WHERE customer_id=@customer_id ORDER BY pdate DESC, sms_id DESC", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    MobileSendSmsInfo info = new MobileSendSmsInfo();
                    info.sms_id = Convert.ToInt32(myDataReader["sms_id"].ToString());
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
                    info.content = myDataReader["content"].ToString();
                    info.telephone = myDataReader["telephone"].ToString();
                    info.org_telephone = myDataReader["org_telephone"].ToString();
                    info.send_status = Convert.ToInt32(myDataReader["send_status"].ToString());
                    info.pdate = myDataReader["pdate"].ToString();
                    info.bill_sn = myDataReader["bill_sn"].ToString();
                    info.is_auth = Convert.ToInt32(myDataReader["is_auth"].ToString());
                    info.has_back_word = Convert.ToInt32(myDataReader["has_back_word"].ToString());
                    info.has_back_describe = myDataReader["has_back_describe"].ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileSendSmsDB.getAllRecord", ex);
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
