using System;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 站内短信的附件表
    /// </summary>
    public class SmsAttachDB
    {
        private static String table_ = Tools.getConfusionTableName("sms_attach");

        public SmsAttachDB() { }

        /// <summary>
        /// 删除一条短信的全部附件记录，成功返回0
        /// </summary>
        public int deleteBySmsID(int sms_id)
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
                logutils.AppLog.loge("SmsAttachDB.deleteBySmsID: " + ex.Message);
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
