using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 员工手机表user_mobile
    /// </summary>
    public class UserMobileDB
    {
        private static String table_ = Tools.getConfusionTableName("user_mobile");

        public UserMobileDB() { }

        /// <summary>
        /// 获取员工的所有手机
        /// </summary>
        public void getAllRecord(int user_id, List<UserMobileInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT mobile_id,user_id,group_id,mobile,imie,device_id,local_ip_addr,brand,model,android_version,label,buy_cost,DATE_FORMAT(buy_date,'%Y-%m-%d %H:%i:%s') AS buy_date,DATE_FORMAT(receive_date,'%Y-%m-%d %H:%i:%s') AS receive_date,notes FROM " + table_ + " WHERE user_id=@user_id ORDER BY mobile_id", conn);
                myCommand.Parameters.AddWithValue("@user_id", user_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    UserMobileInfo info = new UserMobileInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserMobileDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, UserMobileInfo info)
        {
            info.mobile_id = Convert.ToInt32(myDataReader["mobile_id"].ToString());
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
            info.mobile = myDataReader["mobile"].ToString();
            info.imie = myDataReader["imie"].ToString();
            info.device_id = myDataReader["device_id"].ToString();
            info.local_ip_addr = myDataReader["local_ip_addr"].ToString();
            info.brand = myDataReader["brand"].ToString();
            info.model = myDataReader["model"].ToString();
            info.android_version = myDataReader["android_version"].ToString();
            info.label = myDataReader["label"].ToString();
            info.buy_cost = myDataReader["buy_cost"].ToString();
            info.buy_date = myDataReader["buy_date"].ToString();
            info.receive_date = myDataReader["receive_date"].ToString();
            info.notes = myDataReader["notes"].ToString();
        }

        /// <summary>
        /// 按手机号码读取员工手机，找到返回0；没有时info不变（device_id为""）
        /// </summary>
        public int get(string mobile, UserMobileInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            if (Tools.isNull(mobile))
                return ret;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT mobile_id,user_id,group_id,mobile,imie,device_id,local_ip_addr,brand,model,android_version,label,buy_cost,DATE_FORMAT(buy_date,'%Y-%m-%d %H:%i:%s') AS buy_date,DATE_FORMAT(receive_date,'%Y-%m-%d %H:%i:%s') AS receive_date,notes FROM " + table_ + " WHERE mobile=@mobile ORDER BY mobile_id DESC LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@mobile", mobile.Trim());

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserMobileDB.get", ex);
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

        private const String mobile_columns_ = "mobile_id,user_id,group_id,mobile,imie,device_id,local_ip_addr,brand,model,android_version,label,buy_cost,DATE_FORMAT(buy_date,'%Y-%m-%d %H:%i:%s') AS buy_date,DATE_FORMAT(receive_date,'%Y-%m-%d %H:%i:%s') AS receive_date,notes";

        /// <summary>
        /// 条件：手机号/标签/型号(null为全部)，user_id(0为全部)
        /// </summary>
        private String mobileWhere(String qc, int user_id, MySqlCommand cmd)
        {
            String where = " WHERE 1=1";
            if (qc != null)
            {
                where += " AND (mobile LIKE @qc OR label LIKE @qc OR model LIKE @qc OR imie LIKE @qc)";
                cmd.Parameters.AddWithValue("@qc", "%" + qc.Trim() + "%");
            }
            if (user_id > 0)
            {
                where += " AND user_id=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
            }
            return where;
        }

        public int searchCount(String qc, int user_id)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + mobileWhere(qc, user_id, cmd);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserMobileDB.searchCount", ex);
                return 0;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        public void search(String qc, int user_id, List<UserMobileInfo> list, int ps, int p)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT " + mobile_columns_ + " FROM " + table_ + mobileWhere(qc, user_id, cmd) + " ORDER BY mobile_id LIMIT @start,@ps";
                cmd.Parameters.AddWithValue("@start", Math.Max(p, 0) * ps);
                cmd.Parameters.AddWithValue("@ps", ps);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        UserMobileInfo info = new UserMobileInfo();
                        supply(r, info);
                        list.Add(info);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserMobileDB.search", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 按编号读取，成功返回0
        /// </summary>
        public int get(int mobile_id, UserMobileInfo info)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT " + mobile_columns_ + " FROM " + table_ + " WHERE mobile_id=@mobile_id", conn);
                cmd.Parameters.AddWithValue("@mobile_id", mobile_id);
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
                AppLog.log("UserMobileDB.get", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 修改手机的可编辑项(号码、标签、品牌、型号、系统版本、价格、备注)，成功返回0
        /// </summary>
        public int update(int mobile_id, UserMobileInfo info)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("UPDATE " + table_ + " SET mobile=@mobile,label=@label,brand=@brand,model=@model,android_version=@android_version,buy_cost=@buy_cost,notes=@notes WHERE mobile_id=@mobile_id", conn);
                cmd.Parameters.AddWithValue("@mobile", info.mobile ?? "");
                cmd.Parameters.AddWithValue("@label", info.label ?? "");
                cmd.Parameters.AddWithValue("@brand", info.brand ?? "");
                cmd.Parameters.AddWithValue("@model", info.model ?? "");
                cmd.Parameters.AddWithValue("@android_version", info.android_version ?? "");
                cmd.Parameters.AddWithValue("@buy_cost", info.buy_cost ?? "");
                cmd.Parameters.AddWithValue("@notes", info.notes ?? "");
                cmd.Parameters.AddWithValue("@mobile_id", mobile_id);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserMobileDB.update", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        public int delete(int mobile_id)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("DELETE FROM " + table_ + " WHERE mobile_id=@mobile_id", conn);
                cmd.Parameters.AddWithValue("@mobile_id", mobile_id);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("UserMobileDB.delete", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }
    }
}
