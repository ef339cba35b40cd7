/*
 * Looks up the id of a received mobile SMS by originating telephone and receive date, in a MySQL
 * table whose name Tools.getConfusionTableName works out once, when the class loads. getSmsId
 * takes a connection from InitServlet, reads at most the first matching row, and returns 0 when
 * nothing matches or any step throws. The reader and the connection are closed in finally.
 */
using System;
using com.solvetec.crm.util;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using System.Windows.Forms;

namespace com.solvetec.crm.dao
{
    public class MobileSimpleRecvSmsDB
    {
        /// <summary>
        /// Static, so the name is computed once and shared by every instance. Only this name is
        /// concatenated into the SQL; the telephone and date go in as parameters.
        /// </summary>
        private static String table_ = Tools.getConfusionTableName("mobile_recv_sms");

        public MobileSimpleRecvSmsDB() { }

        public int getSmsId(String org_telephone, String recv_date)
        {
            int id = 0;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection(); 
                MySqlCommand myCommand = new MySqlCommand("SELECT SMS_ID FROM " + table_ + "  where ORG_TELEPHONE=@org_telephone AND RECV_DATE=@recv_date", conn);
                myCommand.Parameters.AddWithValue("@org_telephone", org_telephone);
                myCommand.Parameters.AddWithValue("@recv_date", recv_date);

                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    // Only the first row is read. If several rows share the telephone and date,
                    // the one returned depends on the order the server gives.
                    id = Convert.ToInt32(myDataReader["SMS_ID"].ToString());
                }
            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                // The reader is closed before the connection. Close errors are ignored so that
                // closing the connection still runs.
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
            return id;
        } 
    }
}
