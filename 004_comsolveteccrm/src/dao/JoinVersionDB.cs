using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 加盟版本表join_version
    /// </summary>
    public class JoinVersionDB
    {
        private static String table_ = Tools.getConfusionTableName("join_version");

        public JoinVersionDB() { }

        /// <summary>
        /// 获取所有有效的加盟版本
        /// </summary>
        public void searchEffective(List<JoinVersionInfo> list)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT id,name,note,is_effective FROM " + table_ + " WHERE is_effective=1 ORDER BY id", conn);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    JoinVersionInfo info = new JoinVersionInfo();
                    supply(myDataReader, info);
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("JoinVersionDB.searchEffective", ex);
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

        private void supply(MySqlDataReader myDataReader, JoinVersionInfo info)
        {
            info.id = Convert.ToInt32(myDataReader["id"].ToString());
            info.name = myDataReader["name"].ToString();
            info.note = myDataReader["note"].ToString();
            info.is_effective = Convert.ToInt32(myDataReader["is_effective"].ToString());
        }
    }
}
