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

        //状态流转规则：status_id状态的客户可以改为next_status_id；某状态没有规则时可以改为任何已定义的状态
        private static String change_table_ = Tools.getConfusionTableName("customer_status_change");

        /// <summary>
        /// 客户能否从from_status改为to_status：to_status须是已定义的状态（0为该业务没有设置状态）且与from_status不同，
        /// from_status有流转规则时须在规则中
        /// </summary>
        public bool canChangeStatus(int from_status, int to_status)
        {
            if (to_status <= 0 || from_status == to_status)
            {
                return false;
            }
            bool can = false;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " where status_id=@to_status", conn);
                myCommand.Parameters.AddWithValue("@to_status", to_status);
                if (Convert.ToInt32(myCommand.ExecuteScalar()) > 0)
                {
                    myCommand = new MySqlCommand("SELECT COUNT(*), IFNULL(SUM(next_status_id=@to_status),0) FROM " + change_table_ + " where status_id=@from_status", conn);
                    myCommand.Parameters.AddWithValue("@from_status", from_status);
                    myCommand.Parameters.AddWithValue("@to_status", to_status);
                    using (MySqlDataReader reader = myCommand.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            can = Convert.ToInt32(reader[0]) == 0 || Convert.ToInt32(reader[1]) > 0;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerStatusDefineDB.canChangeStatus", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return can;
        }
    }
}
