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
    }
}
