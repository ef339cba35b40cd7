using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工工作微信表user_weixin
    /// </summary>
    public class UserWeixinDB
    {
        private static String table_ = Tools.getConfusionTableName("user_weixin");

        public UserWeixinDB() { }

        /// <summary>
        /// 获取所有员工微信
        /// </summary>
        public void getAllRecord(List<UserWeixinInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT weixin_id,uin,nick_name,weixin_number,login_user,password,payment_password,user_id,group_id,status,is_online,DATE_FORMAT(last_login_date,'%Y-%m-%d %H:%i:%s') AS last_login_date,bridge_number,own_number,mobile_serial,mobile_model,weixin_feature,bank_card_info,apply_channel,DATE_FORMAT(apply_date,'%Y-%m-%d %H:%i:%s') AS apply_date,apply_user,customer_property_id,customer_child_property_id,notes FROM " + table_ + " ORDER BY weixin_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserWeixinInfo info = new UserWeixinInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserWeixinDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, UserWeixinInfo info)
        {
            info.weixin_id = Convert.ToInt32(myDataReader["weixin_id"].ToString());
            info.uin = myDataReader["uin"].ToString();
            info.nick_name = myDataReader["nick_name"].ToString();
            info.weixin_number = myDataReader["weixin_number"].ToString();
            info.login_user = myDataReader["login_user"].ToString();
            info.password = myDataReader["password"].ToString();
            info.payment_password = myDataReader["payment_password"].ToString();
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
            info.status = Convert.ToInt32(myDataReader["status"].ToString());
            info.is_online = Convert.ToInt32(myDataReader["is_online"].ToString());
            info.last_login_date = myDataReader["last_login_date"].ToString();
            info.bridge_number = myDataReader["bridge_number"].ToString();
            info.own_number = myDataReader["own_number"].ToString();
            info.mobile_serial = myDataReader["mobile_serial"].ToString();
            info.mobile_model = myDataReader["mobile_model"].ToString();
            info.weixin_feature = myDataReader["weixin_feature"].ToString();
            info.bank_card_info = myDataReader["bank_card_info"].ToString();
            info.apply_channel = Convert.ToInt32(myDataReader["apply_channel"].ToString());
            info.apply_date = myDataReader["apply_date"].ToString();
            info.apply_user = myDataReader["apply_user"].ToString();
            info.customer_property_id = Convert.ToInt32(myDataReader["customer_property_id"].ToString());
            info.customer_child_property_id = Convert.ToInt32(myDataReader["customer_child_property_id"].ToString());
            info.notes = myDataReader["notes"].ToString();
        }

        /// <summary>
        /// 装在这个手机号码（bridge_number）上的工作微信的微信号，没有时返回""
        /// </summary>
        public string getWeixinNumber(string bridge_number)
        {
            string number = "";
            if (Tools.isNull(bridge_number))
                return number;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT weixin_number FROM " + table_ + " WHERE bridge_number=@bridge_number ORDER BY weixin_id DESC LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@bridge_number", bridge_number.Trim());
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    number = o.ToString();
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserWeixinDB.getWeixinNumber", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return number;
        }

        private const String weixin_columns_ = "weixin_id,uin,nick_name,weixin_number,login_user,password,payment_password,user_id,group_id,status,is_online,DATE_FORMAT(last_login_date,'%Y-%m-%d %H:%i:%s') AS last_login_date,bridge_number,own_number,mobile_serial,mobile_model,weixin_feature,bank_card_info,apply_channel,DATE_FORMAT(apply_date,'%Y-%m-%d %H:%i:%s') AS apply_date,apply_user,customer_property_id,customer_child_property_id,notes";

        /// <summary>
        /// 文本条件为null时不限；status/apply_channel/user_id/is_online为-1时不限(user_id 0也不限)；
        /// group_list为空时不限；录入时间为空的记录不受时间限制。
        /// </summary>
        private String weixinWhere(String weixin_number, String bridge_number, String own_number, String feature, String mobile_serial, String mobile_model,
            int status, int apply_channel, List<int> group_list, int user_id, int is_online, String start_date, String over_date, MySqlCommand cmd)
        {
            String where = " WHERE 1=1";
            if (weixin_number != null)
            {
                where += " AND (weixin_number LIKE @weixin_number OR nick_name LIKE @weixin_number OR login_user LIKE @weixin_number)";
                cmd.Parameters.AddWithValue("@weixin_number", "%" + weixin_number.Trim() + "%");
            }
            if (bridge_number != null)
            {
                where += " AND bridge_number LIKE @bridge_number";
                cmd.Parameters.AddWithValue("@bridge_number", "%" + bridge_number.Trim() + "%");
            }
            if (own_number != null)
            {
                where += " AND own_number LIKE @own_number";
                cmd.Parameters.AddWithValue("@own_number", "%" + own_number.Trim() + "%");
            }
            if (feature != null)
            {
                where += " AND weixin_feature LIKE @feature";
                cmd.Parameters.AddWithValue("@feature", "%" + feature.Trim() + "%");
            }
            if (mobile_serial != null)
            {
                where += " AND mobile_serial LIKE @mobile_serial";
                cmd.Parameters.AddWithValue("@mobile_serial", "%" + mobile_serial.Trim() + "%");
            }
            if (mobile_model != null)
            {
                where += " AND mobile_model LIKE @mobile_model";
                cmd.Parameters.AddWithValue("@mobile_model", "%" + mobile_model.Trim() + "%");
            }
            if (status >= 0)
            {
                where += " AND status=@status";
                cmd.Parameters.AddWithValue("@status", status);
            }
            if (apply_channel >= 0)
            {
                where += " AND apply_channel=@apply_channel";
                cmd.Parameters.AddWithValue("@apply_channel", apply_channel);
            }
            if (group_list != null && group_list.Count > 0)
            {
                where += " AND FIND_IN_SET(group_id, @group_list)";
                cmd.Parameters.AddWithValue("@group_list", String.Join(",", group_list));
            }
            if (user_id > 0)
            {
                where += " AND user_id=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
            }
            if (is_online >= 0)
            {
                where += " AND is_online=@is_online";
                cmd.Parameters.AddWithValue("@is_online", is_online);
            }
            if (!Tools.isNull(start_date))
            {
                where += " AND (apply_date IS NULL OR apply_date>=@start_date)";
                cmd.Parameters.AddWithValue("@start_date", start_date);
            }
            if (!Tools.isNull(over_date))
            {
                where += " AND (apply_date IS NULL OR apply_date<DATE_ADD(@over_date, INTERVAL 1 DAY))";
                cmd.Parameters.AddWithValue("@over_date", over_date);
            }
            return where;
        }

        public int searchCount(String weixin_number, String bridge_number, String own_number, String feature, String mobile_serial, String mobile_model,
            int status, int apply_channel, List<int> group_list, int user_id, int is_online, String start_date, String over_date)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + weixinWhere(weixin_number, bridge_number, own_number, feature, mobile_serial, mobile_model,
                    status, apply_channel, group_list, user_id, is_online, start_date, over_date, cmd);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserWeixinDB.searchCount", ex);
                return 0;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        public void search(String weixin_number, String bridge_number, String own_number, String feature, String mobile_serial, String mobile_model,
            int status, int apply_channel, List<int> group_list, int user_id, int is_online, String start_date, String over_date,
            List<UserWeixinInfo> list, int ps, int p)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT " + weixin_columns_ + " FROM " + table_ + weixinWhere(weixin_number, bridge_number, own_number, feature, mobile_serial, mobile_model,
                    status, apply_channel, group_list, user_id, is_online, start_date, over_date, cmd) + " ORDER BY weixin_id LIMIT @start,@ps";
                cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
                cmd.Parameters.AddWithValue("@ps", ps);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        UserWeixinInfo info = new UserWeixinInfo();
                        supply(r, info);
                        list.Add(info);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserWeixinDB.search", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 按编号读取，成功返回0
        /// </summary>
        public int get(int weixin_id, UserWeixinInfo info)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT " + weixin_columns_ + " FROM " + table_ + " WHERE weixin_id=@weixin_id", conn);
                cmd.Parameters.AddWithValue("@weixin_id", weixin_id);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read())
                        return -1;
                    supply(r, info);
                    return 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserWeixinDB.get", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        private const String weixin_edit_columns_ = "nick_name,weixin_number,login_user,password,payment_password,user_id,group_id,status,bridge_number,own_number,mobile_serial,mobile_model,weixin_feature,bank_card_info,apply_channel,apply_user,customer_property_id,customer_child_property_id,notes";

        private int executeWeixin(String sql, UserWeixinInfo info, int weixin_id, int a, int b, String where)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@weixin_id", weixin_id);
                cmd.Parameters.AddWithValue("@a", a);
                cmd.Parameters.AddWithValue("@b", b);
                if (info != null)
                {
                    cmd.Parameters.AddWithValue("@uin", info.uin ?? "");
                    foreach (String c in weixin_edit_columns_.Split(','))
                        cmd.Parameters.AddWithValue("@" + c, typeof(UserWeixinInfo).GetProperty(c).GetValue(info, null) ?? "");
                }
                cmd.ExecuteNonQuery();
                if (weixin_id == 0 && info != null)
                    info.weixin_id = SqlTools.get_last_insert_id(conn);
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserWeixinDB." + where, ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 添加，录入时间为当前时间，成功返回0
        /// </summary>
        public int add(UserWeixinInfo info)
        {
            return executeWeixin("INSERT INTO " + table_ + " (uin," + weixin_edit_columns_ + ",apply_date) VALUES (@uin,@" + weixin_edit_columns_.Replace(",", ",@") + ",NOW())", info, 0, 0, 0, "add");
        }

        public int update(int weixin_id, UserWeixinInfo info)
        {
            String set = "";
            foreach (String c in weixin_edit_columns_.Split(','))
                set += (set.Length > 0 ? "," : "") + c + "=@" + c;
            return executeWeixin("UPDATE " + table_ + " SET " + set + " WHERE weixin_id=@weixin_id", info, weixin_id, 0, 0, "update");
        }

        public int delete(int weixin_id)
        {
            return executeWeixin("DELETE FROM " + table_ + " WHERE weixin_id=@weixin_id", null, weixin_id, 0, 0, "delete");
        }

        /// <summary>
        /// 把微信号分配给另一部门(group_id)和员工(user_id)
        /// </summary>
        public int reAllocate(int weixin_id, int group_id, int user_id)
        {
            return executeWeixin("UPDATE " + table_ + " SET group_id=@a,user_id=@b WHERE weixin_id=@weixin_id", null, weixin_id, group_id, user_id, "reAllocate");
        }

        /// <summary>
        /// 员工换部门时，他的微信号随之换部门
        /// </summary>
        public int updateGroupByUser(int user_id, int group_id)
        {
            return executeWeixin("UPDATE " + table_ + " SET group_id=@b WHERE user_id=@a", null, -1, user_id, group_id, "updateGroupByUser");
        }

        /// <summary>
        /// 员工微信的昵称；没有该uin时为""
        /// </summary>
        public string getNickName_ByUin(string uin)
        {
            string nick_name = "";
            if (Tools.isNull(uin))
                return nick_name;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT nick_name FROM " + table_ + " WHERE uin=@uin ORDER BY weixin_id DESC LIMIT 1", conn);
                cmd.Parameters.AddWithValue("@uin", uin);
                object o = cmd.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    nick_name = o.ToString();
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserWeixinDB.getNickName_ByUin", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return nick_name;
        }

        /// <summary>
        /// 按微信uin读取（有多个时取最新的），成功返回0，没有返回-1
        /// </summary>
        public int get(string uin, UserWeixinInfo info)
        {
            if (Tools.isNull(uin))
                return -1;
            int n = WeixinDBExec.query("UserWeixinDB.get(uin)", "SELECT " + weixin_columns_ + " FROM " + table_ + " WHERE uin=@uin ORDER BY weixin_id DESC LIMIT 1",
                delegate(MySqlDataReader r) { supply(r, info); }, "@uin", uin);
            return n > 0 ? 0 : -1;
        }

        public int getInfoByUin(string uin, UserWeixinInfo info)
        {
            return get(uin, info);
        }

        /// <summary>
        /// 微信昵称改了时，把登记的昵称old_nick改成new_nick
        /// </summary>
        public int checkNickName(string old_nick, string new_nick, string uin)
        {
            int ret = WeixinDBExec.execute("UserWeixinDB.checkNickName", "UPDATE " + table_ + " SET nick_name=@new_nick WHERE uin=@uin AND nick_name=@old_nick",
                "@new_nick", new_nick, "@uin", uin, "@old_nick", old_nick);
            return ret < 0 ? -1 : 0;
        }

        /// <summary>
        /// 使用这个微信uin的员工编号（没有分配给员工时为0），info得到员工、部门和微信号
        /// </summary>
        public int getUserIdAndNumberByUin(string uin, UserWeixinInfo info)
        {
            int user_id = 0;
            WeixinDBExec.query("UserWeixinDB.getUserIdAndNumberByUin", "SELECT user_id,group_id,weixin_number FROM " + table_ + " WHERE uin=@uin AND user_id>0 ORDER BY weixin_id DESC LIMIT 1",
                delegate(MySqlDataReader r)
                {
                    user_id = Convert.ToInt32(r["user_id"]);
                    info.user_id = user_id;
                    info.group_id = Convert.ToInt32(r["group_id"]);
                    info.weixin_number = r["weixin_number"].ToString();
                }, "@uin", uin);
            return user_id;
        }

        /// <summary>
        /// 这些微信号在线：最后登录时间为现在
        /// </summary>
        public int updateLastLogin(List<string> uins)
        {
            if (uins == null || uins.Count == 0)
                return 0;
            int ret = WeixinDBExec.execute("UserWeixinDB.updateLastLogin", "UPDATE " + table_ + " SET last_login_date=NOW(),is_online=1 WHERE FIND_IN_SET(uin,@uins)",
                "@uins", string.Join(",", uins));
            return ret < 0 ? -1 : 0;
        }

        /// <summary>
        /// 微信号登录(1)或退出(0)
        /// </summary>
        public int updateOnline(string uin, int is_online)
        {
            int ret = WeixinDBExec.execute("UserWeixinDB.updateOnline", "UPDATE " + table_ + " SET is_online=@is_online WHERE uin=@uin",
                "@is_online", is_online, "@uin", uin);
            return ret < 0 ? -1 : 0;
        }
    }
}
