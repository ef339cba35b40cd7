using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 用户（员工）表user_info
    /// </summary>
    public class UserInfoDB
    {
        private static String table_ = Tools.getConfusionTableName("user_info");

        //列表和登录时读取的字段，不包括密码
        private static String fields_ = "user_id,user_name,real_name,question,answer,email,ip,qq,telephone,role_id,type_id,group_id,status,level,DATE_FORMAT(reg_date,'%Y-%m-%d %H:%i:%s') AS reg_date,group_public_customer_kind,customer_source_limit,customer_child_source_limit,customer_status_limit,order_status_limit,group_id_limit,DATE_FORMAT(last_login_date,'%Y-%m-%d %H:%i:%s') AS last_login_date,last_login_ip,last_login_server_id,online,relation_user_id,use_private_weixin,alter_user_id,public_weixin_user,public_weixin_password";

        //登录时用户已暂停
        public static int USER_IS_STOP = 1004;

        public UserInfoDB() { }

        /// <summary>
        /// 获取所有用户（包括已暂停的）
        /// </summary>
        public void getAllRecord(List<UserInfoInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT " + fields_ + " FROM " + table_ + " ORDER BY user_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserInfoInfo info = new UserInfoInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.getAllRecord", ex);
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
        /// 按user_id获取用户，找不到时user不变（user_id仍为0）。找到返回0
        /// </summary>
        public int get(int user_id, UserInfoInfo user)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT " + fields_ + " FROM " + table_ + " WHERE user_id=@user_id", conn);
                myCommand.Parameters.AddWithValue("@user_id", user_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, user);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.get", ex);
                ret = DBError.DB_SQL_EXEC_ERROR;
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
        /// 获取部门的所有正常用户
        /// </summary>
        public void getAllRecordByGroupId(int group_id, List<UserInfoInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT " + fields_ + " FROM " + table_ + " WHERE group_id=@group_id AND status=1 ORDER BY user_id", conn);
                myCommand.Parameters.AddWithValue("@group_id", group_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserInfoInfo info = new UserInfoInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.getAllRecordByGroupId", ex);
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
        /// 获取正常用户：text按用户名或姓名查找（null为全部），level为0时不限级别，state为1时只要在线的
        /// </summary>
        public void getAllValidRecord(string text, int level, int state, List<UserInfoInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                string sql = "SELECT " + fields_ + " FROM " + table_ + " WHERE status=1";
                if (text != null)
                    sql += " AND (user_name LIKE @text OR real_name LIKE @text)";
                if (level != 0)
                    sql += " AND level=@level";
                if (state == 1)
                    sql += " AND online=1";
                MySqlCommand myCommand = new MySqlCommand(sql + " ORDER BY user_id", conn);
                myCommand.Parameters.AddWithValue("@text", "%" + text + "%");
                myCommand.Parameters.AddWithValue("@level", level);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserInfoInfo info = new UserInfoInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.getAllValidRecord", ex);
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
        /// 获取角色的所有正常用户
        /// </summary>
        public void getAllRecordByRoleId(int role_id, List<UserInfoInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT " + fields_ + " FROM " + table_ + " WHERE role_id=@role_id AND status=1 ORDER BY user_id", conn);
                myCommand.Parameters.AddWithValue("@role_id", role_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserInfoInfo info = new UserInfoInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.getAllRecordByRoleId", ex);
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
        /// 登录检查：用户名存在、MD5密码相同（不区分大小写）、用户状态正常。
        /// 成功时返回0并把用户信息填入user；用户名或密码错误返回DBError.PASSWORD_WRONG，
        /// 用户已暂停返回USER_IS_STOP。连接数据库失败时抛出异常，由调用者提示。
        /// </summary>
        public int login(string user_name, string password_md5, UserInfoInfo user)
        {
            if (Tools.isNull(user_name) || Tools.isNull(password_md5))
            {
                return DBError.INPUT_PARA_ERROR;
            }
            int ret = DBError.PASSWORD_WRONG;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT password," + fields_ + " FROM " + table_ + " WHERE user_name=@user_name", conn);
                myCommand.Parameters.AddWithValue("@user_name", user_name);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    string password = myDataReader["password"].ToString();
                    if (String.Compare(password, password_md5, true) == 0)
                    {
                        if (Convert.ToInt32(myDataReader["status"].ToString()) != 1)
                        {
                            ret = USER_IS_STOP;
                        }
                        else
                        {
                            supply(myDataReader, user);
                            ret = 0;
                        }
                    }
                }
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
        /// 记录最后登录的时间和IP
        /// </summary>
        public int updateLastLogin(int user_id, string ip)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("UPDATE " + table_ + " SET last_login_date=NOW(),last_login_ip=@ip WHERE user_id=@user_id", conn);
                myCommand.Parameters.AddWithValue("@ip", ip == null ? "" : ip);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.updateLastLogin", ex);
                ret = DBError.DB_SQL_EXEC_ERROR;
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

        private void supply(MySqlDataReader myDataReader, UserInfoInfo info)
        {
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.user_name = myDataReader["user_name"].ToString();
            info.real_name = myDataReader["real_name"].ToString();
            info.question = myDataReader["question"].ToString();
            info.answer = myDataReader["answer"].ToString();
            info.email = myDataReader["email"].ToString();
            info.ip = myDataReader["ip"].ToString();
            info.qq = myDataReader["qq"].ToString();
            info.telephone = myDataReader["telephone"].ToString();
            info.role_id = Convert.ToInt32(myDataReader["role_id"].ToString());
            info.type_id = Convert.ToInt32(myDataReader["type_id"].ToString());
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
            info.status = Convert.ToInt32(myDataReader["status"].ToString());
            info.level = Convert.ToInt32(myDataReader["level"].ToString());
            info.reg_date = myDataReader["reg_date"].ToString();
            info.group_public_customer_kind = myDataReader["group_public_customer_kind"].ToString();
            info.customer_source_limit = myDataReader["customer_source_limit"].ToString();
            info.customer_child_source_limit = myDataReader["customer_child_source_limit"].ToString();
            info.customer_status_limit = myDataReader["customer_status_limit"].ToString();
            info.order_status_limit = myDataReader["order_status_limit"].ToString();
            info.group_id_limit = myDataReader["group_id_limit"].ToString();
            info.last_login_date = myDataReader["last_login_date"].ToString();
            info.last_login_ip = myDataReader["last_login_ip"].ToString();
            info.last_login_server_id = Convert.ToInt32(myDataReader["last_login_server_id"].ToString());
            info.online = Convert.ToInt32(myDataReader["online"].ToString());
            info.relation_user_id = Convert.ToInt32(myDataReader["relation_user_id"].ToString());
            info.use_private_weixin = Convert.ToInt32(myDataReader["use_private_weixin"].ToString());
            info.alter_user_id = Convert.ToInt32(myDataReader["alter_user_id"].ToString());
            info.public_weixin_user = myDataReader["public_weixin_user"].ToString();
            info.public_weixin_password = myDataReader["public_weixin_password"].ToString();
        }

        /// <summary>
        /// 组合条件：部门列表(空为全部)、工号/姓名/电话、状态(-1全部)、等级(0全部)、在线(-1全部)
        /// </summary>
        private String searchWhere(List<int> group_list, String text, int status, int level, int online, MySqlCommand cmd)
        {
            String where = " WHERE 1=1";
            if (group_list != null && group_list.Count > 0)
            {
                where += " AND FIND_IN_SET(group_id, @group_list)";
                cmd.Parameters.AddWithValue("@group_list", String.Join(",", group_list));
            }
            if (!Tools.isNull(text) && !text.Trim().Equals(""))
            {
                where += " AND (user_name LIKE @text OR real_name LIKE @text OR telephone LIKE @text)";
                cmd.Parameters.AddWithValue("@text", "%" + text.Trim() + "%");
            }
            if (status >= 0)
            {
                where += " AND status=@status";
                cmd.Parameters.AddWithValue("@status", status);
            }
            if (level > 0)
            {
                where += " AND level=@level";
                cmd.Parameters.AddWithValue("@level", level);
            }
            if (online >= 0)
            {
                where += " AND online=@online";
                cmd.Parameters.AddWithValue("@online", online);
            }
            return where;
        }

        public int searchCount(List<int> group_list, String text, int status, int level, int online)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + searchWhere(group_list, text, status, level, online, cmd);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.searchCount", ex);
                return 0;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        public void search(List<int> group_list, String text, int status, int level, int online, List<UserInfoInfo> list, int ps, int p)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT " + fields_ + " FROM " + table_ + searchWhere(group_list, text, status, level, online, cmd) + " ORDER BY user_id LIMIT @start,@ps";
                cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
                cmd.Parameters.AddWithValue("@ps", ps);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        UserInfoInfo info = new UserInfoInfo();
                        supply(r, info);
                        list.Add(info);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.search", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 按部门(0全部)、姓名、状态查询
        /// </summary>
        public int searchCount(int group_id, String name, int status)
        {
            List<int> group_list = new List<int>();
            if (group_id > 0)
                group_list.Add(group_id);
            return searchCount(group_list, name, status, 0, -1);
        }

        public void search(int group_id, String name, int status, List<UserInfoInfo> list, int ps, int p)
        {
            List<int> group_list = new List<int>();
            if (group_id > 0)
                group_list.Add(group_id);
            search(group_list, name, status, 0, -1, list, ps, p);
        }

        /// <summary>
        /// 部门列表中在线的正常员工
        /// </summary>
        public void searchOnline(List<int> group_list, List<UserInfoInfo> list)
        {
            search(group_list, null, 1, 0, 1, list, 10000, 0);
        }

        /// <summary>
        /// 工号是否已被其他员工(user_id以外)使用
        /// </summary>
        public bool exist(String user_name, int user_id)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " WHERE user_name=@user_name AND user_id<>@user_id", conn);
                cmd.Parameters.AddWithValue("@user_name", user_name);
                cmd.Parameters.AddWithValue("@user_id", user_id);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.exist", ex);
                return false;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        private const String edit_columns_ = "user_name,real_name,question,answer,email,ip,qq,telephone,role_id,type_id,group_id,status,level,group_public_customer_kind,customer_source_limit,customer_child_source_limit,customer_status_limit,order_status_limit,group_id_limit,relation_user_id,use_private_weixin,alter_user_id,public_weixin_user,public_weixin_password";

        private void addEditParameters(MySqlCommand cmd, UserInfoInfo info)
        {
            foreach (String c in edit_columns_.Split(','))
            {
                object v = typeof(UserInfoInfo).GetProperty(c).GetValue(info, null);
                cmd.Parameters.AddWithValue("@" + c, v ?? "");
            }
        }

        /// <summary>
        /// 添加员工，成功返回0，info.user_id为新编号
        /// </summary>
        public int add(UserInfoInfo info)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("INSERT INTO " + table_ + " (" + edit_columns_ + ",password,reg_date) VALUES (@" + edit_columns_.Replace(",", ",@") + ",@password,IFNULL(NULLIF(@reg_date,''),NOW()))", conn);
                addEditParameters(cmd, info);
                cmd.Parameters.AddWithValue("@reg_date", info.reg_date ?? "");
                cmd.Parameters.AddWithValue("@password", info.password ?? "");
                cmd.ExecuteNonQuery();
                info.user_id = SqlTools.get_last_insert_id(conn);
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.add", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 修改员工(不改密码)，成功返回0
        /// </summary>
        public int update(int user_id, UserInfoInfo info)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                String set = "";
                foreach (String c in edit_columns_.Split(','))
                    set += (set.Length > 0 ? "," : "") + c + "=@" + c;
                MySqlCommand cmd = new MySqlCommand("UPDATE " + table_ + " SET " + set + ",reg_date=IFNULL(NULLIF(@reg_date,''),reg_date) WHERE user_id=@user_id", conn);
                addEditParameters(cmd, info);
                cmd.Parameters.AddWithValue("@reg_date", info.reg_date ?? "");
                cmd.Parameters.AddWithValue("@user_id", user_id);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.update", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 设置新密码(MD5小写十六进制)，成功返回0
        /// </summary>
        public int updatePassword(String user_name, String password_md5)
        {
            return executeUser("UPDATE " + table_ + " SET password=@v WHERE user_name=@k", password_md5, user_name, "UserInfoDB.updatePassword");
        }

        public int delete(int user_id)
        {
            return executeUser("DELETE FROM " + table_ + " WHERE user_id=@k", null, user_id, "UserInfoDB.delete");
        }

        private int executeUser(String sql, object v, object k, String where)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                if (v != null)
                    cmd.Parameters.AddWithValue("@v", v);
                cmd.Parameters.AddWithValue("@k", k);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        private object scalarUser(String column, int user_id)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT " + column + " FROM " + table_ + " WHERE user_id=@user_id", conn);
                cmd.Parameters.AddWithValue("@user_id", user_id);
                return cmd.ExecuteScalar();
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB." + column, ex);
                return null;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        public String getUserName(int user_id)
        {
            object o = scalarUser("user_name", user_id);
            return o == null ? "" : o.ToString();
        }

        public int getGroupId(int user_id)
        {
            object o = scalarUser("group_id", user_id);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// 部门列表（空为全部）中的正常用户：text工号/姓名/电话，level为0不限，online为1只要在线的（-1不限）
        /// </summary>
        public void getAllValidRecord(List<int> group_list, string text, int level, int online, List<UserInfoInfo> list)
        {
            search(group_list, text, 1, level, online, list, 100000, 0);
        }

        /// <summary>
        /// 按等级分配用：部门列表（空为全部）中有等级的正常用户，role_id大于0时只要该角色，online为1只要在线的；按等级、工号排序
        /// </summary>
        public void getAllValidRecordByLevel(List<int> group_list, string text, int role_id, int online, List<UserInfoInfo> list)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string where = searchWhere(group_list, text, 1, 0, online, cmd) + " AND level>0";
                if (role_id > 0)
                {
                    where += " AND role_id=@role_id";
                    cmd.Parameters.AddWithValue("@role_id", role_id);
                }
                cmd.CommandText = "SELECT " + fields_ + " FROM " + table_ + where + " ORDER BY level, user_id";
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        UserInfoInfo info = new UserInfoInfo();
                        supply(r, info);
                        list.Add(info);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserInfoDB.getAllValidRecordByLevel", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }
    }
}
