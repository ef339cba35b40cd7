using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户资料表
    /// </summary>
    public class CustomerDB
    {
        private static String table_ = Tools.getConfusionTableName("customer");

        //新增客户时写入的字段（customer_id自增，reg_date/alloc_date另行处理）
        private static string[] int_fields_ = { "sex", "province_id", "city_id", "area_id", "source_id", "child_source_id", "property_id", "ad_tel_id", "status",
            "current_user_id", "first_user_id", "group_id", "check_user_id", "vip_id", "join_version_id", "has_join", "platform_id", "is_weixin", "is_weixin_agree",
            "is_apply_direct_broadcast", "rcontact_type", "age", "stock_age", "contact_count", "deal_times", "is_group" };
        private static string[] string_fields_ = { "customer_name", "telephone", "second_tele", "third_tele", "fax", "addr", "content", "email", "qq", "weixin",
            "alias", "id_card", "bank_name", "bank_account", "real_account", "owner_uin", "nick_name", "remark_name", "signature", "is_loss", "positions",
            "own_stock", "simulation_account", "finance_remain_money", "uc", "last_contact_text" };
        private static string[] date_fields_ = { "check_time", "first_contact_date", "last_contact_date", "next_contact_date", "first_deal_date", "last_deal_date",
            "last_modify_property_date", "vip_start_date", "vip_over_date", "vip_exten_date", "join_version_time", "agree_weixin_time",
            "apply_direct_broadcast_date", "finance_open_date", "finance_close_date" };

        public CustomerDB() { }

        /// <summary>
        /// 读取客户资料，找到返回0；没有这个客户时info.customer_id保持0
        /// </summary>
        public int get(int customer_id, CustomerInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT * FROM " + table_ + " where CUSTOMER_ID=@customer_id", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    fill(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.get: " + ex.Message);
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
            return ret;
        }

        /// <summary>
        /// 新增客户，登记时间为当前时间。成功返回0
        /// </summary>
        public int add(CustomerInfo info)
        {
            return insert(info, DateTime.Now);
        }

        /// <summary>
        /// 新增客户，保留资料中的登记时间（没有或格式不对时用当前时间）。成功返回0
        /// </summary>
        public int addAll(CustomerInfo info)
        {
            DateTime reg_date;
            if (Tools.isNull(info.reg_date) || !DateTime.TryParse(info.reg_date, out reg_date))
            {
                reg_date = DateTime.Now;
            }
            return insert(info, reg_date);
        }

        private int insert(CustomerInfo info, DateTime reg_date)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;

                List<string> fields = new List<string>();
                foreach (string f in int_fields_)
                {
                    fields.Add(f);
                    myCommand.Parameters.AddWithValue("@" + f, typeof(CustomerInfo).GetProperty(f).GetValue(info, null));
                }
                foreach (string f in string_fields_)
                {
                    fields.Add(f);
                    string val = (string)typeof(CustomerInfo).GetProperty(f).GetValue(info, null);
                    myCommand.Parameters.AddWithValue("@" + f, val == null ? "" : val);
                }
                foreach (string f in date_fields_)
                {
                    fields.Add(f);
                    myCommand.Parameters.AddWithValue("@" + f, toDate((string)typeof(CustomerInfo).GetProperty(f).GetValue(info, null)));
                }
                fields.Add("total_deal_money");
                myCommand.Parameters.AddWithValue("@total_deal_money", info.total_deal_money);
                fields.Add("vip_money");
                myCommand.Parameters.AddWithValue("@vip_money", info.vip_money);
                fields.Add("reg_date");
                myCommand.Parameters.AddWithValue("@reg_date", reg_date);
                //有归属人时分配时间就是登记时间
                fields.Add("alloc_date");
                if (info.current_user_id > 0)
                    myCommand.Parameters.AddWithValue("@alloc_date", reg_date);
                else
                    myCommand.Parameters.AddWithValue("@alloc_date", DBNull.Value);

                myCommand.CommandText = "INSERT INTO " + table_ + "(" + string.Join(",", fields.ToArray()) + ") VALUES (@" + string.Join(",@", fields.ToArray()) + ")";
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.add: " + ex.Message);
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

        /// <summary>
        /// 按电话号码（三个号码字段任一个）取客户编号，有多个时取最新的；没有返回0
        /// </summary>
        public int getCustomerIDByTelephone(string telephone)
        {
            int id = 0;
            if (Tools.isNull(telephone))
                return id;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT CUSTOMER_ID FROM " + table_ + " where TELEPHONE=@telephone OR SECOND_TELE=@telephone OR THIRD_TELE=@telephone ORDER BY CUSTOMER_ID DESC LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@telephone", telephone);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    id = Convert.ToInt32(myDataReader["CUSTOMER_ID"].ToString());
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.getCustomerIDByTelephone: " + ex.Message);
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
            return id;
        }

        /// <summary>
        /// 号码是否已在某个客户的三个号码字段中，customer_id为要排除的客户（0为不排除）。空号码返回false
        /// </summary>
        public bool existAllTelephone(int customer_id, string telephone)
        {
            bool exist = false;
            if (Tools.isNull(telephone))
                return exist;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT CUSTOMER_ID FROM " + table_ + " where (TELEPHONE=@telephone OR SECOND_TELE=@telephone OR THIRD_TELE=@telephone) AND CUSTOMER_ID<>@customer_id LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@telephone", telephone);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    exist = true;
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.existAllTelephone: " + ex.Message);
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
            return exist;
        }

        /// <summary>
        /// 客户总数
        /// </summary>
        public int getCount()
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_, conn);
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.getCount: " + ex.Message);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return count;
        }

        /// <summary>
        /// 回拨次数加1
        /// </summary>
        public void addCallOutTimes(int customer_id)
        {
            execute("UPDATE " + table_ + " SET CALL_OUT_TIMES=CALL_OUT_TIMES+1 where CUSTOMER_ID=@customer_id", customer_id, null);
        }

        /// <summary>
        /// 修改客户分类，同时记下分类修改时间。成功返回0
        /// </summary>
        public int updatePropertyId(int customer_id, int property_id)
        {
            return execute("UPDATE " + table_ + " SET PROPERTY_ID=@value, LAST_MODIFY_PROPERTY_DATE=NOW() where CUSTOMER_ID=@customer_id", customer_id, property_id);
        }

        private int execute(string sql, int customer_id, object value)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                if (value != null)
                    myCommand.Parameters.AddWithValue("@value", value);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB: " + ex.Message);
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

        /// <summary>
        /// 空串或不是日期的文本存为NULL
        /// </summary>
        private static object toDate(string val)
        {
            DateTime d;
            if (Tools.isNull(val) || !DateTime.TryParse(val, out d))
                return DBNull.Value;
            return d;
        }

        private static string readDate(MySqlDataReader reader, string field)
        {
            object o = reader[field];
            if (o == null || o is DBNull)
                return "";
            try
            {
                return Convert.ToDateTime(o).ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (System.Exception)
            {
                return "";
            }
        }

        private static void fill(MySqlDataReader reader, CustomerInfo info)
        {
            info.customer_id = Convert.ToInt32(reader["customer_id"]);
            foreach (string f in int_fields_)
            {
                object o = reader[f];
                typeof(CustomerInfo).GetProperty(f).SetValue(info, (o is DBNull) ? 0 : Convert.ToInt32(o), null);
            }
            foreach (string f in string_fields_)
            {
                object o = reader[f];
                typeof(CustomerInfo).GetProperty(f).SetValue(info, (o is DBNull) ? "" : o.ToString(), null);
            }
            foreach (string f in date_fields_)
            {
                typeof(CustomerInfo).GetProperty(f).SetValue(info, readDate(reader, f), null);
            }
            info.total_deal_money = (reader["total_deal_money"] is DBNull) ? 0 : Convert.ToDouble(reader["total_deal_money"]);
            info.vip_money = (reader["vip_money"] is DBNull) ? 0 : Convert.ToDouble(reader["vip_money"]);
            info.reg_date = readDate(reader, "reg_date");
            info.alloc_date = readDate(reader, "alloc_date");
        }
    }
}
