using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户回访（跟进）记录表customer_talkback
    /// </summary>
    public class CustomerTalkbackDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_talkback");

        private static String fields_ = "talk_id,customer_id,user_id,group_id,talk_content,DATE_FORMAT(talkback_date,'%Y-%m-%d %H:%i:%s') AS talkback_date,contact_number";

        public CustomerTalkbackDB() { }

        /// <summary>
        /// 新增回访记录，talkback_date为空或不是日期时用当前时间。成功返回0
        /// </summary>
        public int add(CustomerTalkbackInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + "(customer_id,user_id,group_id,talk_content,talkback_date,contact_number) VALUES (@customer_id,@user_id,@group_id,@talk_content,@talkback_date,@contact_number)", conn);
                DateTime date;
                if (Tools.isNull(info.talkback_date) || !DateTime.TryParse(info.talkback_date, out date))
                    date = DateTime.Now;
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@group_id", info.group_id);
                myCommand.Parameters.AddWithValue("@talk_content", info.talk_content == null ? "" : info.talk_content);
                myCommand.Parameters.AddWithValue("@talkback_date", date);
                myCommand.Parameters.AddWithValue("@contact_number", info.contact_number == null ? "" : info.contact_number);
                myCommand.ExecuteNonQuery();
                info.talk_id = (int)myCommand.LastInsertedId;
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.add", ex);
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
        /// 客户今天是否已有回访记录
        /// </summary>
        public bool todayExist(int customer_id)
        {
            MySqlConnection conn = null;
            bool exist = false;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " WHERE customer_id=@customer_id AND talkback_date>=CURDATE() AND talkback_date<CURDATE() + INTERVAL 1 DAY", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                exist = Convert.ToInt32(myCommand.ExecuteScalar()) > 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.todayExist", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return exist;
        }

        /// <summary>
        /// 客户的回访记录数。keyword按内容模糊查找，begin/end为"yyyy-MM-dd"，null或空串为不限
        /// </summary>
        public int searchByCustomerCount(int customer_id, string keyword, string begin_date, string end_date)
        {
            return countByCustomer(customer_id, -1, -1, keyword, begin_date, end_date);
        }

        /// <summary>
        /// 客户的回访记录，新的在前，按页取（ps每页条数，p从0开始的页号）
        /// </summary>
        public void searchByCustomer(int customer_id, string keyword, string begin_date, string end_date, List<CustomerTalkbackInfo> list, int ps, int p)
        {
            searchCustomerPage(customer_id, -1, -1, keyword, begin_date, end_date, list, ps, p);
        }

        /// <summary>
        /// 客户的全部回访记录，新的在前
        /// </summary>
        public void getAllRecord(int customer_id, List<CustomerTalkbackInfo> list)
        {
            searchCustomerPage(customer_id, -1, -1, null, null, null, list, int.MaxValue, 0);
        }

        /// <summary>
        /// 客户在某部门的回访记录数
        /// </summary>
        public int searchByCustomerAndGroupCount(int customer_id, int group_id, string keyword, string begin_date, string end_date)
        {
            return countByCustomer(customer_id, group_id, -1, keyword, begin_date, end_date);
        }

        /// <summary>
        /// 客户在某部门的回访记录
        /// </summary>
        public void searchByCustomerAndGroup(int customer_id, int group_id, string keyword, string begin_date, string end_date, List<CustomerTalkbackInfo> list, int ps, int p)
        {
            searchCustomerPage(customer_id, group_id, -1, keyword, begin_date, end_date, list, ps, p);
        }

        /// <summary>
        /// 某员工对客户的回访记录数
        /// </summary>
        public int searchByCustomerAndUserCount(int customer_id, int user_id, string keyword, string begin_date, string end_date)
        {
            return countByCustomer(customer_id, -1, user_id, keyword, begin_date, end_date);
        }

        /// <summary>
        /// 某员工对客户的回访记录
        /// </summary>
        public void searchByCustomerAndUser(int customer_id, int user_id, string keyword, string begin_date, string end_date, List<CustomerTalkbackInfo> list, int ps, int p)
        {
            searchCustomerPage(customer_id, -1, user_id, keyword, begin_date, end_date, list, ps, p);
        }

        /// <summary>
        /// 拼出条件并加上参数；group_id、user_id小于0为不限
        /// </summary>
        private string customerCondition(MySqlCommand myCommand, int customer_id, int group_id, int user_id, string keyword, string begin_date, string end_date)
        {
            string where = " WHERE customer_id=@customer_id";
            myCommand.Parameters.AddWithValue("@customer_id", customer_id);
            if (group_id >= 0)
            {
                where += " AND group_id=@group_id";
                myCommand.Parameters.AddWithValue("@group_id", group_id);
            }
            if (user_id >= 0)
            {
                where += " AND user_id=@user_id";
                myCommand.Parameters.AddWithValue("@user_id", user_id);
            }
            if (!Tools.isNull(keyword))
            {
                where += " AND talk_content LIKE @keyword";
                myCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
            }
            DateTime d;
            if (!Tools.isNull(begin_date) && DateTime.TryParse(begin_date, out d))
            {
                where += " AND talkback_date>=@begin_date";
                myCommand.Parameters.AddWithValue("@begin_date", d.Date);
            }
            if (!Tools.isNull(end_date) && DateTime.TryParse(end_date, out d))
            {
                where += " AND talkback_date<@end_date";
                myCommand.Parameters.AddWithValue("@end_date", d.Date.AddDays(1));
            }
            return where;
        }

        private int countByCustomer(int customer_id, int group_id, int user_id, string keyword, string begin_date, string end_date)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.CommandText = "SELECT COUNT(*) FROM " + table_ + customerCondition(myCommand, customer_id, group_id, user_id, keyword, begin_date, end_date);
                ret = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.count", ex);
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

        private void searchCustomerPage(int customer_id, int group_id, int user_id, string keyword, string begin_date, string end_date, List<CustomerTalkbackInfo> list, int ps, int p)
        {
            if (ps <= 0)
                return;
            if (p < 0)
                p = 0;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.CommandText = "SELECT " + fields_ + " FROM " + table_ + customerCondition(myCommand, customer_id, group_id, user_id, keyword, begin_date, end_date)
                    + " ORDER BY talkback_date DESC, talk_id DESC LIMIT @offset,@ps";
                myCommand.Parameters.AddWithValue("@offset", p * ps);
                myCommand.Parameters.AddWithValue("@ps", ps);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerTalkbackInfo info = new CustomerTalkbackInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.search", ex);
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

        private void supply(MySqlDataReader myDataReader, CustomerTalkbackInfo info)
        {
            info.talk_id = Convert.ToInt32(myDataReader["talk_id"].ToString());
            info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
            info.talk_content = myDataReader["talk_content"].ToString();
            info.talkback_date = myDataReader["talkback_date"].ToString();
            info.contact_number = myDataReader["contact_number"].ToString();
        }

        /// <summary>
        /// 沟通记录窗口新增记录，同add：成功返回0，新记录编号写回info.talk_id
        /// </summary>
        public int add2(CustomerTalkbackInfo info)
        {
            return add(info);
        }

        /// <summary>
        /// 读取一条回访记录，找到返回0；没有时info.talk_id保持0
        /// </summary>
        public int get(int talk_id, CustomerTalkbackInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT " + fields_ + " FROM " + table_ + " where talk_id=@talk_id", conn);
                myCommand.Parameters.AddWithValue("@talk_id", talk_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.get", ex);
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
        /// 修改回访内容。成功返回0
        /// </summary>
        public int update(int talk_id, CustomerTalkbackInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("UPDATE " + table_ + " SET talk_content=@talk_content where talk_id=@talk_id", conn);
                myCommand.Parameters.AddWithValue("@talk_content", info.talk_content == null ? "" : info.talk_content);
                myCommand.Parameters.AddWithValue("@talk_id", talk_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.update", ex);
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
        /// 我的沟通记录条数（关键字、日期可为null）
        /// </summary>
        public int searchMyTalkCount(int user_id, string keyword, string begin_date, string end_date)
        {
            return countTalk(null, user_id, keyword, begin_date, end_date);
        }

        /// <summary>
        /// 我的沟通记录，分页，新的在前
        /// </summary>
        public void searchMyTalk(int user_id, string keyword, string begin_date, string end_date, List<CustomerTalkbackInfo> list, int ps, int p)
        {
            searchTalkPage(null, user_id, keyword, begin_date, end_date, list, ps, p);
        }

        /// <summary>
        /// 部门（含下级部门）的沟通记录条数，user_id为-1时不限员工
        /// </summary>
        public int searchCount(string keyword, string begin_date, string end_date, List<int> group_ids, int user_id)
        {
            return countTalk(group_ids == null ? new List<int>() : group_ids, user_id, keyword, begin_date, end_date);
        }

        /// <summary>
        /// 部门（含下级部门）的沟通记录，分页，新的在前
        /// </summary>
        public void search(string keyword, string begin_date, string end_date, List<int> group_ids, int user_id, List<CustomerTalkbackInfo> list, int ps, int p)
        {
            searchTalkPage(group_ids == null ? new List<int>() : group_ids, user_id, keyword, begin_date, end_date, list, ps, p);
        }

        //group_ids为null时不限部门；为空列表时没有记录
        private string talkCondition(MySqlCommand myCommand, List<int> group_ids, int user_id, string keyword, string begin_date, string end_date)
        {
            string where = " WHERE 1=1";
            if (group_ids != null)
            {
                where += " AND FIND_IN_SET(group_id, @group_ids)";
                myCommand.Parameters.AddWithValue("@group_ids", string.Join(",", group_ids.ConvertAll(i => i.ToString()).ToArray()));
            }
            if (user_id >= 0)
            {
                where += " AND user_id=@user_id";
                myCommand.Parameters.AddWithValue("@user_id", user_id);
            }
            if (!Tools.isNull(keyword))
            {
                where += " AND talk_content LIKE @keyword";
                myCommand.Parameters.AddWithValue("@keyword", "%" + keyword.Trim() + "%");
            }
            DateTime d;
            if (!Tools.isNull(begin_date) && DateTime.TryParse(begin_date, out d))
            {
                where += " AND talkback_date>=@begin_date";
                myCommand.Parameters.AddWithValue("@begin_date", d.Date);
            }
            if (!Tools.isNull(end_date) && DateTime.TryParse(end_date, out d))
            {
                where += " AND talkback_date<@end_date";
                myCommand.Parameters.AddWithValue("@end_date", d.Date.AddDays(1));
            }
            return where;
        }

        private int countTalk(List<int> group_ids, int user_id, string keyword, string begin_date, string end_date)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.CommandText = "SELECT COUNT(*) FROM " + table_ + talkCondition(myCommand, group_ids, user_id, keyword, begin_date, end_date);
                ret = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.countTalk", ex);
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

        private void searchTalkPage(List<int> group_ids, int user_id, string keyword, string begin_date, string end_date, List<CustomerTalkbackInfo> list, int ps, int p)
        {
            if (ps <= 0)
                return;
            if (p < 0)
                p = 0;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.CommandText = "SELECT " + fields_ + " FROM " + table_ + talkCondition(myCommand, group_ids, user_id, keyword, begin_date, end_date)
                    + " ORDER BY talkback_date DESC, talk_id DESC LIMIT @offset,@ps";
                myCommand.Parameters.AddWithValue("@offset", p * ps);
                myCommand.Parameters.AddWithValue("@ps", ps);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerTalkbackInfo info = new CustomerTalkbackInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.searchTalkPage", ex);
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
        /// 批量新增回访记录（同一连接、同一事务）。成功返回0
        /// </summary>
        public int addFast(List<CustomerTalkbackInfo> list)
        {
            if (list == null || list.Count == 0)
                return 0;
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            MySqlTransaction trans = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                trans = conn.BeginTransaction();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + "(customer_id,user_id,group_id,talk_content,talkback_date,contact_number) VALUES (@customer_id,@user_id,@group_id,@talk_content,@talkback_date,@contact_number)", conn);
                myCommand.Transaction = trans;
                myCommand.Parameters.AddWithValue("@customer_id", 0);
                myCommand.Parameters.AddWithValue("@user_id", 0);
                myCommand.Parameters.AddWithValue("@group_id", 0);
                myCommand.Parameters.AddWithValue("@talk_content", "");
                myCommand.Parameters.AddWithValue("@talkback_date", DateTime.Now);
                myCommand.Parameters.AddWithValue("@contact_number", "");
                foreach (CustomerTalkbackInfo info in list)
                {
                    DateTime date;
                    if (Tools.isNull(info.talkback_date) || !DateTime.TryParse(info.talkback_date, out date))
                        date = DateTime.Now;
                    myCommand.Parameters["@customer_id"].Value = info.customer_id;
                    myCommand.Parameters["@user_id"].Value = info.user_id;
                    myCommand.Parameters["@group_id"].Value = info.group_id;
                    myCommand.Parameters["@talk_content"].Value = info.talk_content == null ? "" : info.talk_content;
                    myCommand.Parameters["@talkback_date"].Value = date;
                    myCommand.Parameters["@contact_number"].Value = info.contact_number == null ? "" : info.contact_number;
                    myCommand.ExecuteNonQuery();
                }
                trans.Commit();
                trans = null;
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.addFast", ex);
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
        /// 删除这些客户的全部回访记录。成功返回0
        /// </summary>
        public int deleteByCustomer(List<int> customer_ids)
        {
            if (customer_ids == null || customer_ids.Count == 0)
                return 0;
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("DELETE FROM " + table_ + " where FIND_IN_SET(customer_id, @ids)", conn);
                myCommand.Parameters.AddWithValue("@ids", string.Join(",", customer_ids.ConvertAll(x => x.ToString()).ToArray()));
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerTalkbackDB.deleteByCustomer", ex);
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
