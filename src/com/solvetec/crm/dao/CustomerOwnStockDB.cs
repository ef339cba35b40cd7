using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户持股（荐股）表customer_own_stock
    /// </summary>
    public class CustomerOwnStockDB
    {
        private static String table_ = Tools.getConfusionTableName("customer_own_stock");

        public CustomerOwnStockDB() { }

        /// <summary>
        /// 客户的所有持股，按登记顺序
        /// </summary>
        public void getList(List<CustomerOwnStockInfo> list, int customer_id)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,customer_id,stock_id,stock_code,cost_monet,stock_count,status,is_recommend,loss_money_after_sell,DATE_FORMAT(buy_date,'%Y-%m-%d %H:%i:%s') AS buy_date,DATE_FORMAT(sell_date,'%Y-%m-%d %H:%i:%s') AS sell_date,user_id,DATE_FORMAT(create_time,'%Y-%m-%d %H:%i:%s') AS create_time,notes FROM " + table_ + " WHERE customer_id=@customer_id ORDER BY id", conn);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CustomerOwnStockInfo info = new CustomerOwnStockInfo();
                    info.id = Convert.ToInt32(myDataReader["id"].ToString());
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
                    info.stock_id = Convert.ToInt32(myDataReader["stock_id"].ToString());
                    info.stock_code = myDataReader["stock_code"].ToString();
                    info.cost_monet = Convert.ToDouble(myDataReader["cost_monet"].ToString());
                    info.stock_count = Convert.ToInt32(myDataReader["stock_count"].ToString());
                    info.status = Convert.ToInt32(myDataReader["status"].ToString());
                    info.is_recommend = Convert.ToInt32(myDataReader["is_recommend"].ToString());
                    info.loss_money_after_sell = Convert.ToDouble(myDataReader["loss_money_after_sell"].ToString());
                    info.buy_date = myDataReader["buy_date"].ToString();
                    info.sell_date = myDataReader["sell_date"].ToString();
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    info.create_time = myDataReader["create_time"].ToString();
                    info.notes = myDataReader["notes"].ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerOwnStockDB.getList", ex);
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
        /// 删除一条持股。成功返回0
        /// </summary>
        public int delete(int id)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("DELETE FROM " + table_ + " WHERE id=@id", conn);
                myCommand.Parameters.AddWithValue("@id", id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerOwnStockDB.delete", ex);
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
        /// 读取一条荐股，找到返回0；没有时info.id保持0
        /// </summary>
        public int get(int id, CustomerOwnStockInfo info)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,customer_id,stock_id,stock_code,cost_monet,stock_count,status,is_recommend,loss_money_after_sell,DATE_FORMAT(buy_date,'%Y-%m-%d') AS buy_date,DATE_FORMAT(sell_date,'%Y-%m-%d') AS sell_date,user_id,DATE_FORMAT(create_time,'%Y-%m-%d %H:%i:%s') AS create_time,notes FROM " + table_ + " WHERE id=@id", conn);
                myCommand.Parameters.AddWithValue("@id", id);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    info.id = Convert.ToInt32(myDataReader["id"].ToString());
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
                    info.stock_id = Convert.ToInt32(myDataReader["stock_id"].ToString());
                    info.stock_code = myDataReader["stock_code"].ToString();
                    info.cost_monet = Convert.ToDouble(myDataReader["cost_monet"].ToString());
                    info.stock_count = Convert.ToInt32(myDataReader["stock_count"].ToString());
                    info.status = Convert.ToInt32(myDataReader["status"].ToString());
                    info.is_recommend = Convert.ToInt32(myDataReader["is_recommend"].ToString());
                    info.loss_money_after_sell = Convert.ToDouble(myDataReader["loss_money_after_sell"].ToString());
                    info.buy_date = myDataReader["buy_date"].ToString();
                    info.sell_date = myDataReader["sell_date"].ToString();
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    info.create_time = myDataReader["create_time"].ToString();
                    info.notes = myDataReader["notes"].ToString();
                    ret = 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerOwnStockDB.get", ex);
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
        /// 新增荐股，create_time取数据库当前时间。成功返回0
        /// </summary>
        public int add(CustomerOwnStockInfo info)
        {
            return save("INSERT INTO " + table_ + " (customer_id,stock_id,stock_code,cost_monet,stock_count,status,is_recommend,loss_money_after_sell,buy_date,sell_date,user_id,create_time,notes) VALUES (@customer_id,@stock_id,@stock_code,@cost_monet,@stock_count,@status,@is_recommend,@loss_money_after_sell,@buy_date,@sell_date,@user_id,NOW(),@notes)", info, "CustomerOwnStockDB.add");
        }

        /// <summary>
        /// 修改荐股（客户和录入人不变）。成功返回0
        /// </summary>
        public int update(CustomerOwnStockInfo info)
        {
            return save("UPDATE " + table_ + " SET stock_id=@stock_id,stock_code=@stock_code,cost_monet=@cost_monet,stock_count=@stock_count,status=@status,is_recommend=@is_recommend,loss_money_after_sell=@loss_money_after_sell,buy_date=@buy_date,sell_date=@sell_date,notes=@notes WHERE id=@id", info, "CustomerOwnStockDB.update");
        }

        private int save(string sql, CustomerOwnStockInfo info, string where)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@id", info.id);
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@stock_id", info.stock_id);
                myCommand.Parameters.AddWithValue("@stock_code", info.stock_code == null ? "" : info.stock_code);
                myCommand.Parameters.AddWithValue("@cost_monet", info.cost_monet);
                myCommand.Parameters.AddWithValue("@stock_count", info.stock_count);
                myCommand.Parameters.AddWithValue("@status", info.status);
                myCommand.Parameters.AddWithValue("@is_recommend", info.is_recommend);
                myCommand.Parameters.AddWithValue("@loss_money_after_sell", info.loss_money_after_sell);
                myCommand.Parameters.AddWithValue("@buy_date", toDate(info.buy_date));
                myCommand.Parameters.AddWithValue("@sell_date", toDate(info.sell_date));
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@notes", info.notes == null ? "" : info.notes);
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
    }
}
