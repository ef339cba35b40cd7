using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;
using System.Collections;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户购买产品（签约）表stock_trade
    /// </summary>
    public class StockTradeDB
    {
        private static String table_ = Tools.getConfusionTableName("stock_trade");

        public StockTradeDB() { }

        /// <summary>
        /// 读取一条签约记录，找到返回0；没有时info.id保持0
        /// </summary>
        public int get(int id, StockTradeInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT * FROM " + table_ + " where id=@id", conn);
                myCommand.Parameters.AddWithValue("@id", id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    supply(myDataReader, info);
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("StockTradeDB.get", ex);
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
        /// 新增签约记录。成功返回0
        /// </summary>
        public int add(StockTradeInfo info)
        {
            return execute("INSERT INTO " + table_ + " (customer_id,product_name,contracted_time,money,expire_time,create_time,status,user_id,group_id) VALUES (@customer_id,@product_name,@contracted_time,@money,@expire_time,@create_time,@status,@user_id,@group_id)", 0, info);
        }

        /// <summary>
        /// 修改签约记录（审核状态由审核功能修改，这里不改）。成功返回0
        /// </summary>
        public int update(int id, StockTradeInfo info)
        {
            return execute("UPDATE " + table_ + " SET customer_id=@customer_id,product_name=@product_name,contracted_time=@contracted_time,money=@money,expire_time=@expire_time,user_id=@user_id,group_id=@group_id where id=@id", id, info);
        }

        /// <summary>
        /// 删除签约记录。成功返回0
        /// </summary>
        public int delete(int id)
        {
            return execute("DELETE FROM " + table_ + " where id=@id", id, null);
        }

        /// <summary>
        /// 某员工给某客户录入的签约记录，最近签约的在前
        /// </summary>
        public void search(List<StockTradeInfo> list, int user_id, int customer_id)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT * FROM " + table_ + " where user_id=@user_id AND customer_id=@customer_id ORDER BY contracted_time DESC, id DESC", conn);
                myCommand.Parameters.AddWithValue("@user_id", user_id);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    StockTradeInfo info = new StockTradeInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("StockTradeDB.search", ex);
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

        private int execute(string sql, int id, StockTradeInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@id", id);
                if (info != null)
                {
                    myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                    myCommand.Parameters.AddWithValue("@product_name", info.product_name == null ? "" : info.product_name);
                    myCommand.Parameters.AddWithValue("@contracted_time", toDate(info.contracted_time));
                    myCommand.Parameters.AddWithValue("@money", info.money);
                    myCommand.Parameters.AddWithValue("@expire_time", toDate(info.expire_time));
                    myCommand.Parameters.AddWithValue("@create_time", toDate(info.create_time));
                    myCommand.Parameters.AddWithValue("@status", info.status);
                    myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                    myCommand.Parameters.AddWithValue("@group_id", info.group_id);
                }
                myCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log("StockTradeDB", ex);
                ret = DBError.DB_SQL_EXEC_ERROR;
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
        /// 空串或不是日期的文本存为NULL
        /// </summary>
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
            return Convert.ToDateTime(o).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void supply(MySqlDataReader myDataReader, StockTradeInfo info)
        {
            info.id = Convert.ToInt32(myDataReader["id"].ToString());
            info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
            info.product_name = myDataReader["product_name"].ToString();
            info.contracted_time = readDate(myDataReader, "contracted_time");
            info.money = Convert.ToDouble(myDataReader["money"]);
            info.expire_time = readDate(myDataReader, "expire_time");
            info.create_time = readDate(myDataReader, "create_time");
            info.status = Convert.ToInt32(myDataReader["status"].ToString());
            info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
            info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
        }

        /// <summary>
        /// 员工成交金额合计：out[user_id] = (double)金额；min/max为签约日期"yyyy-MM-dd"（含当天），空串不限
        /// </summary>
        public void searchUserStatInWelcome(string min, string max, List<int> users, Hashtable map)
        {
            if (users == null || users.Count == 0)
            {
                return;
            }
            MySqlConnection conn = null; MySqlDataReader reader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("", conn);
                string sql = "SELECT user_id, SUM(money) FROM " + table_ + " WHERE FIND_IN_SET(user_id, @users)";
                cmd.Parameters.AddWithValue("@users", string.Join(",", users));
                if (!Tools.isNull(min))
                {
                    sql += " AND contracted_time>=@min";
                    cmd.Parameters.AddWithValue("@min", Convert.ToDateTime(min).Date);
                }
                if (!Tools.isNull(max))
                {
                    sql += " AND contracted_time<@max";
                    cmd.Parameters.AddWithValue("@max", Convert.ToDateTime(max).Date.AddDays(1));
                }
                sql += " GROUP BY user_id";
                cmd.CommandText = sql;
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    map[reader.GetInt32(0)] = reader.IsDBNull(1) ? 0.0 : Convert.ToDouble(reader.GetValue(1));
                }
            }
            catch (System.Exception ex)
            {
                AppLog.loge("StockTradeDB.searchUserStatInWelcome: " + ex.Message);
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
    }
}
