using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户资料表：客户详情里各个单项修改窗口用的更新
    /// </summary>
    public partial class CustomerDB
    {
        /// <summary>
        /// 修改Email。成功返回0
        /// </summary>
        public int updateEmail(int customer_id, string email)
        {
            return execute("UPDATE " + table_ + " SET EMAIL=@value where CUSTOMER_ID=@customer_id", customer_id, email == null ? "" : email);
        }

        /// <summary>
        /// 修改QQ。成功返回0
        /// </summary>
        public int updateQQ(int customer_id, string qq)
        {
            return execute("UPDATE " + table_ + " SET QQ=@value where CUSTOMER_ID=@customer_id", customer_id, qq == null ? "" : qq);
        }

        /// <summary>
        /// 修改MSN/微信号。成功返回0
        /// </summary>
        public int updateMsn(int customer_id, string weixin)
        {
            return execute("UPDATE " + table_ + " SET WEIXIN=@value where CUSTOMER_ID=@customer_id", customer_id, weixin == null ? "" : weixin);
        }

        /// <summary>
        /// 微信号是否已经登记在别的客户名下（customer_id为要排除的客户）。空微信号返回false
        /// </summary>
        public bool existWeixin(int customer_id, string weixin)
        {
            bool exist = false;
            if (Tools.isNull(weixin))
                return exist;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT CUSTOMER_ID FROM " + table_ + " where WEIXIN=@weixin AND CUSTOMER_ID<>@customer_id LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@weixin", weixin);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    exist = true;
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.existWeixin: " + ex.Message);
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
            return exist;
        }

        /// <summary>
        /// 修改实户帐号。成功返回0
        /// </summary>
        public int updateFirstProduct(int customer_id, string real_account)
        {
            return execute("UPDATE " + table_ + " SET REAL_ACCOUNT=@value where CUSTOMER_ID=@customer_id", customer_id, real_account == null ? "" : real_account);
        }

        /// <summary>
        /// 直接设置资金量。成功返回0
        /// </summary>
        public int updateTotalDealMoney2(int customer_id, double total_deal_money)
        {
            return execute("UPDATE " + table_ + " SET TOTAL_DEAL_MONEY=@value where CUSTOMER_ID=@customer_id", customer_id, total_deal_money);
        }

        /// <summary>
        /// 修改开户时间（yyyy-MM-dd），空串或不是日期时清空。成功返回0
        /// </summary>
        public int updateOpenDate(int customer_id, string open_date)
        {
            return execute("UPDATE " + table_ + " SET FINANCE_OPEN_DATE=@value where CUSTOMER_ID=@customer_id", customer_id, toDate(open_date));
        }

        /// <summary>
        /// 用资料中的值改写整条客户资料（编号、登记时间、分配时间不变）。成功返回0
        /// </summary>
        public int update(int customer_id, CustomerInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand();
                myCommand.Connection = conn;

                List<string> sets = new List<string>();
                foreach (string f in int_fields_)
                {
                    sets.Add(f + "=@" + f);
                    myCommand.Parameters.AddWithValue("@" + f, typeof(CustomerInfo).GetProperty(f).GetValue(info, null));
                }
                foreach (string f in string_fields_)
                {
                    sets.Add(f + "=@" + f);
                    string val = (string)typeof(CustomerInfo).GetProperty(f).GetValue(info, null);
                    myCommand.Parameters.AddWithValue("@" + f, val == null ? "" : val);
                }
                foreach (string f in date_fields_)
                {
                    sets.Add(f + "=@" + f);
                    myCommand.Parameters.AddWithValue("@" + f, toDate((string)typeof(CustomerInfo).GetProperty(f).GetValue(info, null)));
                }
                sets.Add("total_deal_money=@total_deal_money");
                myCommand.Parameters.AddWithValue("@total_deal_money", info.total_deal_money);
                sets.Add("vip_money=@vip_money");
                myCommand.Parameters.AddWithValue("@vip_money", info.vip_money);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myCommand.CommandText = "UPDATE " + table_ + " SET " + string.Join(",", sets.ToArray()) + " where CUSTOMER_ID=@customer_id";
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.update: " + ex.Message);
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
