using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 部门表user_group
    /// </summary>
    public class UserGroupDB
    {
        private static String table_ = Tools.getConfusionTableName("user_group");

        public UserGroupDB() { }

        /// <summary>
        /// 获取所有部门（包括已停用的）
        /// </summary>
        public void getAllRecord(List<UserGroupInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT group_id,parent_id,group_name,is_stop,is_function,only_first_deal,is_stat_score,order_kind_id,record_type_id,default_product_kind,document_kind_id_limit,new_order_alter_to_user_id,order_apply_alter_to_user_id,order_receive_alter_to_user_id,transfer_money_alter_to_user_id,return_to_user_id,auto_alloc_to_user_id,public_user_id,customer_status_change_to_user_id FROM " + table_ + " ORDER BY group_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserGroupInfo info = new UserGroupInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserGroupDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, UserGroupInfo info)
        {
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
            info.parent_id = Convert.ToInt32(myDataReader["parent_id"].ToString());
            info.group_name = myDataReader["group_name"].ToString();
            info.is_stop = Convert.ToInt32(myDataReader["is_stop"].ToString());
            info.is_function = Convert.ToInt32(myDataReader["is_function"].ToString());
            info.only_first_deal = Convert.ToInt32(myDataReader["only_first_deal"].ToString());
            info.is_stat_score = Convert.ToInt32(myDataReader["is_stat_score"].ToString());
            info.order_kind_id = Convert.ToInt32(myDataReader["order_kind_id"].ToString());
            info.record_type_id = Convert.ToInt32(myDataReader["record_type_id"].ToString());
            info.default_product_kind = Convert.ToInt32(myDataReader["default_product_kind"].ToString());
            info.document_kind_id_limit = Convert.ToInt32(myDataReader["document_kind_id_limit"].ToString());
            info.new_order_alter_to_user_id = Convert.ToInt32(myDataReader["new_order_alter_to_user_id"].ToString());
            info.order_apply_alter_to_user_id = Convert.ToInt32(myDataReader["order_apply_alter_to_user_id"].ToString());
            info.order_receive_alter_to_user_id = Convert.ToInt32(myDataReader["order_receive_alter_to_user_id"].ToString());
            info.transfer_money_alter_to_user_id = Convert.ToInt32(myDataReader["transfer_money_alter_to_user_id"].ToString());
            info.return_to_user_id = Convert.ToInt32(myDataReader["return_to_user_id"].ToString());
            info.auto_alloc_to_user_id = Convert.ToInt32(myDataReader["auto_alloc_to_user_id"].ToString());
            info.public_user_id = Convert.ToInt32(myDataReader["public_user_id"].ToString());
            info.customer_status_change_to_user_id = Convert.ToInt32(myDataReader["customer_status_change_to_user_id"].ToString());
        }
    }
}
