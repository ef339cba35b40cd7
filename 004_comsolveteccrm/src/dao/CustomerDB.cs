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
    }
}
