using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;
using System.Collections;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户资料表
    /// </summary>
    public class CustomerDB
    {
        private static String normal_table_ = Tools.getConfusionTableName("customer");
        //共享池、无效池的客户各在一张与customer结构相同的表中，扔入池时整行移过去
        private static String share_table_ = Tools.getConfusionTableName("customer_share_pool");
        private static String trash_table_ = Tools.getConfusionTableName("customer_trash_pool");
        //客户的详细备注（超过80字的全文）
        private static String detail_table_ = Tools.getConfusionTableName("customer_content_detail");
        //微信好友表（好友对应的客户在customer_id）
        private static String rcontact_table_ = Tools.getConfusionTableName("weixin_rcontact");

        //本对象操作的客户表：默认正常客户，set_is_share/set_is_trash后为共享池/无效池
        private String table_ = normal_table_;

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
        /// 号码已在别的客户的三个号码字段中时返回那个客户编号（微信好友rcontact_id自己对应的客户不算，有多个时取最新的）；没有返回0
        /// </summary>
        public int getRepeatCustomerId(string telephone, int rcontact_id)
        {
            if (Tools.isNull(telephone))
                return 0;
            //scalar的@customer_id在这里是微信好友编号
            object o = scalar("SELECT CUSTOMER_ID FROM " + table_ + " where (TELEPHONE=@value OR SECOND_TELE=@value OR THIRD_TELE=@value)"
                + " AND CUSTOMER_ID<>(SELECT IFNULL(MAX(customer_id),0) FROM " + rcontact_table_ + " where id=@customer_id) ORDER BY CUSTOMER_ID DESC LIMIT 1",
                rcontact_id, telephone, 0);
            return Convert.ToInt32(o);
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

        /// <summary>
        /// 以后的操作针对共享池中的客户
        /// </summary>
        public void set_is_share()
        {
            table_ = share_table_;
        }

        /// <summary>
        /// 以后的操作针对无效池中的客户
        /// </summary>
        public void set_is_trash()
        {
            table_ = trash_table_;
        }

        /// <summary>
        /// 客户是否存在
        /// </summary>
        public bool exist(int customer_id)
        {
            return Convert.ToInt32(scalar("SELECT COUNT(*) FROM " + table_ + " where CUSTOMER_ID=@customer_id", customer_id, null, 0)) > 0;
        }

        /// <summary>
        /// 客户的分类，没有这个客户或没有分类时返回0
        /// </summary>
        public int getPropertyId(int customer_id)
        {
            return Convert.ToInt32(scalar("SELECT PROPERTY_ID FROM " + table_ + " where CUSTOMER_ID=@customer_id", customer_id, null, 0));
        }

        /// <summary>
        /// 某人名下（current_user_id）的客户数
        /// </summary>
        public int getCount(int user_id)
        {
            return Convert.ToInt32(scalar("SELECT COUNT(*) FROM " + table_ + " where CURRENT_USER_ID=@customer_id", user_id, null, 0));
        }

        /// <summary>
        /// 某人名下某个分类的客户数
        /// </summary>
        public int getCount(int user_id, int property_id)
        {
            return Convert.ToInt32(scalar("SELECT COUNT(*) FROM " + table_ + " where CURRENT_USER_ID=@customer_id AND PROPERTY_ID=@value", user_id, property_id, 0));
        }

        /// <summary>
        /// 是否有详细备注
        /// </summary>
        public bool existContentDetail(int customer_id)
        {
            return scalar("SELECT CUSTOMER_ID FROM " + detail_table_ + " where CUSTOMER_ID=@customer_id", customer_id, null, null) != null;
        }

        /// <summary>
        /// 是否有详细备注，有时把全文放入content
        /// </summary>
        public bool existContentDetail(int customer_id, System.Text.StringBuilder content)
        {
            object o = scalar("SELECT CONTENT FROM " + detail_table_ + " where CUSTOMER_ID=@customer_id", customer_id, null, null);
            if (o == null)
                return false;
            content.Append(o is DBNull ? "" : o.ToString());
            return true;
        }

        /// <summary>
        /// 新增详细备注
        /// </summary>
        public void addContentDetail(int customer_id, string content)
        {
            execute("INSERT INTO " + detail_table_ + "(CUSTOMER_ID,CONTENT) VALUES (@customer_id,@value)", customer_id, content == null ? "" : content);
        }

        /// <summary>
        /// 修改详细备注
        /// </summary>
        public void updateContentDetail(int customer_id, string content)
        {
            execute("UPDATE " + detail_table_ + " SET CONTENT=@value where CUSTOMER_ID=@customer_id", customer_id, content == null ? "" : content);
        }

        /// <summary>
        /// 修改备注（列表显示的摘要，调用者保证不超过80字）
        /// </summary>
        public void updateContent(int customer_id, string content)
        {
            execute("UPDATE " + table_ + " SET CONTENT=@value where CUSTOMER_ID=@customer_id", customer_id, content == null ? "" : content);
        }

        /// <summary>
        /// 记下首次联系时间，已有更早的时间时不变
        /// </summary>
        public void updateFirstContactDate(int customer_id, string date)
        {
            object d = toDate(date);
            if (d is DBNull)
                return;
            execute("UPDATE " + table_ + " SET FIRST_CONTACT_DATE=@value where CUSTOMER_ID=@customer_id AND (FIRST_CONTACT_DATE IS NULL OR FIRST_CONTACT_DATE>@value)", customer_id, d);
        }

        /// <summary>
        /// 记下最后联系时间和内容（内容截到255字），联系次数加1
        /// </summary>
        public void updateLastContactDate(int customer_id, string date, string text)
        {
            object d = toDate(date);
            if (d is DBNull)
                d = DateTime.Now;
            if (text == null)
                text = "";
            if (text.Length > 255)
                text = text.Substring(0, 255);
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("UPDATE " + table_ + " SET LAST_CONTACT_DATE=@date, LAST_CONTACT_TEXT=@text, CONTACT_COUNT=CONTACT_COUNT+1 where CUSTOMER_ID=@customer_id", conn);
                myCommand.Parameters.AddWithValue("@date", d);
                myCommand.Parameters.AddWithValue("@text", text);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.updateLastContactDate: " + ex.Message);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
        }

        /// <summary>
        /// 修改仓位情况。成功返回0
        /// </summary>
        public int updatePostions(int customer_id, string positions)
        {
            return execute("UPDATE " + table_ + " SET POSITIONS=@value where CUSTOMER_ID=@customer_id", customer_id, positions == null ? "" : positions);
        }

        /// <summary>
        /// 修改合作版本，同时记下修改时间
        /// </summary>
        public void updateJoinVersion(int customer_id, int join_version_id)
        {
            execute("UPDATE " + table_ + " SET JOIN_VERSION_ID=@value, JOIN_VERSION_TIME=NOW() where CUSTOMER_ID=@customer_id", customer_id, join_version_id);
        }

        /// <summary>
        /// 修改是否合作过：1有，0没有，-1默认
        /// </summary>
        public void updateHasJoin(int customer_id, int has_join)
        {
            execute("UPDATE " + table_ + " SET HAS_JOIN=@value where CUSTOMER_ID=@customer_id", customer_id, has_join);
        }

        /// <summary>
        /// 修改服务费
        /// </summary>
        public void updateVipMoney(int customer_id, double vip_money)
        {
            execute("UPDATE " + table_ + " SET VIP_MONEY=@value where CUSTOMER_ID=@customer_id", customer_id, vip_money);
        }

        /// <summary>
        /// 修改一个整数字段（如"AGE"、"STOCK_AGE"），字段名不区分大小写，只接受客户表的整数字段。成功返回0
        /// </summary>
        public int updateColumn(int customer_id, string column, int value)
        {
            string field = null;
            foreach (string f in int_fields_)
            {
                if (column != null && f.Equals(column, StringComparison.OrdinalIgnoreCase))
                    field = f;
            }
            if (field == null)
                return DBError.INPUT_PARA_ERROR;
            return execute("UPDATE " + table_ + " SET " + field.ToUpper() + "=@value where CUSTOMER_ID=@customer_id", customer_id, value);
        }

        /// <summary>
        /// 修改盈亏情况。成功返回0
        /// </summary>
        public int updateIsLoss(int customer_id, string is_loss)
        {
            return execute("UPDATE " + table_ + " SET IS_LOSS=@value where CUSTOMER_ID=@customer_id", customer_id, is_loss == null ? "" : is_loss);
        }

        /// <summary>
        /// 扔入共享池
        /// </summary>
        public void toShare(int customer_id)
        {
            moveTo(share_table_, new List<int>() { customer_id });
        }

        /// <summary>
        /// 扔入共享池
        /// </summary>
        public void toShare(List<int> customer_ids)
        {
            moveTo(share_table_, customer_ids);
        }

        /// <summary>
        /// 扔入无效池
        /// </summary>
        public void toTrash(List<int> customer_ids)
        {
            moveTo(trash_table_, customer_ids);
        }

        /// <summary>
        /// 把客户整行从本对象的表移到另一张客户表（同一事务），目标表中已有同号的行先删掉
        /// </summary>
        private int moveTo(string to_table, List<int> customer_ids)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            if (customer_ids == null || customer_ids.Count == 0 || to_table.Equals(table_))
                return 0;
            MySqlConnection conn = null;
            MySqlTransaction trans = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                trans = conn.BeginTransaction();
                List<string> names = new List<string>();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.Transaction = trans;
                for (int i = 0; i < customer_ids.Count; i++)
                {
                    names.Add("@id" + i);
                    myCommand.Parameters.AddWithValue("@id" + i, customer_ids[i]);
                }
                string ids = string.Join(",", names.ToArray());
                myCommand.CommandText = "DELETE FROM " + to_table + " where CUSTOMER_ID IN (" + ids + ")";
                myCommand.ExecuteNonQuery();
                myCommand.CommandText = "INSERT INTO " + to_table + " SELECT * FROM " + table_ + " where CUSTOMER_ID IN (" + ids + ")";
                myCommand.ExecuteNonQuery();
                myCommand.CommandText = "DELETE FROM " + table_ + " where CUSTOMER_ID IN (" + ids + ")";
                myCommand.ExecuteNonQuery();
                trans.Commit();
                trans = null;
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.moveTo " + to_table + ": " + ex.Message);
                try
                {
                    if (trans != null)
                        trans.Rollback();
                }
                catch (System.Exception) { }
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
        /// 与该客户任一号码相同的其他客户资料（如同一个人在不同工作微信下的好友），填入list
        /// </summary>
        public void getCustomerTelBind(int customer_id, string telephone, string second_tele, string third_tele, List<CustomerInfo> list)
        {
            List<string> tels = new List<string>();
            foreach (string t in new string[] { telephone, second_tele, third_tele })
            {
                if (!Tools.isNull(t) && !tels.Contains(t.Trim()))
                    tels.Add(t.Trim());
            }
            if (tels.Count == 0)
                return;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                List<string> names = new List<string>();
                for (int i = 0; i < tels.Count; i++)
                {
                    names.Add("@tel" + i);
                    myCommand.Parameters.AddWithValue("@tel" + i, tels[i]);
                }
                string in_list = string.Join(",", names.ToArray());
                myCommand.CommandText = "SELECT * FROM " + table_ + " where CUSTOMER_ID<>@customer_id AND (TELEPHONE IN (" + in_list + ") OR SECOND_TELE IN (" + in_list
                    + ") OR THIRD_TELE IN (" + in_list + ")) ORDER BY CUSTOMER_ID LIMIT 200";
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerInfo info = new CustomerInfo();
                    fill(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.getCustomerTelBind: " + ex.Message);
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
        /// 执行查询取第一行第一列，没有行时返回def
        /// </summary>
        private object scalar(string sql, int customer_id, object value, object def)
        {
            object ret = def;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                if (value != null)
                    myCommand.Parameters.AddWithValue("@value", value);
                object o = myCommand.ExecuteScalar();
                if (o != null)
                    ret = o;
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

        /// <summary>
        /// 修改Email。成功返回0
        /// </summary>
        public int updateEmail(int customer_id, string email)
        {
            return execute("UPDATE " + table_ + " SET EMAIL=@value where CUSTOMER_ID=@customer_id", customer_id, email == null ? "" : email);
        }

        /// <summary>
        /// 修改QQ。成功返回0
        /// </summary>
        public int updateQQ(int customer_id, string qq)
        {
            return execute("UPDATE " + table_ + " SET QQ=@value where CUSTOMER_ID=@customer_id", customer_id, qq == null ? "" : qq);
        }

        /// <summary>
        /// 修改MSN/微信号。成功返回0
        /// </summary>
        public int updateMsn(int customer_id, string weixin)
        {
            return execute("UPDATE " + table_ + " SET WEIXIN=@value where CUSTOMER_ID=@customer_id", customer_id, weixin == null ? "" : weixin);
        }

        /// <summary>
        /// 微信号是否已经登记在别的客户名下（customer_id为要排除的客户）。空微信号返回false
        /// </summary>
        public bool existWeixin(int customer_id, string weixin)
        {
            bool exist = false;
            if (Tools.isNull(weixin))
                return exist;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT CUSTOMER_ID FROM " + table_ + " where WEIXIN=@weixin AND CUSTOMER_ID<>@customer_id LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@weixin", weixin);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    exist = true;
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.existWeixin: " + ex.Message);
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
        /// 修改实户帐号。成功返回0
        /// </summary>
        public int updateFirstProduct(int customer_id, string real_account)
        {
            return execute("UPDATE " + table_ + " SET REAL_ACCOUNT=@value where CUSTOMER_ID=@customer_id", customer_id, real_account == null ? "" : real_account);
        }

        /// <summary>
        /// 直接设置资金量。成功返回0
        /// </summary>
        public int updateTotalDealMoney2(int customer_id, double total_deal_money)
        {
            return execute("UPDATE " + table_ + " SET TOTAL_DEAL_MONEY=@value where CUSTOMER_ID=@customer_id", customer_id, total_deal_money);
        }

        /// <summary>
        /// 修改开户时间（yyyy-MM-dd），空串或不是日期时清空。成功返回0
        /// </summary>
        public int updateOpenDate(int customer_id, string open_date)
        {
            return execute("UPDATE " + table_ + " SET FINANCE_OPEN_DATE=@value where CUSTOMER_ID=@customer_id", customer_id, toDate(open_date));
        }

        /// <summary>
        /// 用资料中的值改写整条客户资料（编号、登记时间、分配时间不变）。成功返回0
        /// </summary>
        public int update(int customer_id, CustomerInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;

                List<string> sets = new List<string>();
                foreach (string f in int_fields_)
                {
                    sets.Add(f + "=@" + f);
                    myCommand.Parameters.AddWithValue("@" + f, typeof(CustomerInfo).GetProperty(f).GetValue(info, null));
                }
                foreach (string f in string_fields_)
                {
                    sets.Add(f + "=@" + f);
                    string val = (string)typeof(CustomerInfo).GetProperty(f).GetValue(info, null);
                    myCommand.Parameters.AddWithValue("@" + f, val == null ? "" : val);
                }
                foreach (string f in date_fields_)
                {
                    sets.Add(f + "=@" + f);
                    myCommand.Parameters.AddWithValue("@" + f, toDate((string)typeof(CustomerInfo).GetProperty(f).GetValue(info, null)));
                }
                sets.Add("total_deal_money=@total_deal_money");
                myCommand.Parameters.AddWithValue("@total_deal_money", info.total_deal_money);
                sets.Add("vip_money=@vip_money");
                myCommand.Parameters.AddWithValue("@vip_money", info.vip_money);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myCommand.CommandText = "UPDATE " + table_ + " SET " + string.Join(",", sets.ToArray()) + " where CUSTOMER_ID=@customer_id";
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.update: " + ex.Message);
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
        /// 客户名，没有这个客户时返回""
        /// </summary>
        public string getCustomerName(int customer_id)
        {
            object o = scalar("SELECT CUSTOMER_NAME FROM " + table_ + " where CUSTOMER_ID=@customer_id", customer_id, null, null);
            return (o == null || o is DBNull) ? "" : o.ToString();
        }

        /// <summary>
        /// 修改客户名。成功返回0
        /// </summary>
        public int updateCustomerName(int customer_id, string customer_name)
        {
            return execute("UPDATE " + table_ + " SET CUSTOMER_NAME=@value where CUSTOMER_ID=@customer_id", customer_id, customer_name == null ? "" : customer_name);
        }

        /// <summary>
        /// 修改性别（0 男，1 女，-1 未知）。成功返回0
        /// </summary>
        public int updateSex(int customer_id, int sex)
        {
            return execute("UPDATE " + table_ + " SET SEX=@value where CUSTOMER_ID=@customer_id", customer_id, sex);
        }

        /// <summary>
        /// 修改省份、城市和区县。成功返回0
        /// </summary>
        public int updateCity(int customer_id, int province_id, int city_id, int area_id)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("UPDATE " + table_ + " SET PROVINCE_ID=@province_id, CITY_ID=@city_id, AREA_ID=@area_id where CUSTOMER_ID=@customer_id", conn);
                myCommand.Parameters.AddWithValue("@province_id", province_id);
                myCommand.Parameters.AddWithValue("@city_id", city_id);
                myCommand.Parameters.AddWithValue("@area_id", area_id);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.updateCity: " + ex.Message);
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
        /// 修改来源和子来源。成功返回0
        /// </summary>
        public int updateSource(int customer_id, int source_id, int child_source_id)
        {
            List<int> ids = new List<int>();
            ids.Add(customer_id);
            return updateSource(ids, source_id, child_source_id);
        }

        /// <summary>
        /// 批量修改来源和子来源。成功返回0
        /// </summary>
        public int updateSource(List<int> customer_ids, int source_id, int child_source_id)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("UPDATE " + table_ + " SET SOURCE_ID=@source_id, CHILD_SOURCE_ID=@child_source_id where CUSTOMER_ID=@customer_id", conn);
                myCommand.Parameters.AddWithValue("@source_id", source_id);
                myCommand.Parameters.AddWithValue("@child_source_id", child_source_id);
                MySqlParameter id = myCommand.Parameters.Add("@customer_id", MySqlDbType.Int32);
                foreach (int customer_id in customer_ids)
                {
                    id.Value = customer_id;
                    myCommand.ExecuteNonQuery();
                }
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.updateSource: " + ex.Message);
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
        /// 修改地址。成功返回0
        /// </summary>
        public int updateAddr(int customer_id, string addr)
        {
            return execute("UPDATE " + table_ + " SET ADDR=@value where CUSTOMER_ID=@customer_id", customer_id, addr == null ? "" : addr);
        }

        /// <summary>
        /// 修改身份证号。成功返回0
        /// </summary>
        public int updateIdCard(int customer_id, string id_card)
        {
            return execute("UPDATE " + table_ + " SET ID_CARD=@value where CUSTOMER_ID=@customer_id", customer_id, id_card == null ? "" : id_card);
        }

        /// <summary>
        /// 修改客户状态。成功返回0
        /// </summary>
        public int updateStatus(int customer_id, int status)
        {
            return execute("UPDATE " + table_ + " SET STATUS=@value where CUSTOMER_ID=@customer_id", customer_id, status);
        }

        /// <summary>
        /// 设置下次联系时间。成功返回0
        /// </summary>
        public int updateNextContactDate(int customer_id, string next_contact_date)
        {
            return execute("UPDATE " + table_ + " SET NEXT_CONTACT_DATE=@value where CUSTOMER_ID=@customer_id", customer_id, toDate(next_contact_date));
        }

        /// <summary>
        /// 修改主电话。成功返回0
        /// </summary>
        public int updateTelephone(int customer_id, string telephone)
        {
            return execute("UPDATE " + table_ + " SET TELEPHONE=@value where CUSTOMER_ID=@customer_id", customer_id, telephone == null ? "" : telephone);
        }

        /// <summary>
        /// 修改第二个电话。成功返回0
        /// </summary>
        public int updateSecondTele(int customer_id, string second_tele)
        {
            return execute("UPDATE " + table_ + " SET SECOND_TELE=@value where CUSTOMER_ID=@customer_id", customer_id, second_tele == null ? "" : second_tele);
        }

        /// <summary>
        /// 修改第三个电话。成功返回0
        /// </summary>
        public int updateThirdTele(int customer_id, string third_tele)
        {
            return execute("UPDATE " + table_ + " SET THIRD_TELE=@value where CUSTOMER_ID=@customer_id", customer_id, third_tele == null ? "" : third_tele);
        }

        /// <summary>
        /// 修改合作用户类别及服务开始、到期、延期日期（空串存为NULL）。成功返回0
        /// </summary>
        public int updateVip(int customer_id, int vip_id, string vip_start_date, string vip_over_date, string vip_exten_date)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add("@vip_id", vip_id);
            values.Add("@vip_start_date", toDate(vip_start_date));
            values.Add("@vip_over_date", toDate(vip_over_date));
            values.Add("@vip_exten_date", toDate(vip_exten_date));
            return executeWithParams("UPDATE " + table_ + " SET VIP_ID=@vip_id, VIP_START_DATE=@vip_start_date, VIP_OVER_DATE=@vip_over_date, VIP_EXTEN_DATE=@vip_exten_date where CUSTOMER_ID=@customer_id", customer_id, values, "CustomerDB.updateVip");
        }

        /// <summary>
        /// 开通或关闭直播室：is_apply_direct_broadcast 1开通（记下开通日期），0未开通（日期清空）。成功返回0
        /// </summary>
        public int updateDirectBroadcast(int customer_id, int is_apply_direct_broadcast, string apply_direct_broadcast_date)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add("@is_apply", is_apply_direct_broadcast);
            values.Add("@apply_date", is_apply_direct_broadcast == 0 ? DBNull.Value : toDate(apply_direct_broadcast_date));
            return executeWithParams("UPDATE " + table_ + " SET IS_APPLY_DIRECT_BROADCAST=@is_apply, APPLY_DIRECT_BROADCAST_DATE=@apply_date where CUSTOMER_ID=@customer_id", customer_id, values, "CustomerDB.updateDirectBroadcast");
        }

        /// <summary>
        /// 把共享池中的客户取回为正常客户，归属user_id和group_id，分配时间为当前时间（同一事务）。成功返回0
        /// </summary>
        public int SharetoNormal(int customer_id, int user_id, int group_id)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            MySqlTransaction trans = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                trans = conn.BeginTransaction();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.Transaction = trans;
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                myCommand.Parameters.AddWithValue("@group_id", group_id);
                myCommand.CommandText = "UPDATE " + share_table_ + " SET CURRENT_USER_ID=@user_id, GROUP_ID=@group_id, ALLOC_DATE=NOW() where CUSTOMER_ID=@customer_id";
                if (myCommand.ExecuteNonQuery() > 0)
                {
                    myCommand.CommandText = "DELETE FROM " + normal_table_ + " where CUSTOMER_ID=@customer_id";
                    myCommand.ExecuteNonQuery();
                    myCommand.CommandText = "INSERT INTO " + normal_table_ + " SELECT * FROM " + share_table_ + " where CUSTOMER_ID=@customer_id";
                    myCommand.ExecuteNonQuery();
                    myCommand.CommandText = "DELETE FROM " + share_table_ + " where CUSTOMER_ID=@customer_id";
                    myCommand.ExecuteNonQuery();
                    ret = 0;
                }
                trans.Commit();
                trans = null;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerDB.SharetoNormal", ex);
                try
                {
                    if (trans != null)
                        trans.Rollback();
                }
                catch (System.Exception) { }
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

        private int executeWithParams(string sql, int customer_id, Dictionary<string, object> values, string where)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                foreach (KeyValuePair<string, object> kv in values)
                    myCommand.Parameters.AddWithValue(kv.Key, kv.Value);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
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
        /// 客户是否在共享池中
        /// </summary>
        public bool existShare(int customer_id)
        {
            return Convert.ToInt32(scalar("SELECT COUNT(*) FROM " + share_table_ + " WHERE customer_id=@customer_id", customer_id, null, 0)) > 0;
        }

        /// <summary>
        /// 时间条件：b/e为"yyyy-MM-dd"（含当天），null或空串不限
        /// </summary>
        private static string statDateWhere(string field, string b, string e, MySqlCommand cmd)
        {
            string where = "";
            if (!Tools.isNull(b))
            {
                where += " AND " + field + ">=@stat_b";
                cmd.Parameters.AddWithValue("@stat_b", Convert.ToDateTime(b).Date);
            }
            if (!Tools.isNull(e))
            {
                where += " AND " + field + "<@stat_e";
                cmd.Parameters.AddWithValue("@stat_e", Convert.ToDateTime(e).Date.AddDays(1));
            }
            return where;
        }

        /// <summary>
        /// 部门条件：groups为空时不限
        /// </summary>
        private static string statGroupWhere(List<int> groups, MySqlCommand cmd)
        {
            if (groups == null || groups.Count == 0)
            {
                return "";
            }
            cmd.Parameters.AddWithValue("@stat_groups", string.Join(",", groups));
            return " AND FIND_IN_SET(group_id, @stat_groups)";
        }

        /// <summary>
        /// 按周期分组的表达式：年；年*100+(月+10)；年*10000+(月+10)*100+(日+10)；年*1000000+(月+10)*10000+(日+10)*100+(时+10)
        /// </summary>
        private static string statCycleField(string field, AnalyseCycle cycle)
        {
            switch (cycle)
            {
                case AnalyseCycle.YEAR_STAT_KIND:
                    return "YEAR(" + field + ")";
                case AnalyseCycle.DAY_STAT_KIND:
                    return "(YEAR(" + field + ")*10000+(MONTH(" + field + ")+10)*100+DAY(" + field + ")+10)";
                case AnalyseCycle.HOUR_STAT_KIND:
                    return "(YEAR(" + field + ")*1000000+(MONTH(" + field + ")+10)*10000+(DAY(" + field + ")+10)*100+HOUR(" + field + ")+10)";
                default:
                    return "(YEAR(" + field + ")*100+MONTH(" + field + ")+10)";
            }
        }

        /// <summary>
        /// 时间段（年份、1-12月、1-31日、0-23时）
        /// </summary>
        private static string statSlotField(string field, AnalyseCycle cycle)
        {
            switch (cycle)
            {
                case AnalyseCycle.YEAR_STAT_KIND:
                    return "YEAR(" + field + ")";
                case AnalyseCycle.DAY_STAT_KIND:
                    return "DAY(" + field + ")";
                case AnalyseCycle.HOUR_STAT_KIND:
                    return "HOUR(" + field + ")";
                default:
                    return "MONTH(" + field + ")";
            }
        }

        /// <summary>
        /// 客户联系统计的条件（登记时间、部门、员工、省市、状态、分类、消费金额、联系情况）
        /// </summary>
        private string followWhere(string begin, string end, List<int> groups, int user_id, int province_id, int city_id, int status, int property_id, int money, int contact_condition, MySqlCommand cmd)
        {
            string where = " WHERE 1=1" + statDateWhere("reg_date", begin, end, cmd) + statGroupWhere(groups, cmd);
            if (user_id > 0)
            {
                where += " AND current_user_id=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
            }
            if (province_id > 0)
            {
                where += " AND province_id=@province_id";
                cmd.Parameters.AddWithValue("@province_id", province_id);
            }
            if (city_id > 0)
            {
                where += " AND city_id=@city_id";
                cmd.Parameters.AddWithValue("@city_id", city_id);
            }
            if (status > 0)
            {
                where += " AND status=@status";
                cmd.Parameters.AddWithValue("@status", status);
            }
            if (property_id > 0)
            {
                where += " AND property_id=@property_id";
                cmd.Parameters.AddWithValue("@property_id", property_id);
            }
            if (money > 0)
            {
                where += " AND total_deal_money>=@money";
                cmd.Parameters.AddWithValue("@money", money);
            }
            if (contact_condition == 0)
            {
                //未联系
                where += " AND contact_count=0";
            }
            else if (contact_condition == 1)
            {
                //已联系
                where += " AND contact_count>0";
            }
            return where;
        }

        /// <summary>
        /// 客户联系统计的记录数
        /// </summary>
        public int searchCount(string begin, string end, List<int> groups, int user_id, int province_id, int city_id, int status, int property_id, int money, int contact_condition)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + followWhere(begin, end, groups, user_id, province_id, city_id, status, property_id, money, contact_condition, cmd);
                ret = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.loge("CustomerDB.searchCount: " + ex.Message);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return ret;
        }

        /// <summary>
        /// 客户联系统计：第p页（从0起，每页ps条）
        /// </summary>
        public void search(string begin, string end, List<int> groups, int user_id, int province_id, int city_id, int status, int property_id, int money, int contact_condition, CustomerFollowSort sort, List<CustomerFollowInfo> list, int ps, int p)
        {
            string order;
            switch (sort)
            {
                case CustomerFollowSort.FOLLOW_CONTACT_COUNT:
                    order = "contact_count DESC";
                    break;
                case CustomerFollowSort.FOLLOW_FIRST_CONTACT_DATE:
                    order = "first_contact_date DESC";
                    break;
                case CustomerFollowSort.FOLLOW_LAST_CONTACT_DATE:
                    order = "last_contact_date DESC";
                    break;
                case CustomerFollowSort.FOLLOW_NO_CONTACT_DAYS:
                    //最久没联系的在前
                    order = "last_contact_date IS NULL, last_contact_date ASC";
                    break;
                default:
                    order = "reg_date DESC";
                    break;
            }
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT customer_id,customer_name,reg_date,total_deal_money,first_contact_date,last_contact_date,contact_count FROM " + table_
                    + followWhere(begin, end, groups, user_id, province_id, city_id, status, property_id, money, contact_condition, cmd)
                    + " ORDER BY " + order + ", customer_id DESC LIMIT @offset,@ps";
                cmd.Parameters.AddWithValue("@offset", Math.Max(p, 0) * ps);
                cmd.Parameters.AddWithValue("@ps", ps);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    CustomerFollowInfo info = new CustomerFollowInfo();
                    info.customer_id = Convert.ToInt32(reader["customer_id"]);
                    info.customer_name = reader["customer_name"].ToString();
                    info.reg_date = readDate(reader, "reg_date");
                    info.total_deal_money = Convert.ToDouble(reader["total_deal_money"]);
                    info.first_contact_date = readDate(reader, "first_contact_date");
                    info.last_contact_date = readDate(reader, "last_contact_date");
                    info.contact_count = Convert.ToInt32(reader["contact_count"]);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.loge("CustomerDB.search(follow): " + ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    try { reader.Close(); }
                    catch (System.Exception) { }
                }
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 分类变化趋势：分配时间在begin..end内的客户按分类计数，map[property_id] = 数量（0为未分类）
        /// groups为空不限部门；property、status大于0时作为条件
        /// </summary>
        public void searchStat(string begin, string end, List<int> groups, int property, int status, Hashtable map)
        {
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string sql = "SELECT property_id, COUNT(*) FROM " + table_ + " WHERE 1=1" + statDateWhere("alloc_date", begin, end, cmd) + statGroupWhere(groups, cmd);
                if (property > 0)
                {
                    sql += " AND property_id=@property_id";
                    cmd.Parameters.AddWithValue("@property_id", property);
                }
                if (status > 0)
                {
                    sql += " AND status=@status";
                    cmd.Parameters.AddWithValue("@status", status);
                }
                cmd.CommandText = sql + " GROUP BY property_id";
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    int id = reader.GetInt32(0);
                    if (id < 0) id = 0;
                    int count = Convert.ToInt32(reader.GetInt64(1));
                    map[id] = (map.ContainsKey(id) ? (int)map[id] : 0) + count;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.loge("CustomerDB.searchStat: " + ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    try { reader.Close(); }
                    catch (System.Exception) { }
                }
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 新客户发展趋势：登记时间在begin..end内的客户按周期统计
        /// status：0未签收 1已签收 -1不限；应收、回款金额客户表没有对应字段，记为0
        /// </summary>
        public void searchStat(string begin, string end, List<int> groups, int user_id, int province_id, int city_id, int status, int property_id, AnalyseCycle cycle, StatSum sum, List<CustomerGraphInfo> list)
        {
            string value;
            switch (sum)
            {
                case StatSum.TOTAL_AMOUNT:
                    value = "SUM(total_deal_money)";
                    break;
                case StatSum.RECEIVING_AMOUNT:
                case StatSum.Q:
                    value = "0";
                    break;
                case StatSum.CONTACT_NUM:
                    value = "SUM(contact_count)";
                    break;
                case StatSum.SALE_NUM:
                    value = "SUM(deal_times)";
                    break;
                default:
                    value = "COUNT(*)";
                    break;
            }
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string sql = "SELECT " + statCycleField("reg_date", cycle) + " AS stat_field_id, " + value + " AS stat_sum FROM " + table_
                    + " WHERE reg_date IS NOT NULL" + statDateWhere("reg_date", begin, end, cmd) + statGroupWhere(groups, cmd);
                if (user_id > 0)
                {
                    sql += " AND current_user_id=@user_id";
                    cmd.Parameters.AddWithValue("@user_id", user_id);
                }
                if (province_id > 0)
                {
                    sql += " AND province_id=@province_id";
                    cmd.Parameters.AddWithValue("@province_id", province_id);
                }
                if (city_id > 0)
                {
                    sql += " AND city_id=@city_id";
                    cmd.Parameters.AddWithValue("@city_id", city_id);
                }
                if (status == 0)
                {
                    sql += " AND check_user_id=0";
                }
                else if (status == 1)
                {
                    sql += " AND check_user_id>0";
                }
                if (property_id > 0)
                {
                    sql += " AND property_id=@property_id";
                    cmd.Parameters.AddWithValue("@property_id", property_id);
                }
                cmd.CommandText = sql + " GROUP BY stat_field_id ORDER BY stat_field_id";
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    CustomerGraphInfo info = new CustomerGraphInfo();
                    info.stat_field_id = Convert.ToInt32(reader["stat_field_id"]);
                    info.sum = reader.IsDBNull(1) ? 0 : Convert.ToDouble(reader.GetValue(1));
                    info.sum_field = info.sum.ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.loge("CustomerDB.searchStat(graph): " + ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    try { reader.Close(); }
                    catch (System.Exception) { }
                }
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 微信客户数：登记时间在b..e内、绑定了员工微信号（owner_uin）的客户，
        /// 按部门、员工、微信号和时间段分组计数
        /// </summary>
        public void weixinSearchStat(string b, string e, List<int> groups, int user_id, string uin, AnalyseCycle cycle, List<WeixinGraphInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string sql = "SELECT group_id, current_user_id, owner_uin, " + statSlotField("reg_date", cycle) + " AS time_slot, COUNT(*) FROM " + table_
                    + " WHERE owner_uin<>'' AND reg_date IS NOT NULL" + statDateWhere("reg_date", b, e, cmd) + statGroupWhere(groups, cmd);
                if (user_id > 0)
                {
                    sql += " AND current_user_id=@user_id";
                    cmd.Parameters.AddWithValue("@user_id", user_id);
                }
                if (!Tools.isNull(uin))
                {
                    sql += " AND owner_uin=@uin";
                    cmd.Parameters.AddWithValue("@uin", uin);
                }
                cmd.CommandText = sql + " GROUP BY group_id, current_user_id, owner_uin, time_slot ORDER BY time_slot";
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    WeixinGraphInfo info = new WeixinGraphInfo();
                    info.group_id = reader.GetInt32(0);
                    info.user_id = reader.GetInt32(1);
                    info.uin = reader.GetString(2);
                    info.time_slot = Convert.ToInt32(reader.GetValue(3));
                    info.sum = Convert.ToInt32(reader.GetInt64(4));
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.loge("CustomerDB.weixinSearchStat: " + ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    try { reader.Close(); }
                    catch (System.Exception) { }
                }
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 客户是否存在且未分配（current_user_id为0）
        /// </summary>
        public bool existNoAlloc(int customer_id)
        {
            return Convert.ToInt32(scalar("SELECT COUNT(*) FROM " + table_ + " where CUSTOMER_ID=@customer_id AND CURRENT_USER_ID=0", customer_id, null, 0)) > 0;
        }

        /// <summary>
        /// 未分配客户的条件：name为姓名/电话关键字，begin/end为登记日期(yyyy-MM-dd，含end当天)，property_id为0不限
        /// </summary>
        private string noAllocWhere(string name, string begin, string end, int property_id, string telOrName, MySqlCommand cmd)
        {
            string where = " where CURRENT_USER_ID=0";
            if (!Tools.isNull(name) && !name.Trim().Equals(""))
            {
                where += " AND (CUSTOMER_NAME LIKE @name OR TELEPHONE LIKE @name OR SECOND_TELE LIKE @name OR THIRD_TELE LIKE @name)";
                cmd.Parameters.AddWithValue("@name", "%" + name.Trim() + "%");
            }
            if (!Tools.isNull(telOrName) && !telOrName.Trim().Equals(""))
            {
                where += " AND (CUSTOMER_NAME LIKE @tel_or_name OR TELEPHONE LIKE @tel_or_name)";
                cmd.Parameters.AddWithValue("@tel_or_name", "%" + telOrName.Trim() + "%");
            }
            DateTime d;
            if (!Tools.isNull(begin) && DateTime.TryParse(begin, out d))
            {
                where += " AND REG_DATE>=@begin";
                cmd.Parameters.AddWithValue("@begin", d.Date);
            }
            if (!Tools.isNull(end) && DateTime.TryParse(end, out d))
            {
                where += " AND REG_DATE<@end";
                cmd.Parameters.AddWithValue("@end", d.Date.AddDays(1));
            }
            if (property_id > 0)
            {
                where += " AND PROPERTY_ID=@property_id";
                cmd.Parameters.AddWithValue("@property_id", property_id);
            }
            return where;
        }

        public int searchNoAllocCount(string name, string begin, string end, int property_id, string telOrName)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + noAllocWhere(name, begin, end, property_id, telOrName, cmd);
            return count12(cmd, "CustomerDB.searchNoAllocCount");
        }

        /// <summary>
        /// 未分配客户，最近登记的在前，ps每页条数，p从0开始
        /// </summary>
        public void searchNoAlloc(string name, string begin, string end, int property_id, string telOrName, List<CustomerInfo> list, int ps, int p)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT * FROM " + table_ + noAllocWhere(name, begin, end, property_id, telOrName, cmd) + " ORDER BY REG_DATE DESC, CUSTOMER_ID DESC LIMIT @start,@ps";
            cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
            cmd.Parameters.AddWithValue("@ps", ps);
            list12(cmd, list, "CustomerDB.searchNoAlloc");
        }

        /// <summary>
        /// 删除客户。成功返回0
        /// </summary>
        public int delete(int customer_id)
        {
            return execute("DELETE FROM " + table_ + " where CUSTOMER_ID=@customer_id", customer_id, null);
        }

        /// <summary>
        /// 批量删除客户。成功返回0
        /// </summary>
        public int delete(List<int> customer_ids)
        {
            return executeIds12("DELETE FROM " + table_ + " where FIND_IN_SET(CUSTOMER_ID, @ids)", customer_ids, null, "CustomerDB.delete");
        }

        /// <summary>
        /// 清除客户上记的回访摘要（最后联系时间、内容、联系次数）
        /// </summary>
        public int clearCustomerTalkback(List<int> customer_ids)
        {
            return executeIds12("UPDATE " + table_ + " SET LAST_CONTACT_DATE=NULL, LAST_CONTACT_TEXT='', CONTACT_COUNT=0 where FIND_IN_SET(CUSTOMER_ID, @ids)", customer_ids, null, "CustomerDB.clearCustomerTalkback");
        }

        /// <summary>
        /// 把客户分配给user_id（所在部门group_id），分配时间为当前时间。成功返回0
        /// </summary>
        public int allocCustomer(List<int> customer_ids, int user_id, int group_id)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add("@user_id", user_id);
            values.Add("@group_id", group_id);
            return executeIds12("UPDATE " + table_ + " SET CURRENT_USER_ID=@user_id, GROUP_ID=@group_id, ALLOC_DATE=NOW() where FIND_IN_SET(CUSTOMER_ID, @ids)", customer_ids, values, "CustomerDB.allocCustomer");
        }

        /// <summary>
        /// 分配客户并改为property_id分类。成功返回0
        /// </summary>
        public int allocCustomer(List<int> customer_ids, int user_id, int group_id, int property_id)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add("@user_id", user_id);
            values.Add("@group_id", group_id);
            values.Add("@property_id", property_id);
            return executeIds12("UPDATE " + table_ + " SET CURRENT_USER_ID=@user_id, GROUP_ID=@group_id, ALLOC_DATE=NOW(), PROPERTY_ID=@property_id, LAST_MODIFY_PROPERTY_DATE=NOW() where FIND_IN_SET(CUSTOMER_ID, @ids)", customer_ids, values, "CustomerDB.allocCustomer");
        }

        /// <summary>
        /// 客户编号→当前归属人
        /// </summary>
        public void getCurrentUserId(List<int> customer_ids, Hashtable map)
        {
            map12("SELECT CUSTOMER_ID, CURRENT_USER_ID FROM " + table_ + " where FIND_IN_SET(CUSTOMER_ID, @ids)", customer_ids, map, "CustomerDB.getCurrentUserId");
        }

        /// <summary>
        /// 客户编号→分类
        /// </summary>
        public void getSimpleCustomer(List<int> customer_ids, Hashtable map)
        {
            map12("SELECT CUSTOMER_ID, PROPERTY_ID FROM " + table_ + " where FIND_IN_SET(CUSTOMER_ID, @ids)", customer_ids, map, "CustomerDB.getSimpleCustomer");
        }

        /// <summary>
        /// 用户编号→名下客户数
        /// </summary>
        public void getCount(List<int> user_ids, Hashtable map)
        {
            map12("SELECT CURRENT_USER_ID, COUNT(*) FROM " + table_ + " where FIND_IN_SET(CURRENT_USER_ID, @ids) GROUP BY CURRENT_USER_ID", user_ids, map, "CustomerDB.getCount");
        }

        /// <summary>
        /// 某人名下各分类的客户数：分类→数量
        /// </summary>
        public void getCountByPropertyGroup(int user_id, Hashtable map)
        {
            map12("SELECT PROPERTY_ID, COUNT(*) FROM " + table_ + " where FIND_IN_SET(CURRENT_USER_ID, @ids) GROUP BY PROPERTY_ID", new List<int>() { user_id }, map, "CustomerDB.getCountByPropertyGroup");
        }

        /// <summary>
        /// 共享池中的客户分配给user_id后取回为正常客户
        /// </summary>
        public void SharetoNormal(List<int> customer_ids, int user_id, int group_id)
        {
            foreach (int cid in customer_ids)
            {
                SharetoNormal(cid, user_id, group_id);
            }
        }

        /// <summary>
        /// 共享池中的客户分配给user_id并改为property_id分类后取回为正常客户
        /// </summary>
        public void SharetoNormal(List<int> customer_ids, int user_id, int group_id, int property_id)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add("@property_id", property_id);
            executeIds12("UPDATE " + share_table_ + " SET PROPERTY_ID=@property_id, LAST_MODIFY_PROPERTY_DATE=NOW() where FIND_IN_SET(CUSTOMER_ID, @ids)", customer_ids, values, "CustomerDB.SharetoNormal");
            SharetoNormal(customer_ids, user_id, group_id);
        }

        /// <summary>
        /// 本对象的表（共享池/无效池）中的客户原样取回为正常客户
        /// </summary>
        public int SharetoNormal(List<int> customer_ids)
        {
            return moveTo(normal_table_, customer_ids);
        }

        /// <summary>
        /// 选择客户：全部客户中按编号、姓名或电话查找
        /// </summary>
        public int searchCount(string text)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + selectWhere12(null, 0, text, cmd);
            return count12(cmd, "CustomerDB.searchCount");
        }

        public void search(string text, List<CustomerInfo> list, int ps, int p)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT * FROM " + table_ + selectWhere12(null, 0, text, cmd) + " ORDER BY CUSTOMER_ID DESC LIMIT @start,@ps";
            cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
            cmd.Parameters.AddWithValue("@ps", ps);
            list12(cmd, list, "CustomerDB.search");
        }

        /// <summary>
        /// 选择客户：本部门（group_id，或groups列出的部门）的客户，property_id/status为0不限，begin/end为登记日期（null不限）
        /// </summary>
        public int searchMyGroupCount(int group_id, int property_id, int status, string text, string begin, string end)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + selectWhere12(new List<int>() { group_id }, 0, text, cmd) + otherWhere12(property_id, status, begin, end, cmd);
            return count12(cmd, "CustomerDB.searchMyGroupCount");
        }

        public void searchMyGroup(List<int> groups, int property_id, int status, string text, string begin, string end, List<CustomerInfo> list, int ps, int p)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT * FROM " + table_ + selectWhere12(groups, 0, text, cmd) + otherWhere12(property_id, status, begin, end, cmd) + " ORDER BY CUSTOMER_ID DESC LIMIT @start,@ps";
            cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
            cmd.Parameters.AddWithValue("@ps", ps);
            list12(cmd, list, "CustomerDB.searchMyGroup");
        }

        /// <summary>
        /// 我的客户（current_user_id为user_id）：text编号/姓名/电话，property_id为0不限，begin/end为登记日期（null不限）
        /// </summary>
        public int searchMyCucsomterCount(int user_id, string text, int property_id, string begin, string end)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + selectWhere12(null, user_id, text, cmd) + otherWhere12(property_id, 0, begin, end, cmd);
            return count12(cmd, "CustomerDB.searchMyCucsomterCount");
        }

        public void searchMyCustomer(int user_id, string text, int property_id, string begin, string end, List<CustomerInfo> list, int ps, int p)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT * FROM " + table_ + selectWhere12(null, user_id, text, cmd) + otherWhere12(property_id, 0, begin, end, cmd) + " ORDER BY CUSTOMER_ID DESC LIMIT @start,@ps";
            cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
            cmd.Parameters.AddWithValue("@ps", ps);
            list12(cmd, list, "CustomerDB.searchMyCustomer");
        }

        /// <summary>
        /// 客户列表的组合查询（全部客户、共享池）：-1或0为不限。key为s_keyword查找的字段（同myWhere13），telephone电话，
        /// begin_money/end_money资金量，groups部门，alloc_user_id归属人，status_id状态（-1不限），no_contact_days超过几天未联系，
        /// act_type_id特殊条件（同myWhere13的talkback），type为begin_date/end_date所指的日期（同myWhere13的date_type，含end当天），
        /// user_level_id归属人等级，stock_list持有的股票，select_customer_type客户类型，s_weixin_ids归属微信号(uin)。is_weixin_agree不作条件
        /// </summary>
        private string listWhere12(int key, string s_keyword, string telephone, int property_id, int begin_money, int end_money, List<int> groups, int alloc_user_id,
            string begin_date, string end_date, int status_id, int customer_source_id, string product, int platform_id, int no_contact_days,
            int act_type_id, int province_id, int city_id, int type, int child_property_id, int child_source_id, int user_level_id, int vip_id,
            List<int> stock_list, int select_customer_type, string s_weixin_ids, int join_version_s, MySqlCommand cmd)
        {
            string where = selectWhere12(groups, alloc_user_id, null, cmd) + keyWhere13(key, s_keyword, cmd);
            if (!Tools.isNull(telephone) && !telephone.Trim().Equals(""))
            {
                where += " AND (TELEPHONE LIKE @telephone OR SECOND_TELE LIKE @telephone OR THIRD_TELE LIKE @telephone)";
                cmd.Parameters.AddWithValue("@telephone", "%" + telephone.Trim() + "%");
            }
            if (begin_money >= 0)
            {
                where += " AND TOTAL_DEAL_MONEY>=@begin_money";
                cmd.Parameters.AddWithValue("@begin_money", begin_money);
            }
            if (end_money >= 0)
            {
                where += " AND TOTAL_DEAL_MONEY<=@end_money";
                cmd.Parameters.AddWithValue("@end_money", end_money);
            }
            where += otherWhere12(property_id, 0, null, null, cmd) + dateWhere13(type, begin_date, end_date, cmd) + talkbackWhere13(act_type_id);
            if (status_id >= 0)
            {
                where += " AND STATUS=@status_id";
                cmd.Parameters.AddWithValue("@status_id", status_id);
            }
            if (stock_list != null && stock_list.Count > 0)
            {
                where += " AND CUSTOMER_ID IN (SELECT customer_id FROM " + Tools.getConfusionTableName("customer_own_stock") + " where FIND_IN_SET(stock_id, @stocks))";
                cmd.Parameters.AddWithValue("@stocks", string.Join(",", stock_list));
            }
            if (select_customer_type >= 0)
            {
                where += " AND RCONTACT_TYPE=@rcontact_type";
                cmd.Parameters.AddWithValue("@rcontact_type", select_customer_type);
            }
            if (!Tools.isNull(s_weixin_ids) && !s_weixin_ids.Trim().Equals(""))
            {
                where += " AND OWNER_UIN=@owner_uin";
                cmd.Parameters.AddWithValue("@owner_uin", s_weixin_ids.Trim());
            }
            string[] names = { "SOURCE_ID", "PLATFORM_ID", "PROVINCE_ID", "CITY_ID", "AD_TEL_ID", "CHILD_SOURCE_ID", "VIP_ID", "JOIN_VERSION_ID" };
            int[] values = { customer_source_id, platform_id, province_id, city_id, child_property_id, child_source_id, vip_id, join_version_s };
            for (int i = 0; i < names.Length; i++)
            {
                if (values[i] > 0)
                {
                    where += " AND " + names[i] + "=@f" + i;
                    cmd.Parameters.AddWithValue("@f" + i, values[i]);
                }
            }
            if (!Tools.isNull(product) && !product.Trim().Equals(""))
            {
                where += " AND REAL_ACCOUNT LIKE @product";
                cmd.Parameters.AddWithValue("@product", "%" + product.Trim() + "%");
            }
            if (no_contact_days > 0)
            {
                where += " AND IFNULL(LAST_CONTACT_DATE, IFNULL(ALLOC_DATE, REG_DATE))<@no_contact";
                cmd.Parameters.AddWithValue("@no_contact", DateTime.Now.AddDays(-no_contact_days));
            }
            if (user_level_id > 0)
            {
                where += " AND CURRENT_USER_ID IN (SELECT user_id FROM " + Tools.getConfusionTableName("user_info") + " where level=@user_level_id)";
                cmd.Parameters.AddWithValue("@user_level_id", user_level_id);
            }
            return where;
        }

        public int searchCount(int key, string s_keyword, string telephone, int property_id, int begin_money, int end_money, List<int> groups, int alloc_user_id,
            string begin_date, string end_date, int status_id, int customer_source_id, int is_weixin_agree, string product, int platform_id, int no_contact_days,
            int act_type_id, int province_id, int city_id, int type, int child_property_id, int child_source_id, int user_level_id, int vip_id,
            List<int> stock_list, int select_customer_type, string s_weixin_ids, int join_version_s)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + listWhere12(key, s_keyword, telephone, property_id, begin_money, end_money, groups, alloc_user_id, begin_date, end_date,
                status_id, customer_source_id, product, platform_id, no_contact_days, act_type_id, province_id, city_id, type, child_property_id, child_source_id, user_level_id, vip_id,
                stock_list, select_customer_type, s_weixin_ids, join_version_s, cmd);
            return count12(cmd, "CustomerDB.searchCount");
        }

        /// <summary>
        /// 同searchCount的条件，ps每页条数，p从0开始；o为排序方式（同searchMyCustomer的sort_rule）
        /// </summary>
        public void search(int key, string s_keyword, string telephone, int property_id, int begin_money, int end_money, List<int> groups, int alloc_user_id,
            string begin_date, string end_date, int status_id, int customer_source_id, int is_weixin_agree, string product, int platform_id, int no_contact_days,
            int act_type_id, int o, int province_id, int city_id, int type, int child_property_id, int child_source_id, int user_level_id, int vip_id,
            List<int> stock_list, int select_customer_type, string s_weixin_ids, int join_version_s, List<CustomerInfo> list, int ps, int p)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT * FROM " + table_ + listWhere12(key, s_keyword, telephone, property_id, begin_money, end_money, groups, alloc_user_id, begin_date, end_date,
                status_id, customer_source_id, product, platform_id, no_contact_days, act_type_id, province_id, city_id, type, child_property_id, child_source_id, user_level_id, vip_id,
                stock_list, select_customer_type, s_weixin_ids, join_version_s, cmd)
                + " ORDER BY " + orderField13(o) + " DESC, CUSTOMER_ID DESC LIMIT @start,@ps";
            cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
            cmd.Parameters.AddWithValue("@ps", ps);
            list13(cmd, list, "CustomerDB.search");
        }

        private static string selectWhere12(List<int> groups, int user_id, string text, MySqlCommand cmd)
        {
            string where = " where 1=1";
            if (groups != null && groups.Count > 0)
            {
                List<string> ids = new List<string>();
                foreach (int g in groups)
                    ids.Add(g.ToString());
                where += " AND FIND_IN_SET(GROUP_ID, @groups)";
                cmd.Parameters.AddWithValue("@groups", string.Join(",", ids.ToArray()));
            }
            if (user_id > 0)
            {
                where += " AND CURRENT_USER_ID=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
            }
            if (!Tools.isNull(text) && !text.Trim().Equals(""))
            {
                where += " AND (CUSTOMER_NAME LIKE @text OR TELEPHONE LIKE @text OR SECOND_TELE LIKE @text OR THIRD_TELE LIKE @text OR CUSTOMER_ID=@text_id)";
                cmd.Parameters.AddWithValue("@text", "%" + text.Trim() + "%");
                int id;
                cmd.Parameters.AddWithValue("@text_id", int.TryParse(text.Trim(), out id) ? id : -1);
            }
            return where;
        }

        private static string otherWhere12(int property_id, int status, string begin, string end, MySqlCommand cmd)
        {
            string where = "";
            if (property_id > 0)
            {
                where += " AND PROPERTY_ID=@property_id";
                cmd.Parameters.AddWithValue("@property_id", property_id);
            }
            if (status > 0)
            {
                where += " AND STATUS=@status";
                cmd.Parameters.AddWithValue("@status", status);
            }
            //登记日期，end当天也算在内
            return where + dateWhere13(2, begin, end, cmd);
        }

        /// <summary>
        /// property_id分类中超过days天没有联系的客户编号（从未联系的按分配时间算）
        /// </summary>
        public void getOverDaysNoContact(int property_id, int days, List<int> ids)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT CUSTOMER_ID FROM " + table_ + " where PROPERTY_ID=@property_id AND IFNULL(LAST_CONTACT_DATE, IFNULL(ALLOC_DATE, REG_DATE))<@date", conn);
                cmd.Parameters.AddWithValue("@property_id", property_id);
                cmd.Parameters.AddWithValue("@date", DateTime.Now.AddDays(-days));
                myDataReader = cmd.ExecuteReader();
                while (myDataReader.Read())
                {
                    ids.Add(Convert.ToInt32(myDataReader[0]));
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerDB.getOverDaysNoContact", ex);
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
        /// 本对象的表（正常客户、共享池或无效池）中全部客户的编号
        /// </summary>
        public void getAllCustomerId(List<int> ids)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT CUSTOMER_ID FROM " + table_ + " ORDER BY CUSTOMER_ID", conn);
                myDataReader = cmd.ExecuteReader();
                while (myDataReader.Read())
                {
                    ids.Add(Convert.ToInt32(myDataReader[0]));
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerDB.getAllCustomerId", ex);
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

        private int count12(MySqlCommand cmd, string where)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                cmd.Connection = conn;
                count = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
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

        private void list12(MySqlCommand cmd, List<CustomerInfo> list, string where)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                cmd.Connection = conn;
                myDataReader = cmd.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerInfo info = new CustomerInfo();
                    fill(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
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

        private void map12(string sql, List<int> ids, Hashtable map, string where)
        {
            if (ids == null || ids.Count == 0)
                return;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@ids", string.Join(",", ids.ConvertAll(x => x.ToString()).ToArray()));
                myDataReader = cmd.ExecuteReader();
                while (myDataReader.Read())
                {
                    int key = Convert.ToInt32(myDataReader[0]);
                    map[key] = (myDataReader[1] is DBNull) ? 0 : Convert.ToInt32(myDataReader[1]);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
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

        private int executeIds12(string sql, List<int> ids, Dictionary<string, object> values, string where)
        {
            if (ids == null || ids.Count == 0)
                return 0;
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@ids", string.Join(",", ids.ConvertAll(x => x.ToString()).ToArray()));
                if (values != null)
                {
                    foreach (KeyValuePair<string, object> kv in values)
                        cmd.Parameters.AddWithValue(kv.Key, kv.Value);
                }
                cmd.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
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
        /// 编号为customer_id的客户是否是user_id名下的（groups不为空时还须在这些部门中）。是返回1，否则0
        /// </summary>
        public int searchMyGroupCountById(List<int> groups, int user_id, int customer_id)
        {
            MySqlCommand cmd = new MySqlCommand();
            string where = " where CUSTOMER_ID=@customer_id";
            cmd.Parameters.AddWithValue("@customer_id", customer_id);
            if (groups != null && groups.Count > 0)
            {
                where += " AND FIND_IN_SET(GROUP_ID, @groups)";
                cmd.Parameters.AddWithValue("@groups", string.Join(",", groups));
            }
            if (user_id > 0)
            {
                where += " AND CURRENT_USER_ID=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
            }
            cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + where;
            return count13(cmd, "CustomerDB.searchMyGroupCountById");
        }

        /// <summary>
        /// 我的客户的条件：province/city/source为0或-1不限；key -1全部字段，1姓名，2昵称，3备注名，4微信号，5编号，6电话；
        /// property/platform/子分类/子来源为0不限；status为-1不限；product为实户帐号；no_contact_days大于0时为超过这么多天没有跟进；
        /// talkback -1不限，0无回访，1有回访，2有归属人，3无归属人，4有通话，5无通话，6有微信，7无微信，10开通直播室，11有电话，12无电话；
        /// date_type 1分配时间（没有时按登记时间），2登记时间，3服务未到期，4服务已到期；begin/end为"yyyy-MM-dd"（含当天），null不限；
        /// vip_id、rcontact_type、股龄为-1不限
        /// </summary>
        private string myWhere13(int user_id, int province_id, int city_id, int key, string text, int property_id, string begin, string end, int source_id, string product,
            int platform_id, int status, int no_contact_days, int talkback, int date_type, int child_property_id, int child_source_id, int vip_id, int rcontact_type,
            int stock_age_from, int stock_age_to, MySqlCommand cmd)
        {
            string where = " where CURRENT_USER_ID=@user_id";
            cmd.Parameters.AddWithValue("@user_id", user_id);
            if (province_id > 0)
            {
                where += " AND PROVINCE_ID=@province_id";
                cmd.Parameters.AddWithValue("@province_id", province_id);
            }
            if (city_id > 0)
            {
                where += " AND CITY_ID=@city_id";
                cmd.Parameters.AddWithValue("@city_id", city_id);
            }
            where += keyWhere13(key, text, cmd);
            if (property_id > 0)
            {
                where += " AND PROPERTY_ID=@property_id";
                cmd.Parameters.AddWithValue("@property_id", property_id);
            }
            where += dateWhere13(date_type, begin, end, cmd);
            if (source_id > 0)
            {
                where += " AND SOURCE_ID=@source_id";
                cmd.Parameters.AddWithValue("@source_id", source_id);
            }
            if (!Tools.isNull(product) && !product.Trim().Equals(""))
            {
                where += " AND REAL_ACCOUNT LIKE @product";
                cmd.Parameters.AddWithValue("@product", "%" + product.Trim() + "%");
            }
            if (platform_id > 0)
            {
                where += " AND PLATFORM_ID=@platform_id";
                cmd.Parameters.AddWithValue("@platform_id", platform_id);
            }
            if (status >= 0)
            {
                where += " AND STATUS=@status";
                cmd.Parameters.AddWithValue("@status", status);
            }
            if (no_contact_days > 0)
            {
                where += " AND IFNULL(LAST_CONTACT_DATE, IFNULL(ALLOC_DATE, REG_DATE))<@no_contact";
                cmd.Parameters.AddWithValue("@no_contact", DateTime.Now.AddDays(-no_contact_days));
            }
            where += talkbackWhere13(talkback);
            if (child_property_id > 0)
            {
                where += " AND AD_TEL_ID=@child_property_id";
                cmd.Parameters.AddWithValue("@child_property_id", child_property_id);
            }
            if (child_source_id > 0)
            {
                where += " AND CHILD_SOURCE_ID=@child_source_id";
                cmd.Parameters.AddWithValue("@child_source_id", child_source_id);
            }
            if (vip_id >= 0)
            {
                where += " AND VIP_ID=@vip_id";
                cmd.Parameters.AddWithValue("@vip_id", vip_id);
            }
            if (rcontact_type >= 0)
            {
                where += " AND RCONTACT_TYPE=@rcontact_type";
                cmd.Parameters.AddWithValue("@rcontact_type", rcontact_type);
            }
            if (stock_age_from >= 0 && stock_age_to >= 0)
            {
                where += " AND STOCK_AGE>=@stock_age_from AND STOCK_AGE<=@stock_age_to";
                cmd.Parameters.AddWithValue("@stock_age_from", stock_age_from);
                cmd.Parameters.AddWithValue("@stock_age_to", stock_age_to);
            }
            return where;
        }

        /// <summary>
        /// key为text查找的字段：1姓名，2昵称，3备注名，4微信号，5编号，6电话，其他为这些字段全部
        /// </summary>
        private static string keyWhere13(int key, string text, MySqlCommand cmd)
        {
            string where = "";
            if (!Tools.isNull(text) && !text.Trim().Equals(""))
            {
                string t = text.Trim();
                cmd.Parameters.AddWithValue("@text", "%" + t + "%");
                int id;
                cmd.Parameters.AddWithValue("@text_id", int.TryParse(t, out id) ? id : -1);
                switch (key)
                {
                    case 1:
                        where += " AND CUSTOMER_NAME LIKE @text";
                        break;
                    case 2:
                        where += " AND NICK_NAME LIKE @text";
                        break;
                    case 3:
                        where += " AND REMARK_NAME LIKE @text";
                        break;
                    case 4:
                        where += " AND WEIXIN LIKE @text";
                        break;
                    case 5:
                        where += " AND CUSTOMER_ID=@text_id";
                        break;
                    case 6:
                        where += " AND (TELEPHONE LIKE @text OR SECOND_TELE LIKE @text OR THIRD_TELE LIKE @text)";
                        break;
                    default:
                        where += " AND (CUSTOMER_NAME LIKE @text OR TELEPHONE LIKE @text OR SECOND_TELE LIKE @text OR THIRD_TELE LIKE @text OR QQ LIKE @text"
                            + " OR WEIXIN LIKE @text OR NICK_NAME LIKE @text OR REMARK_NAME LIKE @text OR CUSTOMER_ID=@text_id)";
                        break;
                }
            }
            return where;
        }

        /// <summary>
        /// date_type 1分配时间（没有时按登记时间），2登记时间，3服务未到期，4服务已到期；begin/end为"yyyy-MM-dd"（含当天），null不限
        /// </summary>
        private static string dateWhere13(int date_type, string begin, string end, MySqlCommand cmd)
        {
            string where = "";
            string date_field = "IFNULL(ALLOC_DATE, REG_DATE)";
            if (date_type == 2)
            {
                date_field = "REG_DATE";
            }
            else if (date_type == 3)
            {
                where += " AND VIP_OVER_DATE>=NOW()";
            }
            else if (date_type == 4)
            {
                where += " AND VIP_OVER_DATE<NOW()";
            }
            DateTime d;
            if (date_type == 1 || date_type == 2)
            {
                if (!Tools.isNull(begin) && DateTime.TryParse(begin, out d))
                {
                    where += " AND " + date_field + ">=@begin";
                    cmd.Parameters.AddWithValue("@begin", d.Date);
                }
                if (!Tools.isNull(end) && DateTime.TryParse(end, out d))
                {
                    where += " AND " + date_field + "<@end";
                    cmd.Parameters.AddWithValue("@end", d.Date.AddDays(1));
                }
            }
            return where;
        }

        /// <summary>
        /// 特殊条件：-1不限，0无回访，1有回访，2有归属人，3无归属人，4有通话，5无通话，6有微信，7无微信，10开通直播室，11有电话，12无电话
        /// </summary>
        private static string talkbackWhere13(int talkback)
        {
            string where = "";
            switch (talkback)
            {
                case 0:
                    where += " AND CONTACT_COUNT=0";
                    break;
                case 1:
                    where += " AND CONTACT_COUNT>0";
                    break;
                case 2:
                    where += " AND CURRENT_USER_ID>0";
                    break;
                case 3:
                    where += " AND CURRENT_USER_ID=0";
                    break;
                case 4:
                    where += " AND CALL_OUT_TIMES>0";
                    break;
                case 5:
                    where += " AND CALL_OUT_TIMES=0";
                    break;
                case 6:
                    where += " AND IS_WEIXIN=1";
                    break;
                case 7:
                    where += " AND IS_WEIXIN<>1";
                    break;
                case 10:
                    where += " AND IS_APPLY_DIRECT_BROADCAST<>0";
                    break;
                case 11:
                    where += " AND TELEPHONE<>''";
                    break;
                case 12:
                    where += " AND TELEPHONE=''";
                    break;
            }
            return where;
        }

        /// <summary>
        /// 排序字段：0登记时间，1分配时间，2跟进时间，3分类修改时间
        /// </summary>
        private static string orderField13(int sort_rule)
        {
            switch (sort_rule)
            {
                case 0:
                    return "REG_DATE";
                case 2:
                    return "LAST_CONTACT_DATE";
                case 3:
                    return "LAST_MODIFY_PROPERTY_DATE";
                default:
                    return "ALLOC_DATE";
            }
        }

        /// <summary>
        /// 我的客户按条件计数，条件见myWhere13
        /// </summary>
        public int searchMyCucsomterCount(int user_id, int province_id, int city_id, int key, string text, int property_id, string begin, string end, int source_id, string product,
            int platform_id, int status, int no_contact_days, int talkback, int date_type, int child_property_id, int child_source_id, int vip_id, int rcontact_type,
            int stock_age_from, int stock_age_to)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + myWhere13(user_id, province_id, city_id, key, text, property_id, begin, end, source_id, product, platform_id, status,
                no_contact_days, talkback, date_type, child_property_id, child_source_id, vip_id, rcontact_type, stock_age_from, stock_age_to, cmd);
            return count13(cmd, "CustomerDB.searchMyCucsomterCount");
        }

        /// <summary>
        /// 我的客户按条件搜索第p页（从0起，每页ps条）。sort_rule 0登记时间，1分配时间，2跟进时间，3分类修改时间（都是新的在前）；
        /// show_share为true时调用方显示share_to_user列（本表没有分享记录，保持空）
        /// </summary>
        public void searchMyCustomer(int user_id, int province_id, int city_id, int key, string text, int property_id, string begin, string end, int source_id, string product,
            int platform_id, int status, int no_contact_days, int talkback, int sort_rule, bool show_share, int date_type, int child_property_id, int child_source_id, int vip_id,
            int rcontact_type, int stock_age_from, int stock_age_to, List<CustomerInfo> list, int ps, int p)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT * FROM " + table_ + myWhere13(user_id, province_id, city_id, key, text, property_id, begin, end, source_id, product, platform_id, status,
                no_contact_days, talkback, date_type, child_property_id, child_source_id, vip_id, rcontact_type, stock_age_from, stock_age_to, cmd)
                + " ORDER BY " + orderField13(sort_rule) + " DESC, CUSTOMER_ID DESC LIMIT @start,@ps";
            cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
            cmd.Parameters.AddWithValue("@ps", ps);
            list13(cmd, list, "CustomerDB.searchMyCustomer");
        }

        /// <summary>
        /// 全部客户按简单条件计数：text姓名/电话/编号，telephone电话，property_id分类、begin_money资金量下限、user_id归属人（0或-1不限），
        /// begin/end登记日期（"yyyy-MM-dd"，含end当天，null不限），status状态（-1不限）
        /// </summary>
        public int searchCount(string text, string telephone, int property_id, int begin_money, int user_id, string begin, string end, int status)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + shortWhere13(text, telephone, property_id, begin_money, user_id, begin, end, status, cmd);
            return count13(cmd, "CustomerDB.searchCount");
        }

        /// <summary>
        /// 同上条件的第p页（从0起，每页ps条），最近登记的在前
        /// </summary>
        public void search(string text, string telephone, int property_id, int begin_money, int user_id, string begin, string end, int status, List<CustomerInfo> list, int ps, int p)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT * FROM " + table_ + shortWhere13(text, telephone, property_id, begin_money, user_id, begin, end, status, cmd)
                + " ORDER BY REG_DATE DESC, CUSTOMER_ID DESC LIMIT @start,@ps";
            cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
            cmd.Parameters.AddWithValue("@ps", ps);
            list13(cmd, list, "CustomerDB.search");
        }

        private static string shortWhere13(string text, string telephone, int property_id, int begin_money, int user_id, string begin, string end, int status, MySqlCommand cmd)
        {
            string where = selectWhere12(null, user_id, text, cmd) + otherWhere12(property_id, 0, null, null, cmd) + dateWhere13(2, begin, end, cmd);
            if (!Tools.isNull(telephone) && !telephone.Trim().Equals(""))
            {
                where += " AND (TELEPHONE LIKE @telephone OR SECOND_TELE LIKE @telephone OR THIRD_TELE LIKE @telephone)";
                cmd.Parameters.AddWithValue("@telephone", "%" + telephone.Trim() + "%");
            }
            if (begin_money > 0)
            {
                where += " AND TOTAL_DEAL_MONEY>=@begin_money";
                cmd.Parameters.AddWithValue("@begin_money", begin_money);
            }
            if (status >= 0)
            {
                where += " AND STATUS=@status";
                cmd.Parameters.AddWithValue("@status", status);
            }
            return where;
        }

        /// <summary>
        /// 按电话号码（三个号码字段任一个）读取客户，有多个时取最新的。找到返回0
        /// </summary>
        public int get(string telephone, CustomerInfo info)
        {
            int customer_id = getCustomerIDByTelephone(telephone);
            if (customer_id == 0)
                return DBError.UNKNOW_ERROR;
            return get(customer_id, info);
        }

        /// <summary>
        /// 清空客户的备注（包括备注全文）。成功返回0
        /// </summary>
        public int clearNotes(List<int> customer_ids)
        {
            executeIds12("DELETE FROM " + detail_table_ + " where FIND_IN_SET(CUSTOMER_ID, @ids)", customer_ids, null, "CustomerDB.clearNotes");
            return executeIds12("UPDATE " + table_ + " SET CONTENT='' where FIND_IN_SET(CUSTOMER_ID, @ids)", customer_ids, null, "CustomerDB.clearNotes");
        }

        /// <summary>
        /// 读取外部同步进来、还没有整理的客户资料（表中原样的电话、地址）。找到返回0
        /// </summary>
        public int getNoEncryptCustomer(int customer_id, CustomerInfo info)
        {
            return get(customer_id, info);
        }

        /// <summary>
        /// 写回整理后的三个电话号码和地址。成功返回0
        /// </summary>
        public int updateImportantEncTelephoneAddr(int customer_id, CustomerInfo info)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values.Add("@telephone", info.telephone == null ? "" : info.telephone);
            values.Add("@second_tele", info.second_tele == null ? "" : info.second_tele);
            values.Add("@third_tele", info.third_tele == null ? "" : info.third_tele);
            values.Add("@addr", info.addr == null ? "" : info.addr);
            return executeWithParams("UPDATE " + table_ + " SET TELEPHONE=@telephone, SECOND_TELE=@second_tele, THIRD_TELE=@third_tele, ADDR=@addr where CUSTOMER_ID=@customer_id",
                customer_id, values, "CustomerDB.updateImportantEncTelephoneAddr");
        }

        /// <summary>
        /// 全部客户第p页（从0起，每页ps条），按编号
        /// </summary>
        public void getListAll(List<CustomerInfo> list, int ps, int p)
        {
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = "SELECT * FROM " + table_ + " ORDER BY CUSTOMER_ID LIMIT @start,@ps";
            cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
            cmd.Parameters.AddWithValue("@ps", ps);
            list13(cmd, list, "CustomerDB.getListAll");
        }

        /// <summary>
        /// 客户恢复为初始状态（状态0，即新建客户的状态）。成功返回0
        /// </summary>
        public int restoreStatus(int customer_id)
        {
            return execute("UPDATE " + table_ + " SET STATUS=0 where CUSTOMER_ID=@customer_id", customer_id, null);
        }

        /// <summary>
        /// 开模拟户需要的资料是否完整：姓名、地址、18位身份证号
        /// </summary>
        public bool customer_is_noraml(CustomerInfo info)
        {
            if (info == null || Tools.isNull(info.customer_name) || info.customer_name.Trim().Equals(""))
                return false;
            if (Tools.isNull(info.addr) || info.addr.Trim().Equals(""))
                return false;
            if (Tools.isNull(info.id_card) || info.id_card.Trim().Length != 18)
                return false;
            return true;
        }

        /// <summary>
        /// 开实户需要的资料是否完整：模拟户的资料加开户行、银行帐号
        /// </summary>
        public bool customer_is_adv_noraml(CustomerInfo info)
        {
            if (!customer_is_noraml(info))
                return false;
            if (Tools.isNull(info.bank_name) || info.bank_name.Trim().Equals(""))
                return false;
            if (Tools.isNull(info.bank_account) || info.bank_account.Trim().Equals(""))
                return false;
            return true;
        }

        private int count13(MySqlCommand cmd, string where)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                cmd.Connection = conn;
                count = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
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
        /// 执行查询填入list，未跟进天数按最后跟进时间（没有时按分配/登记时间）算
        /// </summary>
        private void list13(MySqlCommand cmd, List<CustomerInfo> list, string where)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                cmd.Connection = conn;
                myDataReader = cmd.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerInfo info = new CustomerInfo();
                    fill(myDataReader, info);
                    string last = !Tools.isNull(info.last_contact_date) ? info.last_contact_date : (!Tools.isNull(info.alloc_date) ? info.alloc_date : info.reg_date);
                    DateTime d;
                    if (!Tools.isNull(last) && DateTime.TryParse(last, out d))
                    {
                        info.no_contact_days = (int)(DateTime.Today - d.Date).TotalDays;
                    }
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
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
        /// 员工微信owner_uin上微信号为weixin的客户编号（有多个时取最新的），没有返回0
        /// </summary>
        public int getCustomerIDByWeixin(string owner_uin, string weixin)
        {
            int id = 0;
            WeixinDBExec.query("CustomerDB.getCustomerIDByWeixin", "SELECT customer_id FROM " + table_ + " WHERE owner_uin=@owner_uin AND weixin=@weixin ORDER BY customer_id DESC LIMIT 1",
                delegate(MySqlDataReader r) { id = Convert.ToInt32(r["customer_id"]); }, "@owner_uin", owner_uin, "@weixin", weixin);
            return id;
        }
    }
}
