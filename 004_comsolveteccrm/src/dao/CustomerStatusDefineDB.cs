using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户状态定义表customer_status_define
    /// </summary>
    public class CustomerStatusDefineDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_status_define");

        public CustomerStatusDefineDB() { }

        /// <summary>
        /// 获取所有客户状态
        /// </summary>
        public void getAllRecord(List<CustomerStatusDefineInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT status_id,status_name,sms_template,sms_to_user_id,disable_modify,background_color FROM " + table_ + " ORDER BY status_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerStatusDefineInfo info = new CustomerStatusDefineInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerStatusDefineDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, CustomerStatusDefineInfo info)
        {
            info.status_id = Convert.ToInt32(myDataReader["status_id"].ToString());
            info.status_name = myDataReader["status_name"].ToString();
            info.sms_template = myDataReader["sms_template"].ToString();
            info.sms_to_user_id = Convert.ToInt32(myDataReader["sms_to_user_id"].ToString());
            info.disable_modify = Convert.ToInt32(myDataReader["disable_modify"].ToString());
            info.background_color = myDataReader["background_color"].ToString();
        }
    }
}
