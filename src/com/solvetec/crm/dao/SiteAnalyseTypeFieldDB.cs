using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 导入客户资料时可对应的字段
    /// </summary>
    public class SiteAnalyseTypeFieldDB
    {
        private static String table_ = Tools.getConfusionTableName("site_analyse_type_field");

        public SiteAnalyseTypeFieldDB() { }

        /// <summary>
        /// 所有字段按排序号追加到list
        /// </summary>
        public void getAllRecord(List<SiteAnalyseTypeFieldInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT FIELD_ID,FIELD_ENAME,FIELD_NAME FROM " + table_ + " ORDER BY SORT_INDEX,FIELD_ID", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    SiteAnalyseTypeFieldInfo info = new SiteAnalyseTypeFieldInfo();
                    info.field_id = Convert.ToInt32(myDataReader["FIELD_ID"].ToString());
                    info.field_ename = myDataReader["FIELD_ENAME"].ToString();
                    info.field_name = myDataReader["FIELD_NAME"].ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("SiteAnalyseTypeFieldDB.getAllRecord: " + ex.Message);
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
