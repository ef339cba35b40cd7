using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 角色表user_role
    /// </summary>
    public class UserRoleDB
    {
        private static String table_ = Tools.getConfusionTableName("user_role");

        public UserRoleDB() { }

        /// <summary>
        /// 获取所有角色
        /// </summary>
        public void getAllRecord(List<UserRoleInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT role_id,role_name,rule_name,commission_calc_rule,sort_index,is_manager,is_check_only,is_to_no_alloc_when_create,is_to_no_alloc_describe,customer_simple_method,property_customer_limit,total_customer_limit,get_customer_from_share_limit,must_write_talkback_when_close_customer,is_merge_when_customer_repeat FROM " + table_ + " ORDER BY sort_index,role_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserRoleInfo info = new UserRoleInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserRoleDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, UserRoleInfo info)
        {
            info.role_id = Convert.ToInt32(myDataReader["role_id"].ToString());
            info.role_name = myDataReader["role_name"].ToString();
            info.rule_name = myDataReader["rule_name"].ToString();
            info.commission_calc_rule = myDataReader["commission_calc_rule"].ToString();
            info.sort_index = Convert.ToInt32(myDataReader["sort_index"].ToString());
            info.is_manager = Convert.ToInt32(myDataReader["is_manager"].ToString());
            info.is_check_only = Convert.ToInt32(myDataReader["is_check_only"].ToString());
            info.is_to_no_alloc_when_create = Convert.ToInt32(myDataReader["is_to_no_alloc_when_create"].ToString());
            info.is_to_no_alloc_describe = myDataReader["is_to_no_alloc_describe"].ToString();
            info.customer_simple_method = Convert.ToInt32(myDataReader["customer_simple_method"].ToString());
            info.property_customer_limit = myDataReader["property_customer_limit"].ToString();
            info.total_customer_limit = Convert.ToInt32(myDataReader["total_customer_limit"].ToString());
            info.get_customer_from_share_limit = Convert.ToInt32(myDataReader["get_customer_from_share_limit"].ToString());
            info.must_write_talkback_when_close_customer = Convert.ToInt32(myDataReader["must_write_talkback_when_close_customer"].ToString());
            info.is_merge_when_customer_repeat = Convert.ToInt32(myDataReader["is_merge_when_customer_repeat"].ToString());
        }

        /// <summary>
        /// 读取一个角色，成功返回0
        /// </summary>
        public int get(int role_id, UserRoleInfo info)
        {
            List<UserRoleInfo> list = new List<UserRoleInfo>();
            getAllRecord(list);
            foreach (UserRoleInfo one in list)
            {
                if (one.role_id == role_id)
                {
                    foreach (System.Reflection.PropertyInfo p in typeof(UserRoleInfo).GetProperties())
                    {
                        if (p.CanRead && p.CanWrite)
                            p.SetValue(info, p.GetValue(one, null), null);
                    }
                    return 0;
                }
            }
            return -1;
        }

        /// <summary>
        /// 角色名，没有时返回""
        /// </summary>
        public String getRoleName(int role_id)
        {
            UserRoleInfo info = new UserRoleInfo();
            if (get(role_id, info) == 0)
                return info.role_name;
            return "";
        }
    }
}
