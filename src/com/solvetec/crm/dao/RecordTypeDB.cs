using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 记录类型表record_type
    /// </summary>
    public class RecordTypeDB
    {
        private static String table_ = Tools.getConfusionTableName("record_type");

        public RecordTypeDB() { }

        /// <summary>
        /// 获取所有记录类型
        /// </summary>
        public void getAllRecord(List<RecordTypeInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT type_id,type_name FROM " + table_ + " ORDER BY type_id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    RecordTypeInfo info = new RecordTypeInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("RecordTypeDB.getAllRecord", ex);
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

        private void supply(MySqlDataReader myDataReader, RecordTypeInfo info)
        {
            info.type_id = Convert.ToInt32(myDataReader["type_id"].ToString());
            info.type_name = myDataReader["type_name"].ToString();
        }
    }
}
