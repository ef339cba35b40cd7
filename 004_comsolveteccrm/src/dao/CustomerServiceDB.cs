using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户服务记录表customer_service
    /// </summary>
    public partial class CustomerServiceDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_service");

        public CustomerServiceDB() { }

        /// <summary>
        /// 客户的所有服务记录，新的在前
        /// </summary>
        public void getAllRecord(int customer_id, List<CustomerServiceInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT service_id,customer_id,group_id,user_id,title,DATE_FORMAT(line_date,'%Y-%m-%d %H:%i:%s') AS line_date,content,DATE_FORMAT(pdate,'%Y-%m-%d %H:%i:%s') AS pdate,is_process,process_result,DATE_FORMAT(process_date,'%Y-%m-%d %H:%i:%s') AS process_date FROM " + table_ + " WHERE customer_id=@customer_id ORDER BY line_date DESC, service_id DESC", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerServiceInfo info = new CustomerServiceInfo();
                    info.service_id = Convert.ToInt32(myDataReader["service_id"].ToString());
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
                    info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    info.title = myDataReader["title"].ToString();
                    info.line_date = myDataReader["line_date"].ToString();
                    info.content = myDataReader["content"].ToString();
                    info.pdate = myDataReader["pdate"].ToString();
                    info.is_process = Convert.ToInt32(myDataReader["is_process"].ToString());
                    info.process_result = myDataReader["process_result"].ToString();
                    info.process_date = myDataReader["process_date"].ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerServiceDB.getAllRecord", ex);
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
