using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 收到的手机短信表mobile_recv_sms
    /// </summary>
    public class MobileRecvSmsDB
    {
        private static String table_ = Tools.getConfusionTableName("mobile_recv_sms");

        public MobileRecvSmsDB() { }

        /// <summary>
        /// 某客户发来的所有短信，新的在前
        /// </summary>
        public void getAllRecord(int customer_id, List<MobileRecvSmsInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT sms_id,org_telephone,telephone,content,DATE_FORMAT(recv_date,'%Y-%m-%d %H:%i:%s') AS recv_date,customer_id,user_id,group_id,is_process FROM " + table_ + " WHERE customer_id=@customer_id ORDER BY recv_date DESC, sms_id DESC", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    MobileRecvSmsInfo info = new MobileRecvSmsInfo();
                    info.sms_id = Convert.ToInt32(myDataReader["sms_id"].ToString());
                    info.org_telephone = myDataReader["org_telephone"].ToString();
                    info.telephone = myDataReader["telephone"].ToString();
                    info.content = myDataReader["content"].ToString();
                    info.recv_date = myDataReader["recv_date"].ToString();
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
                    info.is_process = Convert.ToInt32(myDataReader["is_process"].ToString());
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileRecvSmsDB.getAllRecord", ex);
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

        private const string select_ = "SELECT r.sms_id,r.org_telephone,r.telephone,r.content,DATE_FORMAT(r.recv_date,'%Y-%m-%d %H:%i:%s') AS recv_date,r.customer_id,r.user_id,r.group_id,r.is_process,IFNULL(c.customer_name,'') AS customer_name FROM ";

        private static string from()
        {
            return table_ + " r LEFT JOIN " + Tools.getConfusionTableName("customer") + " c ON c.customer_id=r.customer_id";
        }

        /// <summary>
        /// 全部收到的短信：关键词匹配短信内容或号码
        /// </summary>
        public int searchCount(string kw)
        {
            return searchCount(kw, null, 0, null, null, null, null);
        }

        public void search(string kw, List<MobileRecvSmsInfo> list, int ps, int p)
        {
            search(kw, null, 0, null, null, null, null, list, ps, p);
        }

        /// <summary>
        /// 我收到的短信
        /// </summary>
        public int searchCount(int user_id, string kw)
        {
            return searchCount(kw, null, user_id <= 0 ? -2 : user_id, null, null, null, null);
        }

        public void search(int user_id, string kw, List<MobileRecvSmsInfo> list, int ps, int p)
        {
            search(kw, null, user_id <= 0 ? -2 : user_id, null, null, null, null, list, ps, p);
        }

        /// <summary>
        /// 部门收到的短信：group_list为空不限部门；user_id为0或-1不限接收人；日期yyyy-MM-dd含当天
        /// </summary>
        public int searchCount(string kw, List<int> group_list, int user_id, string customer_name, string telephone, string begin_date, string end_date)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("", conn);
                myCommand.CommandText = "SELECT COUNT(*) FROM " + from() + " WHERE 1=1" + where(myCommand, kw, group_list, user_id, customer_name, telephone, begin_date, end_date);
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    count = Convert.ToInt32(o);
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileRecvSmsDB.searchCount", ex);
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

        public void search(string kw, List<int> group_list, int user_id, string customer_name, string telephone, string begin_date, string end_date, List<MobileRecvSmsInfo> list, int ps, int p)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("", conn);
                myCommand.CommandText = select_ + from() + " WHERE 1=1" + where(myCommand, kw, group_list, user_id, customer_name, telephone, begin_date, end_date) + " ORDER BY r.recv_date DESC, r.sms_id DESC LIMIT @start,@ps";
                myCommand.Parameters.AddWithValue("@start", (p < 0 ? 0 : p) * ps);
                myCommand.Parameters.AddWithValue("@ps", ps);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    MobileRecvSmsInfo info = new MobileRecvSmsInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileRecvSmsDB.search", ex);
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

        private void supply(MySqlDataReader myDataReader, MobileRecvSmsInfo info)
        {
            info.sms_id = Convert.ToInt32(myDataReader["sms_id"].ToString());
            info.org_telephone = myDataReader["org_telephone"].ToString();
            info.telephone = myDataReader["telephone"].ToString();
            info.content = myDataReader["content"].ToString();
            info.recv_date = myDataReader["recv_date"].ToString();
            info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
            info.is_process = Convert.ToInt32(myDataReader["is_process"].ToString());
            info.customer_name = myDataReader["customer_name"].ToString();
        }

        /// <summary>
        /// 查询条件，值都作为参数加到myCommand；user_id为-2时表示没有用户，查不到记录
        /// </summary>
        private string where(MySqlCommand myCommand, string kw, List<int> group_list, int user_id, string customer_name, string telephone, string begin_date, string end_date)
        {
            string sql = "";
            if (kw != null && kw.Trim() != "")
            {
                sql += " AND (r.content LIKE @kw OR r.org_telephone LIKE @kw OR r.telephone LIKE @kw)";
                myCommand.Parameters.AddWithValue("@kw", "%" + kw.Trim() + "%");
            }
            if (group_list != null && group_list.Count > 0)
            {
                sql += " AND FIND_IN_SET(r.group_id, @group_list)";
                myCommand.Parameters.AddWithValue("@group_list", string.Join(",", group_list));
            }
            if (user_id > 0 || user_id == -2)
            {
                sql += " AND r.user_id=@user_id";
                myCommand.Parameters.AddWithValue("@user_id", user_id);
            }
            if (customer_name != null && customer_name.Trim() != "")
            {
                sql += " AND c.customer_name LIKE @customer_name";
                myCommand.Parameters.AddWithValue("@customer_name", "%" + customer_name.Trim() + "%");
            }
            if (telephone != null && telephone.Trim() != "")
            {
                sql += " AND (r.org_telephone LIKE @telephone OR r.telephone LIKE @telephone)";
                myCommand.Parameters.AddWithValue("@telephone", "%" + telephone.Trim() + "%");
            }
            if (begin_date != null && begin_date.Trim() != "")
            {
                sql += " AND r.recv_date>=@begin_date";
                myCommand.Parameters.AddWithValue("@begin_date", begin_date.Trim());
            }
            if (end_date != null && end_date.Trim() != "")
            {
                sql += " AND r.recv_date<DATE_ADD(@end_date, INTERVAL 1 DAY)";
                myCommand.Parameters.AddWithValue("@end_date", end_date.Trim());
            }
            return sql;
        }

        /// <summary>
        /// 取一条短信（号码不加密），成功返回0
        /// </summary>
        public int get(int sms_id, MobileRecvSmsInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(select_ + from() + " WHERE r.sms_id=@sms_id", conn);
                myCommand.Parameters.AddWithValue("@sms_id", sms_id);
                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileRecvSmsDB.get", ex);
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
        /// 删除一条短信，成功返回0
        /// </summary>
        public int delete(int sms_id)
        {
            return executeBySmsId("DELETE FROM " + table_ + " WHERE sms_id=@sms_id", sms_id, "MobileRecvSmsDB.delete");
        }

        /// <summary>
        /// 标记为已处理（is_process=1），成功返回0
        /// </summary>
        public int confirmIsProcess(int sms_id)
        {
            return executeBySmsId("UPDATE " + table_ + " SET is_process=1 WHERE sms_id=@sms_id", sms_id, "MobileRecvSmsDB.confirmIsProcess");
        }

        private int executeBySmsId(string sql, int sms_id, string name)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@sms_id", sms_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log(name, ex);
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
    }
}
