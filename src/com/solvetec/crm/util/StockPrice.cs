using System;
using MySql.Data.MySqlClient;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 股票现价。原来取行情服务器的实时行情，这里没有行情服务器：读stock表的最新价price。
    /// 返回0或负数表示价格无效
    /// </summary>
    public class StockPrice
    {
        public static double getPrice(string code)
        {
            if (code == null || code.Trim().Length == 0)
                return 0;
            double price = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT price FROM " + Tools.getConfusionTableName("stock") + " WHERE stock_id=@code LIMIT 1", conn);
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
        /// 股票代码对应的名称（stock表），找不到返回""
        /// </summary>
        public static string getCodeName(string code)
        {
            if (code == null || code.Trim().Length == 0)
                return "";
            string name = "";
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT stock_name FROM " + Tools.getConfusionTableName("stock") + " WHERE stock_id=@code LIMIT 1", conn);
                myCommand.Parameters.AddWithValue("@code", code.Trim());
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                    name = o.ToString();
            }
            catch (Exception ex)
            {
                logutils.AppLog.loge("StockPrice.getCodeName: " + ex.Message);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (Exception) { }
            }
            return name;
        }
    }
}
