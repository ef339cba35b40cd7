using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 话术分类表telephone_knowledge_kind
    /// </summary>
    public class TelephoneKnowledgeKindDB
    {
        private static String table_ = Tools.getConfusionTableName("telephone_knowledge_kind");

        public TelephoneKnowledgeKindDB() { }

        /// <summary>
        /// 取某分类下的子分类，parent_kind_id为0时取一级分类
        /// </summary>
        public void getAllRecord(int parent_kind_id, List<TelephoneKnowledgeKindInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT kind_id,kind_name,parent_id FROM " + table_ + " where parent_id=@parent_id ORDER BY kind_id", conn);
                myCommand.Parameters.AddWithValue("@parent_id", parent_kind_id);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    TelephoneKnowledgeKindInfo info = new TelephoneKnowledgeKindInfo();
                    info.kind_id = Convert.ToInt32(myDataReader["kind_id"].ToString());
                    info.kind_name = myDataReader["kind_name"].ToString();
                    info.parent_id = Convert.ToInt32(myDataReader["parent_id"].ToString());
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("TelephoneKnowledgeKindDB.getAllRecord", ex);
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
