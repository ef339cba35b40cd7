using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 客户资料表：客户详情各修改窗口用到的单项修改
    /// </summary>
    public partial class CustomerDB
    {
        /// <summary>
        /// 客户名，没有这个客户时返回""
        /// </summary>
        public string getCustomerName(int customer_id)
        {
            object o = scalar("SELECT CUSTOMER_NAME FROM " + table_ + " where CUSTOMER_ID=@customer_id", customer_id, null, null);
            return (o == null || o is DBNull) ? "" : o.ToString();
        }

        /// <summary>
        /// 修改客户名。成功返回0
        /// </summary>
        public int updateCustomerName(int customer_id, string customer_name)
        {
            return execute("UPDATE " + table_ + " SET CUSTOMER_NAME=@value where CUSTOMER_ID=@customer_id", customer_id, customer_name == null ? "" : customer_name);
        }

        /// <summary>
        /// 修改性别（0 男，1 女，-1 未知）。成功返回0
        /// </summary>
        public int updateSex(int customer_id, int sex)
        {
            return execute("UPDATE " + table_ + " SET SEX=@value where CUSTOMER_ID=@customer_id", customer_id, sex);
        }

        /// <summary>
        /// 修改省份、城市和区县。成功返回0
        /// </summary>
        public int updateCity(int customer_id, int province_id, int city_id, int area_id)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("UPDATE " + table_ + " SET PROVINCE_ID=@province_id, CITY_ID=@city_id, AREA_ID=@area_id where CUSTOMER_ID=@customer_id", conn);
                myCommand.Parameters.AddWithValue("@province_id", province_id);
                myCommand.Parameters.AddWithValue("@city_id", city_id);
                myCommand.Parameters.AddWithValue("@area_id", area_id);
                myCommand.Parameters.AddWithValue("@customer_id", customer_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.updateCity: " + ex.Message);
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

        /// <summary>
        /// 修改来源和子来源。成功返回0
        /// </summary>
        public int updateSource(int customer_id, int source_id, int child_source_id)
        {
            List<int> ids = new List<int>();
            ids.Add(customer_id);
            return updateSource(ids, source_id, child_source_id);
        }

        /// <summary>
        /// 批量修改来源和子来源。成功返回0
        /// </summary>
        public int updateSource(List<int> customer_ids, int source_id, int child_source_id)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("UPDATE " + table_ + " SET SOURCE_ID=@source_id, CHILD_SOURCE_ID=@child_source_id where CUSTOMER_ID=@customer_id", conn);
                myCommand.Parameters.AddWithValue("@source_id", source_id);
                myCommand.Parameters.AddWithValue("@child_source_id", child_source_id);
                MySqlParameter id = myCommand.Parameters.Add("@customer_id", MySqlDbType.Int32);
                foreach (int customer_id in customer_ids)
                {
                    id.Value = customer_id;
                    myCommand.ExecuteNonQuery();
                }
                ret = 0;
            }
            catch (System.Exception ex)
            {
                logutils.AppLog.loge("CustomerDB.updateSource: " + ex.Message);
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

        /// <summary>
        /// 修改地址。成功返回0
        /// </summary>
        public int updateAddr(int customer_id, string addr)
        {
            return execute("UPDATE " + table_ + " SET ADDR=@value where CUSTOMER_ID=@customer_id", customer_id, addr == null ? "" : addr);
        }

        /// <summary>
        /// 修改身份证号。成功返回0
        /// </summary>
        public int updateIdCard(int customer_id, string id_card)
        {
            return execute("UPDATE " + table_ + " SET ID_CARD=@value where CUSTOMER_ID=@customer_id", customer_id, id_card == null ? "" : id_card);
        }

        /// <summary>
        /// 修改客户状态。成功返回0
        /// </summary>
        public int updateStatus(int customer_id, int status)
        {
            return execute("UPDATE " + table_ + " SET STATUS=@value where CUSTOMER_ID=@customer_id", customer_id, status);
        }

        /// <summary>
        /// 设置下次联系时间。成功返回0
        /// </summary>
        public int updateNextContactDate(int customer_id, string next_contact_date)
        {
            return execute("UPDATE " + table_ + " SET NEXT_CONTACT_DATE=@value where CUSTOMER_ID=@customer_id", customer_id, toDate(next_contact_date));
        }

        /// <summary>
        /// 修改主电话。成功返回0
        /// </summary>
        public int updateTelephone(int customer_id, string telephone)
        {
            return execute("UPDATE " + table_ + " SET TELEPHONE=@value where CUSTOMER_ID=@customer_id", customer_id, telephone == null ? "" : telephone);
        }

        /// <summary>
        /// 修改第二个电话。成功返回0
        /// </summary>
        public int updateSecondTele(int customer_id, string second_tele)
        {
            return execute("UPDATE " + table_ + " SET SECOND_TELE=@value where CUSTOMER_ID=@customer_id", customer_id, second_tele == null ? "" : second_tele);
        }

        /// <summary>
        /// 修改第三个电话。成功返回0
        /// </summary>
        public int updateThirdTele(int customer_id, string third_tele)
        {
            return execute("UPDATE " + table_ + " SET THIRD_TELE=@value where CUSTOMER_ID=@customer_id", customer_id, third_tele == null ? "" : third_tele);
        }
    }
}
