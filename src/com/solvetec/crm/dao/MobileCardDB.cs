using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 手机卡表mobile_card
    /// </summary>
    public class MobileCardDB
    {
        private static String table_ = Tools.getConfusionTableName("mobile_card");

        public MobileCardDB() { }

        /// <summary>
        /// 选择手机卡：关键词匹配号码、持卡人或备注；searchAll为false时只列出没有绑定微信的卡
        /// </summary>
        public void searchSelect(string kw, bool searchAll, List<MobileCardInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                string sql = "SELECT card_id,mobile,weixin_id,DATE_FORMAT(create_date,'%Y-%m-%d %H:%i:%s') AS create_date,bridge_id_card,bridge_name,company_name,buy_cost,buy_package,mobile_operator,DATE_FORMAT(buy_date,'%Y-%m-%d') AS buy_date,notes FROM " + table_ + " WHERE 1=1";
                MySqlCommand myCommand = new MySqlCommand("", conn);
                if (kw != null && kw.Trim() != "")
                {
                    sql += " AND (mobile LIKE @kw OR bridge_name LIKE @kw OR notes LIKE @kw)";
                    myCommand.Parameters.AddWithValue("@kw", "%" + kw.Trim() + "%");
                }
                if (!searchAll)
                {
                    sql += " AND weixin_id=0";
                }
                myCommand.CommandText = sql + " ORDER BY card_id";

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    MobileCardInfo info = new MobileCardInfo();
                    info.card_id = Convert.ToInt32(myDataReader["card_id"].ToString());
                    info.mobile = myDataReader["mobile"].ToString();
                    info.weixin_id = Convert.ToInt32(myDataReader["weixin_id"].ToString());
                    info.is_bind_weixin = info.weixin_id > 0 ? 1 : 0;
                    info.is_bind_weixin_name = info.weixin_id > 0 ? "已绑定" : "未绑定";
                    info.create_date = myDataReader["create_date"].ToString();
                    info.bridge_id_card = myDataReader["bridge_id_card"].ToString();
                    info.bridge_name = myDataReader["bridge_name"].ToString();
                    info.company_name = myDataReader["company_name"].ToString();
                    info.buy_cost = myDataReader["buy_cost"].ToString();
                    info.buy_package = myDataReader["buy_package"].ToString();
                    info.mobile_operator = myDataReader["mobile_operator"].ToString();
                    info.buy_date = myDataReader["buy_date"].ToString();
                    info.notes = myDataReader["notes"].ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("MobileCardDB.searchSelect", ex);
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
    }
}
