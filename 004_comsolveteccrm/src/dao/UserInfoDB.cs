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
    }
}
