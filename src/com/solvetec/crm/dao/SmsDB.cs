using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 站内短信表
    /// </summary>
    public class SmsDB
    {
        private static String table_ = Tools.getConfusionTableName("sms");

        private static object mutex_ = new object();
        private static int sn_ = 0;

        public SmsDB() { }

        /// <summary>
        /// 生成短信流水号：时间到毫秒加3位序号，同一毫秒内也不会重复
        /// </summary>
        public string getBillSN()
        {
            lock (mutex_)
            {
                sn_ = (sn_ + 1) % 1000;
                return DateTime.Now.ToString("yyyyMMddHHmmssfff") + sn_.ToString("000");
            }
        }

        /// <summary>
        /// 保存短信，pdate为空时用当前时间。成功返回0
        /// </summary>
        public int add(SmsInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + "(FROM_USER_ID,TO_USER_ID,CONTENT,PDATE,BILL_SN,ORG_FILE_NAME,ATTACH,ORDER_ID,IS_READ) VALUES (@from_user_id,@to_user_id,@content,@pdate,@bill_sn,@org_file_name,@attach,@order_id,@is_read)", conn);
                DateTime pdate;
                if (Tools.isNull(info.pdate) || !DateTime.TryParse(info.pdate, out pdate))
                {
                    pdate = DateTime.Now;
                }
                myCommand.Parameters.AddWithValue("@from_user_id", info.from_user_id);
                myCommand.Parameters.AddWithValue("@to_user_id", info.to_user_id);
                myCommand.Parameters.AddWithValue("@content", info.content == null ? "" : info.content);
                myCommand.Parameters.AddWithValue("@pdate", pdate);
                myCommand.Parameters.AddWithValue("@bill_sn", info.bill_sn == null ? "" : info.bill_sn);
                myCommand.Parameters.AddWithValue("@org_file_name", info.org_file_name == null ? "" : info.org_file_name);
                myCommand.Parameters.AddWithValue("@attach", info.attach == null ? "" : info.attach);
                myCommand.Parameters.AddWithValue("@order_id", info.order_id);
                myCommand.Parameters.AddWithValue("@is_read", info.is_read);
                myCommand.ExecuteNonQuery();
                info.sms_id = (int)myCommand.LastInsertedId;
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("SmsDB.add: " + ex.Message);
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
        /// 按流水号取短信，找到返回0
        /// </summary>
        public int get(String bill_sn, SmsInfo info)
        {
            return get("BILL_SN=@key", bill_sn, info);
        }

        /// <summary>
        /// 按编号取短信，找到返回0
        /// </summary>
        public int get(int sms_id, SmsInfo info)
        {
            return get("SMS_ID=@key", sms_id, info);
        }

        private int get(string where, object key, SmsInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT SMS_ID,FROM_USER_ID,TO_USER_ID,CONTENT,PDATE,BILL_SN,ORG_FILE_NAME,ATTACH,ORDER_ID,IS_READ FROM " + table_ + " where " + where + " ORDER BY SMS_ID LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@key", key);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    info.sms_id = Convert.ToInt32(myDataReader["SMS_ID"].ToString());
                    info.from_user_id = Convert.ToInt32(myDataReader["FROM_USER_ID"].ToString());
                    info.to_user_id = Convert.ToInt32(myDataReader["TO_USER_ID"].ToString());
                    info.content = myDataReader["CONTENT"].ToString();
                    info.pdate = Convert.ToDateTime(myDataReader["PDATE"]).ToString("yyyy-MM-dd HH:mm:ss");
                    info.bill_sn = myDataReader["BILL_SN"].ToString();
                    info.org_file_name = myDataReader["ORG_FILE_NAME"].ToString();
                    info.attach = myDataReader["ATTACH"].ToString();
                    info.order_id = Convert.ToInt32(myDataReader["ORDER_ID"].ToString());
                    info.is_read = Convert.ToInt32(myDataReader["IS_READ"].ToString());
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("SmsDB.get: " + ex.Message);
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
        /// 我发送的站内短信：按内容和日期（null为不限）查找
        /// </summary>
        private string mySendWhere(string key, string begin, string end)
        {
            string where = " WHERE FROM_USER_ID=@user_id";
            if (!Tools.isNull(key))
                where += " AND CONTENT LIKE @key";
            if (!Tools.isNull(begin))
                where += " AND PDATE>=@begin";
            if (!Tools.isNull(end))
                where += " AND PDATE<DATE_ADD(@end, INTERVAL 1 DAY)";
            return where;
        }

        private void mySendParameters(MySqlCommand myCommand, int user_id, string key, string begin, string end)
        {
            myCommand.Parameters.AddWithValue("@user_id", user_id);
            myCommand.Parameters.AddWithValue("@key", "%" + key + "%");
            myCommand.Parameters.AddWithValue("@begin", begin);
            myCommand.Parameters.AddWithValue("@end", end);
        }

        public int searchMySendCount(int user_id, string key, string begin, string end)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + mySendWhere(key, begin, end), conn);
                mySendParameters(myCommand, user_id, key, begin, end);
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("SmsDB.searchMySendCount: " + ex.Message);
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
        /// 我发送的站内短信的第page页（从0开始），每页ps条，新的在前
        /// </summary>
        public void searchMySend(int user_id, string key, string begin, string end, List<SmsInfo> list, int ps, int page)
        {
            list.Clear();
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT SMS_ID,FROM_USER_ID,TO_USER_ID,CONTENT,PDATE,BILL_SN,ORG_FILE_NAME,ATTACH,ORDER_ID,IS_READ FROM " + table_ + mySendWhere(key, begin, end) + " ORDER BY SMS_ID DESC LIMIT @offset,@ps", conn);
                mySendParameters(myCommand, user_id, key, begin, end);
                myCommand.Parameters.AddWithValue("@offset", page * ps);
                myCommand.Parameters.AddWithValue("@ps", ps);
                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    SmsInfo info = new SmsInfo();
                    info.sms_id = Convert.ToInt32(myDataReader["SMS_ID"].ToString());
                    info.from_user_id = Convert.ToInt32(myDataReader["FROM_USER_ID"].ToString());
                    info.to_user_id = Convert.ToInt32(myDataReader["TO_USER_ID"].ToString());
                    info.content = myDataReader["CONTENT"].ToString();
                    info.pdate = Convert.ToDateTime(myDataReader["PDATE"]).ToString("yyyy-MM-dd HH:mm:ss");
                    info.bill_sn = myDataReader["BILL_SN"].ToString();
                    info.org_file_name = myDataReader["ORG_FILE_NAME"].ToString();
                    info.attach = myDataReader["ATTACH"].ToString();
                    info.order_id = Convert.ToInt32(myDataReader["ORDER_ID"].ToString());
                    info.is_read = Convert.ToInt32(myDataReader["IS_READ"].ToString());
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("SmsDB.searchMySend: " + ex.Message);
            }
            finally
            {
                if (myDataReader != null)
                {
                    try
                    {
                        myDataReader.Close();
                    }
                    catch (System.Exception ex) { }
                }
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
        }

        /// <summary>
        /// 删除短信，成功返回0
        /// </summary>
        public int delete(int sms_id)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("DELETE FROM " + table_ + " WHERE SMS_ID=@sms_id", conn);
                myCommand.Parameters.AddWithValue("@sms_id", sms_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("SmsDB.delete: " + ex.Message);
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
        /// 按流水号取短信编号，没有返回0
        /// </summary>
        public int getId(string bill_sn)
        {
            SmsInfo info = new SmsInfo();
            if (get(bill_sn, info) != 0)
                return 0;
            return info.sms_id;
        }
    }
}
