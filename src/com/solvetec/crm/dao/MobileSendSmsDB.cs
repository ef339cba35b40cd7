using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 发给客户的手机短信表mobile_send_sms
    /// </summary>
    public class MobileSendSmsDB
    {
        private static String table_ = Tools.getConfusionTableName("mobile_send_sms");

        public MobileSendSmsDB() { }

        /// <summary>
        /// 发给某客户的所有短信，新的在前
        /// </summary>
        public void getAllRecord(int customer_id, List<MobileSendSmsInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT sms_id,customer_id,user_id,group_id,content,telephone,org_telephone,send_status,DATE_FORMAT(pdate,'%Y-%m-%d %H:%i:%s') AS pdate,bill_sn,is_auth,has_back_word,has_back_describe FROM " + table_ + " WHERE customer_id=@customer_id ORDER BY pdate DESC, sms_id DESC", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    MobileSendSmsInfo info = new MobileSendSmsInfo();
                    info.sms_id = Convert.ToInt32(myDataReader["sms_id"].ToString());
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
                    info.content = myDataReader["content"].ToString();
                    info.telephone = myDataReader["telephone"].ToString();
                    info.org_telephone = myDataReader["org_telephone"].ToString();
                    info.send_status = Convert.ToInt32(myDataReader["send_status"].ToString());
                    info.pdate = myDataReader["pdate"].ToString();
                    info.bill_sn = myDataReader["bill_sn"].ToString();
                    info.is_auth = Convert.ToInt32(myDataReader["is_auth"].ToString());
                    info.has_back_word = Convert.ToInt32(myDataReader["has_back_word"].ToString());
                    info.has_back_describe = myDataReader["has_back_describe"].ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileSendSmsDB.getAllRecord", ex);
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

        private static object bill_mutex_ = new object();
        private static int bill_seq_ = 0;

        /// <summary>
        /// 生成短信流水号：时间到毫秒加3位序号，拆分成多条的长短信共用一个
        /// </summary>
        public string getBillSN()
        {
            lock (bill_mutex_)
            {
                bill_seq_ = (bill_seq_ + 1) % 1000;
                return DateTime.Now.ToString("yyyyMMddHHmmssfff") + bill_seq_.ToString("000");
            }
        }

        /// <summary>
        /// 保存一条待发短信，pdate取数据库当前时间；新短信都是未发送（send_status 2），由服务器发送后改状态。成功返回0
        /// </summary>
        public int add(MobileSendSmsInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + " (customer_id,user_id,group_id,content,telephone,org_telephone,send_status,pdate,bill_sn,is_auth,has_back_word,has_back_describe) VALUES (@customer_id,@user_id,@group_id,@content,@telephone,@org_telephone,2,NOW(),@bill_sn,@is_auth,@has_back_word,@has_back_describe)", conn);
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@group_id", info.group_id);
                myCommand.Parameters.AddWithValue("@content", info.content == null ? "" : info.content);
                myCommand.Parameters.AddWithValue("@telephone", info.telephone == null ? "" : info.telephone);
                myCommand.Parameters.AddWithValue("@org_telephone", info.org_telephone == null ? "" : info.org_telephone);
                myCommand.Parameters.AddWithValue("@bill_sn", info.bill_sn == null ? "" : info.bill_sn);
                myCommand.Parameters.AddWithValue("@is_auth", info.is_auth);
                myCommand.Parameters.AddWithValue("@has_back_word", info.has_back_word);
                myCommand.Parameters.AddWithValue("@has_back_describe", info.has_back_describe == null ? "" : info.has_back_describe);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileSendSmsDB.add", ex);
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
        /// 按流水号取短信编号（拆分的长短信取第一条），没有返回0
        /// </summary>
        public int getSmsIdByBillSn(string bill_sn)
        {
            int sms_id = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT MIN(sms_id) FROM " + table_ + " where bill_sn=@bill_sn", conn);
                myCommand.Parameters.AddWithValue("@bill_sn", bill_sn == null ? "" : bill_sn);
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    sms_id = Convert.ToInt32(o);
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileSendSmsDB.getSmsIdByBillSn", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return sms_id;
        }

        /// <summary>
        /// 标记短信是否含有监控词（列表中标红）。成功返回0
        /// </summary>
        public int setHasStopWord(int sms_id, bool has_stop_word)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("UPDATE " + table_ + " SET has_back_word=@has_back_word where sms_id=@sms_id", conn);
                myCommand.Parameters.AddWithValue("@has_back_word", has_stop_word ? 1 : 0);
                myCommand.Parameters.AddWithValue("@sms_id", sms_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileSendSmsDB.setHasStopWord", ex);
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
        /// 全部发送短信：按短信关键词和发送日期（yyyy-MM-dd，含当天）统计条数
        /// </summary>
        public int searchCount(string kw, string begin_date, string end_date)
        {
            return searchCount(kw, null, 0, null, null, begin_date, end_date);
        }

        /// <summary>
        /// 全部发送短信：按短信关键词和发送日期分页查询，新的在前
        /// </summary>
        public void search(string kw, string begin_date, string end_date, List<MobileSendSmsInfo> list, int ps, int p)
        {
            search(kw, null, 0, null, null, begin_date, end_date, list, ps, p);
        }

        /// <summary>
        /// 部门发送短信：group_list为空不限部门；user_id小于等于0不限发送人；客户名、电话号码模糊匹配
        /// </summary>
        public int searchCount(string kw, List<int> group_list, int user_id, string customer_name, string telephone, string begin_date, string end_date)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("", conn);
                myCommand.CommandText = "SELECT COUNT(*) FROM " + table_ + " s LEFT JOIN " + Tools.getConfusionTableName("customer") + " c ON c.customer_id=s.customer_id WHERE 1=1" + where(myCommand, kw, group_list, user_id, customer_name, telephone, begin_date, end_date);
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    count = Convert.ToInt32(o);
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileSendSmsDB.searchCount", ex);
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

        public void search(string kw, List<int> group_list, int user_id, string customer_name, string telephone, string begin_date, string end_date, List<MobileSendSmsInfo> list, int ps, int p)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("", conn);
                myCommand.CommandText = "SELECT s.sms_id,s.customer_id,s.user_id,s.group_id,s.content,s.telephone,s.org_telephone,s.send_status,DATE_FORMAT(s.pdate,'%Y-%m-%d %H:%i:%s') AS pdate,s.bill_sn,s.is_auth,s.has_back_word,s.has_back_describe,IFNULL(c.customer_name,'') AS customer_name FROM " + table_ + " s LEFT JOIN " + Tools.getConfusionTableName("customer") + " c ON c.customer_id=s.customer_id WHERE 1=1" + where(myCommand, kw, group_list, user_id, customer_name, telephone, begin_date, end_date) + " ORDER BY s.pdate DESC, s.sms_id DESC LIMIT @start,@ps";
                myCommand.Parameters.AddWithValue("@start", (p < 0 ? 0 : p) * ps);
                myCommand.Parameters.AddWithValue("@ps", ps);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    MobileSendSmsInfo info = new MobileSendSmsInfo();
                    info.sms_id = Convert.ToInt32(myDataReader["sms_id"].ToString());
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
                    info.content = myDataReader["content"].ToString();
                    info.telephone = myDataReader["telephone"].ToString();
                    info.org_telephone = myDataReader["org_telephone"].ToString();
                    info.send_status = Convert.ToInt32(myDataReader["send_status"].ToString());
                    info.pdate = myDataReader["pdate"].ToString();
                    info.bill_sn = myDataReader["bill_sn"].ToString();
                    info.is_auth = Convert.ToInt32(myDataReader["is_auth"].ToString());
                    info.has_back_word = Convert.ToInt32(myDataReader["has_back_word"].ToString());
                    info.has_back_describe = myDataReader["has_back_describe"].ToString();
                    info.customer_name = myDataReader["customer_name"].ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileSendSmsDB.search", ex);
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
        /// 查询条件，值都作为参数加到myCommand
        /// </summary>
        private string where(MySqlCommand myCommand, string kw, List<int> group_list, int user_id, string customer_name, string telephone, string begin_date, string end_date)
        {
            string sql = "";
            if (kw != null && kw.Trim() != "")
            {
                sql += " AND s.content LIKE @kw";
                myCommand.Parameters.AddWithValue("@kw", "%" + kw.Trim() + "%");
            }
            if (group_list != null && group_list.Count > 0)
            {
                sql += " AND FIND_IN_SET(s.group_id, @group_list)";
                myCommand.Parameters.AddWithValue("@group_list", string.Join(",", group_list));
            }
            if (user_id > 0)
            {
                sql += " AND s.user_id=@user_id";
                myCommand.Parameters.AddWithValue("@user_id", user_id);
            }
            if (customer_name != null && customer_name.Trim() != "")
            {
                sql += " AND c.customer_name LIKE @customer_name";
                myCommand.Parameters.AddWithValue("@customer_name", "%" + customer_name.Trim() + "%");
            }
            if (telephone != null && telephone.Trim() != "")
            {
                sql += " AND (s.telephone LIKE @telephone OR s.org_telephone LIKE @telephone)";
                myCommand.Parameters.AddWithValue("@telephone", "%" + telephone.Trim() + "%");
            }
            if (begin_date != null && begin_date.Trim() != "")
            {
                sql += " AND s.pdate>=@begin_date";
                myCommand.Parameters.AddWithValue("@begin_date", begin_date.Trim());
            }
            if (end_date != null && end_date.Trim() != "")
            {
                sql += " AND s.pdate<DATE_ADD(@end_date, INTERVAL 1 DAY)";
                myCommand.Parameters.AddWithValue("@end_date", end_date.Trim());
            }
            return sql;
        }

        /// <summary>
        /// 取一条短信，成功返回0
        /// </summary>
        public int get(int sms_id, MobileSendSmsInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            List<MobileSendSmsInfo> list = new List<MobileSendSmsInfo>();
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT s.sms_id,s.customer_id,s.user_id,s.group_id,s.content,s.telephone,s.org_telephone,s.send_status,DATE_FORMAT(s.pdate,'%Y-%m-%d %H:%i:%s') AS pdate,s.bill_sn,s.is_auth,s.has_back_word,s.has_back_describe,IFNULL(c.customer_name,'') AS customer_name FROM " + table_ + " s LEFT JOIN " + Tools.getConfusionTableName("customer") + " c ON c.customer_id=s.customer_id WHERE s.sms_id=@sms_id", conn);
                myCommand.Parameters.AddWithValue("@sms_id", sms_id);
                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    info.sms_id = Convert.ToInt32(myDataReader["sms_id"].ToString());
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
                    info.content = myDataReader["content"].ToString();
                    info.telephone = myDataReader["telephone"].ToString();
                    info.org_telephone = myDataReader["org_telephone"].ToString();
                    info.send_status = Convert.ToInt32(myDataReader["send_status"].ToString());
                    info.pdate = myDataReader["pdate"].ToString();
                    info.bill_sn = myDataReader["bill_sn"].ToString();
                    info.is_auth = Convert.ToInt32(myDataReader["is_auth"].ToString());
                    info.has_back_word = Convert.ToInt32(myDataReader["has_back_word"].ToString());
                    info.has_back_describe = myDataReader["has_back_describe"].ToString();
                    info.customer_name = myDataReader["customer_name"].ToString();
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileSendSmsDB.get", ex);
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
            return executeBySmsId("DELETE FROM " + table_ + " WHERE sms_id=@sms_id", sms_id, "MobileSendSmsDB.delete");
        }

        /// <summary>
        /// 审核通过（is_auth=1），成功返回0
        /// </summary>
        public int auth(int sms_id)
        {
            return executeBySmsId("UPDATE " + table_ + " SET is_auth=1 WHERE sms_id=@sms_id", sms_id, "MobileSendSmsDB.auth");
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
