using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户分类表customer_property
    /// </summary>
    public class CustomerPropertyDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_property");

        public CustomerPropertyDB() { }

        /// <summary>
        /// 获取所有客户分类
        /// </summary>
        public void getAllRecord(List<CustomerPropertyInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT property_id,property_name,customer_limit,up_property_id,over_days_to_trash,allow_throw_to_trash,allow_throw_to_share,need_can_modify_customer,show_tel_encrypt,background_color FROM " + table_ + " ORDER BY property_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerPropertyInfo info = new CustomerPropertyInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerPropertyDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, CustomerPropertyInfo info)
        {
            info.property_id = Convert.ToInt32(myDataReader["property_id"].ToString());
            info.property_name = myDataReader["property_name"].ToString();
            info.customer_limit = Convert.ToInt32(myDataReader["customer_limit"].ToString());
            info.up_property_id = Convert.ToInt32(myDataReader["up_property_id"].ToString());
            info.over_days_to_trash = Convert.ToInt32(myDataReader["over_days_to_trash"].ToString());
            info.allow_throw_to_trash = Convert.ToInt32(myDataReader["allow_throw_to_trash"].ToString());
            info.allow_throw_to_share = Convert.ToInt32(myDataReader["allow_throw_to_share"].ToString());
            info.need_can_modify_customer = Convert.ToInt32(myDataReader["need_can_modify_customer"].ToString());
            info.show_tel_encrypt = Convert.ToInt32(myDataReader["show_tel_encrypt"].ToString());
            info.background_color = myDataReader["background_color"].ToString();
        }
    }
}
