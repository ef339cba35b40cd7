using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户服务记录表：新增服务记录
    /// </summary>
    public partial class CustomerServiceDB
    {
        /// <summary>
        /// 新增服务记录，登记时间为当前时间；line_date为空或不是日期时也用当前时间。成功返回0
        /// </summary>
        public int add(CustomerServiceInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + "(customer_id,group_id,user_id,title,line_date,content,pdate,is_process,process_result) VALUES (@customer_id,@group_id,@user_id,@title,@line_date,@content,NOW(),@is_process,@process_result)", conn);
                DateTime line_date;
                if (Tools.isNull(info.line_date) || !DateTime.TryParse(info.line_date, out line_date))
                    line_date = DateTime.Now;
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@group_id", info.group_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@title", info.title == null ? "" : info.title);
                myCommand.Parameters.AddWithValue("@line_date", line_date);
                myCommand.Parameters.AddWithValue("@content", info.content == null ? "" : info.content);
                myCommand.Parameters.AddWithValue("@is_process", info.is_process);
                myCommand.Parameters.AddWithValue("@process_result", info.process_result == null ? "" : info.process_result);
                myCommand.ExecuteNonQuery();
                info.service_id = (int)myCommand.LastInsertedId;
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CustomerServiceDB.add", ex);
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
