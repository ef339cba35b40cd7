using System;
using System.Collections.Generic;
using System.Reflection;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 系统设置表system_setting：每行一个设置，name为Config中的字段名，value为设置值
    /// </summary>
    public class SystemSettingDB
    {
        private static String table_ = Tools.getConfusionTableName("system_setting");

        public SystemSettingDB() { }

        /// <summary>
        /// 从system_setting表读入设置到Config，表中没有的设置保持原值
        /// </summary>
        public void loadConfig()
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT name,value FROM " + table_, conn);
                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    map[myDataReader["name"].ToString().Trim().ToUpper()] = myDataReader["value"].ToString().Trim();
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("读取系统设置失败", ex);
                return;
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

            // 按字段类型转换，转换不了的值不改变原设置
            foreach (FieldInfo field in typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!map.ContainsKey(field.Name))
                {
                    continue;
                }
                string value = map[field.Name];
                try
                {
                    if (field.FieldType == typeof(int))
                    {
                        field.SetValue(null, Convert.ToInt32(value));
                    }
                    else if (field.FieldType == typeof(bool))
                    {
                        field.SetValue(null, value.Equals("1") || value.ToLower().Equals("true"));
                    }
                    else if (field.FieldType == typeof(string))
                    {
                        field.SetValue(null, value);
                    }
                }
                catch (System.Exception ex)
                {
                    AppLog.log("系统设置" + field.Name + "的值不正确:" + value, ex);
                }
            }
        }
    }
}
