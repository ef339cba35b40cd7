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
    public class CustomerServiceDB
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

        /// <summary>
        /// 新增服务记录，登记时间为当前时间；line_date为空或不是日期时也用当前时间。成功返回0
        /// </summary>
        public int add(CustomerServiceInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + "(customer_id,group_id,user_id,title,line_date,content,pdate,is_process,process_result) VALUES (@customer_id,@group_id,@user_id,@title,@line_date,@content,NOW(),@is_process,@process_result)", conn);
                DateTime line_date;
                if (Tools.isNull(info.line_date) || !DateTime.TryParse(info.line_date, out line_date))
                    line_date = DateTime.Now;
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@group_id", info.group_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@title", info.title == null ? "" : info.title);
                myCommand.Parameters.AddWithValue("@line_date", line_date);
                myCommand.Parameters.AddWithValue("@content", info.content == null ? "" : info.content);
                myCommand.Parameters.AddWithValue("@is_process", info.is_process);
                myCommand.Parameters.AddWithValue("@process_result", info.process_result == null ? "" : info.process_result);
                myCommand.ExecuteNonQuery();
                info.service_id = (int)myCommand.LastInsertedId;
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerServiceDB.add", ex);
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
    }
}
