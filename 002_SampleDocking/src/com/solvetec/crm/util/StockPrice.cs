using System;
using com.solvetec.crm.dao;
using MySql.Data.MySqlClient;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 股票现价。原来取行情服务器的实时行情，这里没有行情服务器：stock表有最新价一列（last_price或price）时
    /// 读它，否则返回0。返回0或负数表示价格无效
    /// </summary>
    public partial class StockPrice
    {
        private static string price_column_;
        private static bool checked_;

        public static double getPrice(string code)
        {
            if (code == null || code.Trim().Length == 0)
                return 0;
            string column = getPriceColumn();
            if (column == null)
                return 0;
            double price = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT " + column + " FROM " + Tools.getConfusionTableName("stock") + " WHERE stock_id=@code LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@code", code.Trim());
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    price = Convert.ToDouble(o);
            }
            catch (Exception ex)
            {
                logutils.AppLog.loge("StockPrice.getPrice: " + ex.Message);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (Exception) { }
            }
            return price;
        }

        /// <summary>
        /// stock表中最新价的列名，第一次调用时查一次表结构；没有时为null
        /// </summary>
        private static string getPriceColumn()
        {
            if (checked_)
                return price_column_;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND TABLE_NAME=@table AND COLUMN_NAME IN ('last_price','price') ORDER BY COLUMN_NAME LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@table", Tools.getConfusionTableName("stock"));
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    price_column_ = o.ToString();
                checked_ = true;
            }
            catch (Exception ex)
            {
                logutils.AppLog.loge("StockPrice: " + ex.Message);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (Exception) { }
            }
            return price_column_;
        }
    }
}
