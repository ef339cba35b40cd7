using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 微信转账记录：owner_uin为员工微信，rcontact_id为对方联系人，directs 0员工转出 1客户转来，is_sign 0未收款 1已收款
    /// </summary>
    public class WeixinMoneyDB
    {
        private static String table_ = Tools.getConfusionTableName("weixin_money");
        private static String rcontact_table_ = Tools.getConfusionTableName("weixin_rcontact");
        private static String user_weixin_table_ = Tools.getConfusionTableName("user_weixin");

        public WeixinMoneyDB() { }

        /// <summary>
        /// me员工微信昵称/微信号，rcontact对方昵称/备注名（null不限）；begin..end转账记录时间，rcv_begin..rcv_end收款时间
        /// （"yyyy-MM-dd HH:mm"，""不限）；groups部门（空不限），user_id>0按员工，is_sign -1不限
        /// </summary>
        private static string searchWhere(string me, string rcontact, string begin, string end, string rcv_begin, string rcv_end, List<int> groups, int user_id, int is_sign, MySqlCommand cmd)
        {
            string where = " WHERE 1=1";
            if (!Tools.isNull(me))
            {
                where += " AND owner_uin IN (SELECT uin FROM " + user_weixin_table_ + " WHERE nick_name LIKE @me OR weixin_number LIKE @me)";
                cmd.Parameters.AddWithValue("@me", "%" + me.Trim() + "%");
            }
            if (!Tools.isNull(rcontact))
            {
                where += " AND rcontact_id IN (SELECT id FROM " + rcontact_table_ + " WHERE nick_name LIKE @rcontact OR content LIKE @rcontact)";
                cmd.Parameters.AddWithValue("@rcontact", "%" + rcontact.Trim() + "%");
            }
            if (!Tools.isNull(begin))
            {
                where += " AND create_time>=@begin";
                cmd.Parameters.AddWithValue("@begin", Convert.ToDateTime(begin));
            }
            if (!Tools.isNull(end))
            {
                where += " AND create_time<=@end";
                cmd.Parameters.AddWithValue("@end", Convert.ToDateTime(end));
            }
            if (!Tools.isNull(rcv_begin))
            {
                where += " AND sign_date>=@rcv_begin";
                cmd.Parameters.AddWithValue("@rcv_begin", Convert.ToDateTime(rcv_begin));
            }
            if (!Tools.isNull(rcv_end))
            {
                where += " AND sign_date<=@rcv_end";
                cmd.Parameters.AddWithValue("@rcv_end", Convert.ToDateTime(rcv_end));
            }
            if (groups != null && groups.Count > 0)
            {
                where += " AND FIND_IN_SET(group_id, @groups)";
                cmd.Parameters.AddWithValue("@groups", string.Join(",", groups));
            }
            if (user_id > 0)
            {
                where += " AND user_id=@user_id";
                cmd.Parameters.AddWithValue("@user_id", user_id);
            }
            if (is_sign >= 0)
            {
                where += " AND is_sign=@is_sign";
                cmd.Parameters.AddWithValue("@is_sign", is_sign);
            }
            return where;
        }

        public int searchCount(string me, string rcontact, string begin, string end, string rcv_begin, string rcv_end, List<int> groups, int user_id, int is_sign)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT COUNT(*) FROM " + table_ + searchWhere(me, rcontact, begin, end, rcv_begin, rcv_end, groups, user_id, is_sign, cmd);
                count = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinMoneyDB.searchCount", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return count;
        }

        public void search(List<WeixinMoneyInfo> list, string me, string rcontact, string begin, string end, string rcv_begin, string rcv_end, List<int> groups, int user_id, int is_sign, int ps, int p)
        {
            if (ps <= 0)
                return;
            if (p < 0)
                p = 0;
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.CommandText = "SELECT * FROM " + table_ + searchWhere(me, rcontact, begin, end, rcv_begin, rcv_end, groups, user_id, is_sign, cmd)
                    + " ORDER BY create_time DESC, id DESC LIMIT @offset,@ps";
                cmd.Parameters.AddWithValue("@offset", (long)p * ps);
                cmd.Parameters.AddWithValue("@ps", ps);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    WeixinMoneyInfo info = new WeixinMoneyInfo();
                    WeixinDataFill.fill(reader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinMoneyDB.search", ex);
            }
            finally
            {
                if (reader != null)
                {
                    try { reader.Close(); }
                    catch (System.Exception) { }
                }
                InitServlet.closeMySqlConnection(conn);
            }
        }

        public bool get(int id, WeixinMoneyInfo info)
        {
            bool found = false;
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT * FROM " + table_ + " WHERE id=@id", conn);
                cmd.Parameters.AddWithValue("@id", id);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    WeixinDataFill.fill(reader, info);
                    found = true;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinMoneyDB.get", ex);
            }
            finally
            {
                if (reader != null)
                {
                    try { reader.Close(); }
                    catch (System.Exception) { }
                }
                InitServlet.closeMySqlConnection(conn);
            }
            return found;
        }

        public int delete(int id)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("DELETE FROM " + table_ + " WHERE id=@id", conn);
                cmd.Parameters.AddWithValue("@id", id);
                ret = cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("WeixinMoneyDB.delete", ex);
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
            return ret;
        }

        /// <summary>
        /// 记下一笔转账（paysubtype 1）；invalidtime、begintransfertime为转账消息里的Unix秒数；
        /// 该员工微信的这条消息msgid已有记录时不再记，成功返回0
        /// </summary>
        public int addTransfer(WeixinMoneyInfo info)
        {
            int ret = WeixinDBExec.execute("WeixinMoneyDB.addTransfer", "INSERT INTO " + table_ + " (msgid,owner_uin,rcontact_id,directs,feedesc,paysubtype,transactionid,transferid,"
                + "pay_memo,invalidtime,begintransfertime,url,action,is_sign,trans_date,create_time,user_id,group_id) SELECT @msgid,@owner_uin,@rcontact_id,@directs,@feedesc,"
                + "@paysubtype,@transactionid,@transferid,@pay_memo,FROM_UNIXTIME(NULLIF(@invalidtime,'')),FROM_UNIXTIME(NULLIF(@begintransfertime,'')),@url,@action,0,"
                + "@trans_date,NOW(),@user_id,@group_id FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM " + table_ + " WHERE msgid=@msgid AND owner_uin=@owner_uin)",
                "@msgid", info.msgid, "@owner_uin", info.owner_uin, "@rcontact_id", info.rcontact_id, "@directs", info.directs, "@feedesc", info.feedesc,
                "@paysubtype", info.paysubtype, "@transactionid", info.transactionid, "@transferid", info.transferid, "@pay_memo", info.pay_memo,
                "@invalidtime", info.invalidtime, "@begintransfertime", info.begintransfertime, "@url", info.url, "@action", info.action,
                "@trans_date", info.trans_date, "@user_id", info.user_id, "@group_id", info.group_id);
            return ret < 0 ? -1 : 0;
        }

        /// <summary>
        /// 员工微信owner_uin的转账transferid已收款（paysubtype 3），sign_date为收款时间，成功返回0
        /// </summary>
        public int updateSign(string transferid, string owner_uin, string sign_date)
        {
            int ret = WeixinDBExec.execute("WeixinMoneyDB.updateSign", "UPDATE " + table_ + " SET is_sign=1,sign_date=@sign_date WHERE transferid=@transferid AND transferid<>'' AND owner_uin=@owner_uin",
                "@sign_date", sign_date, "@transferid", transferid, "@owner_uin", owner_uin);
            return ret < 0 ? -1 : 0;
        }

        /// <summary>
        /// 员工微信owner_uin的红包消息msgid的金额；还没有记录时记下一条（好友为客户customer_id在该微信上的联系人），成功返回0
        /// </summary>
        public int updatePacketMoney(double money, int customer_id, string msgid, string owner_uin)
        {
            int ret = WeixinDBExec.execute("WeixinMoneyDB.updatePacketMoney", "UPDATE " + table_ + " SET feedesc=@money WHERE msgid=@msgid AND owner_uin=@owner_uin",
                "@money", money, "@msgid", msgid, "@owner_uin", owner_uin);
            if (ret != 0)
                return ret < 0 ? -1 : 0;
            ret = WeixinDBExec.execute("WeixinMoneyDB.updatePacketMoney", "INSERT INTO " + table_ + " (msgid,owner_uin,rcontact_id,feedesc,create_time,trans_date,user_id,group_id)"
                + " SELECT @msgid,@owner_uin,IFNULL(r.id,0),@money,NOW(),NOW(),IFNULL(r.user_id,0),IFNULL(r.group_id,0) FROM (SELECT 1 AS one) d LEFT JOIN " + rcontact_table_
                + " r ON r.owner_uin=@owner_uin AND r.customer_id=@customer_id LIMIT 1",
                "@money", money, "@msgid", msgid, "@owner_uin", owner_uin, "@customer_id", customer_id);
            return ret < 0 ? -1 : 0;
        }
    }
}
