using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户共享表customer_share
    /// </summary>
    public class CustomerShareDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_share");
        private static String customer_table_ = Tools.getConfusionTableName("customer");

        public CustomerShareDB() { }

        /// <summary>
        /// 新增一条共享记录，pdate取数据库当前时间。成功返回0
        /// </summary>
        public int add(CustomerShareInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + " (customer_id,user_id,to_user_id,begin_date,end_date,content,bill_sn,pdate) VALUES (@customer_id,@user_id,@to_user_id,@begin_date,@end_date,@content,@bill_sn,NOW())", conn);
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@to_user_id", info.to_user_id);
                myCommand.Parameters.AddWithValue("@begin_date", toDate(info.begin_date));
                myCommand.Parameters.AddWithValue("@end_date", toDate(info.end_date));
                myCommand.Parameters.AddWithValue("@content", info.content == null ? "" : info.content);
                myCommand.Parameters.AddWithValue("@bill_sn", info.bill_sn == null ? "" : info.bill_sn);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerShareDB.add", ex);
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
        /// 这个客户是否已经共享给了to_user_id
        /// </summary>
        public bool exist(int customer_id, int to_user_id)
        {
            bool exist = false;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " where customer_id=@customer_id AND to_user_id=@to_user_id", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                myCommand.Parameters.AddWithValue("@to_user_id", to_user_id);
                exist = Convert.ToInt32(myCommand.ExecuteScalar()) > 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerShareDB.exist", ex);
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
        /// 收回一条共享。成功返回0
        /// </summary>
        public int delete(int share_id)
        {
            return execute("DELETE FROM " + table_ + " where share_id=@id", share_id, "CustomerShareDB.delete");
        }

        /// <summary>
        /// 客户扔入共享池、无效池或重新分配时，收回这个客户的全部共享。成功返回0
        /// </summary>
        public int deleteByCustomer(int customer_id)
        {
            return execute("DELETE FROM " + table_ + " where customer_id=@id", customer_id, "CustomerShareDB.deleteByCustomer");
        }

        /// <summary>
        /// 我共享出去的客户数，name为客户名关键字（空为不限）
        /// </summary>
        public int searchCountMyShare(int user_id, string name)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " s LEFT JOIN " + customer_table_ + " c ON c.customer_id=s.customer_id where s.user_id=@user_id" + nameCondition(name), conn);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                if (!Tools.isNull(name))
                    myCommand.Parameters.AddWithValue("@name", "%" + name.Trim() + "%");
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerShareDB.searchCountMyShare", ex);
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
        /// 我共享出去的客户，最近共享的在前，ps每页条数，page从0开始
        /// </summary>
        public void searchMyShare(int user_id, string name, List<CustomerShareInfo> list, int ps, int page)
        {
            if (page < 0) page = 0;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT s.share_id,s.customer_id,s.user_id,s.to_user_id,s.begin_date,s.end_date,s.content,s.bill_sn,c.customer_name,c.last_contact_date,c.last_contact_text FROM " + table_ + " s LEFT JOIN " + customer_table_ + " c ON c.customer_id=s.customer_id where s.user_id=@user_id" + nameCondition(name) + " ORDER BY s.share_id DESC LIMIT @offset,@ps", conn);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                if (!Tools.isNull(name))
                    myCommand.Parameters.AddWithValue("@name", "%" + name.Trim() + "%");
                myCommand.Parameters.AddWithValue("@offset", ps * page);
                myCommand.Parameters.AddWithValue("@ps", ps);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerShareInfo info = new CustomerShareInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerShareDB.searchMyShare", ex);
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

        private static string nameCondition(string name)
        {
            if (Tools.isNull(name) || name.Trim().Equals(""))
                return "";
            return " AND c.customer_name LIKE @name";
        }

        private int execute(string sql, int id, string where)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@id", id);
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
                return Convert.ToDateTime(o).ToString("yyyy-MM-dd");
            }
            catch (System.Exception)
            {
                return "";
            }
        }

        private void supply(MySqlDataReader myDataReader, CustomerShareInfo info)
        {
            info.share_id = Convert.ToInt32(myDataReader["share_id"].ToString());
            info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.to_user_id = Convert.ToInt32(myDataReader["to_user_id"].ToString());
            info.begin_date = readDate(myDataReader, "begin_date");
            info.end_date = readDate(myDataReader, "end_date");
            info.content = myDataReader["content"].ToString();
            info.bill_sn = myDataReader["bill_sn"].ToString();
            info.customer_name = myDataReader["customer_name"].ToString();
            info.last_contact_date = readDate(myDataReader, "last_contact_date");
            info.last_contact_text = myDataReader["last_contact_text"].ToString();
        }

        /// <summary>
        /// 共享给我的条件：name客户名关键字、telephone电话关键字（空为不限），status_id客户状态（-1不限）
        /// </summary>
        private static string toMeWhere(int user_id, string name, string telephone, int status_id, MySqlCommand cmd)
        {
            string where = " where s.to_user_id=@user_id";
            cmd.Parameters.AddWithValue("@user_id", user_id);
            if (!Tools.isNull(name) && !name.Trim().Equals(""))
            {
                where += " AND c.customer_name LIKE @name";
                cmd.Parameters.AddWithValue("@name", "%" + name.Trim() + "%");
            }
            if (!Tools.isNull(telephone) && !telephone.Trim().Equals(""))
            {
                where += " AND (c.telephone LIKE @telephone OR c.second_tele LIKE @telephone OR c.third_tele LIKE @telephone)";
                cmd.Parameters.AddWithValue("@telephone", "%" + telephone.Trim() + "%");
            }
            if (status_id != -1)
            {
                where += " AND c.status=@status_id";
                cmd.Parameters.AddWithValue("@status_id", status_id);
            }
            return where;
        }

        /// <summary>
        /// 共享给我的客户数
        /// </summary>
        public int searchCountToMeShare(int user_id, string name, string telephone, int status_id)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.CommandText = "SELECT COUNT(*) FROM " + table_ + " s LEFT JOIN " + customer_table_ + " c ON c.customer_id=s.customer_id" + toMeWhere(user_id, name, telephone, status_id, myCommand);
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerShareDB.searchCountToMeShare", ex);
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
        /// 共享给我的客户，最近共享的在前，ps每页条数，page从0开始
        /// </summary>
        public void searchToMeShare(int user_id, string name, string telephone, int status_id, List<CustomerShareInfo> list, int ps, int page)
        {
            if (page < 0) page = 0;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;
                myCommand.CommandText = "SELECT s.share_id,s.customer_id,s.user_id,s.to_user_id,s.begin_date,s.end_date,s.content,s.bill_sn,c.customer_name,c.last_contact_date,c.last_contact_text FROM " + table_
                    + " s LEFT JOIN " + customer_table_ + " c ON c.customer_id=s.customer_id" + toMeWhere(user_id, name, telephone, status_id, myCommand) + " ORDER BY s.share_id DESC LIMIT @offset,@ps";
                myCommand.Parameters.AddWithValue("@offset", ps * page);
                myCommand.Parameters.AddWithValue("@ps", ps);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerShareInfo info = new CustomerShareInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerShareDB.searchToMeShare", ex);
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
        /// 同一次共享（bill_sn）的留言，没有时返回""
        /// </summary>
        public string getContent(string bill_sn)
        {
            string content = "";
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT content FROM " + table_ + " where bill_sn=@bill_sn ORDER BY share_id LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@bill_sn", bill_sn == null ? "" : bill_sn);
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    content = o.ToString();
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerShareDB.getContent", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return content;
        }

        /// <summary>
        /// 收回这些客户的全部共享。成功返回0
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
                AppLog.log("CustomerShareDB.deleteByCustomer", ex);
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
