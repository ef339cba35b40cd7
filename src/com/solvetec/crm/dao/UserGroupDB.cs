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

        /// <summary>
        /// 读取一个部门，找到返回0
        /// </summary>
        public int get(int group_id, UserGroupInfo info)
        {
            List<UserGroupInfo> list = new List<UserGroupInfo>();
            getAllRecord(list);
            foreach (UserGroupInfo one in list)
            {
                if (one.group_id == group_id)
                {
                    foreach (System.Reflection.PropertyInfo p in typeof(UserGroupInfo).GetProperties())
                    {
                        if (p.CanRead && p.CanWrite)
                            p.SetValue(info, p.GetValue(one, null), null);
                    }
                    return 0;
                }
            }
            return DBError.UNKNOW_ERROR;
        }

        /// <summary>
        /// 部门名，没有时返回""
        /// </summary>
        public String getGroupName(int group_id)
        {
            UserGroupInfo info = new UserGroupInfo();
            if (get(group_id, info) == 0)
                return info.group_name;
            return "";
        }

        private int executeGroup(String sql, int group_id, int parent_id, String group_name, int is_stop, String where)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@group_id", group_id);
                cmd.Parameters.AddWithValue("@parent_id", parent_id);
                cmd.Parameters.AddWithValue("@group_name", group_name ?? "");
                cmd.Parameters.AddWithValue("@is_stop", is_stop);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserGroupDB." + where, ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 添加部门(名称、上级、停用)，成功返回0
        /// </summary>
        public int add(UserGroupInfo info)
        {
            return executeGroup("INSERT INTO " + table_ + " (parent_id,group_name,is_stop) VALUES (@parent_id,@group_name,@is_stop)", 0, info.parent_id, info.group_name, info.is_stop, "add");
        }

        /// <summary>
        /// 修改部门的名称、上级和停用，成功返回0
        /// </summary>
        public int update(int group_id, UserGroupInfo info)
        {
            return executeGroup("UPDATE " + table_ + " SET parent_id=@parent_id,group_name=@group_name,is_stop=@is_stop WHERE group_id=@group_id", group_id, info.parent_id, info.group_name, info.is_stop, "update");
        }

        /// <summary>
        /// 删除部门，成功返回0
        /// </summary>
        public int delete(int group_id)
        {
            return executeGroup("DELETE FROM " + table_ + " WHERE group_id=@group_id", group_id, 0, "", 0, "delete");
        }
    }
}
