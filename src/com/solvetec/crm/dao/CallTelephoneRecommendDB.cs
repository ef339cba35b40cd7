using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 推荐录音表call_telephone_recommend
    /// </summary>
    public class CallTelephoneRecommendDB
    {
        private static String table_ = Tools.getConfusionTableName("call_telephone_recommend");
        private static String customer_table_ = Tools.getConfusionTableName("customer");

        public CallTelephoneRecommendDB() { }

        /// <summary>
        /// 该通话是否已推荐过
        /// </summary>
        public bool exist(int tel_id)
        {
            bool exist = false;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " where tel_id=@tel_id", conn);
                myCommand.Parameters.AddWithValue("@tel_id", tel_id);
                exist = Convert.ToInt32(myCommand.ExecuteScalar()) > 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelephoneRecommendDB.exist", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return exist;
        }

        /// <summary>
        /// 新增推荐，推荐时间为当前时间。成功返回0
        /// </summary>
        public int add(CallTelephoneRecommendInfo info)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("INSERT INTO " + table_ + "(recommend_user_id,user_id,group_id,customer_id,tel_id,kind_id,call_date,notes,pdate) VALUES (@recommend_user_id,@user_id,@group_id,@customer_id,@tel_id,@kind_id,@call_date,@notes,NOW())", conn);
                myCommand.Parameters.AddWithValue("@recommend_user_id", info.recommend_user_id);
                myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                myCommand.Parameters.AddWithValue("@group_id", info.group_id);
                myCommand.Parameters.AddWithValue("@customer_id", info.customer_id);
                myCommand.Parameters.AddWithValue("@tel_id", info.tel_id);
                myCommand.Parameters.AddWithValue("@kind_id", info.kind_id);
                DateTime call_date;
                if (info.call_date != null && DateTime.TryParse(info.call_date, out call_date))
                    myCommand.Parameters.AddWithValue("@call_date", call_date);
                else
                    myCommand.Parameters.AddWithValue("@call_date", DBNull.Value);
                myCommand.Parameters.AddWithValue("@notes", info.notes == null ? "" : info.notes);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelephoneRecommendDB.add", ex);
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
        /// 删除一条推荐。成功返回0
        /// </summary>
        public int delete(int recommend_id)
        {
            int ret = DBError.DB_SQL_EXEC_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("DELETE FROM " + table_ + " where recommend_id=@recommend_id", conn);
                myCommand.Parameters.AddWithValue("@recommend_id", recommend_id);
                myCommand.ExecuteNonQuery();
                ret = 0;
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelephoneRecommendDB.delete", ex);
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
        /// 推荐录音条数。notes为null不限备注；begin/end为通话日期"yyyy-MM-dd"（含当天），null不限；
        /// group_list为空不限部门；user_id不大于0不限员工；kind_id为0不限录音类别
        /// </summary>
        public int searchCount(string notes, string begin, string end, List<int> group_list, int user_id, int kind_id)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " r" + where(notes, begin, end, group_list, user_id, kind_id), conn);
                addParameters(myCommand, notes, begin, end, user_id, kind_id);
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelephoneRecommendDB.searchCount", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return count;
        }

        /// <summary>
        /// 分页查推荐录音，条件同searchCount，p从0开始，新推荐的在前。客户名从客户表读取
        /// </summary>
        public void search(string notes, string begin, string end, List<int> group_list, int user_id, int kind_id, List<CallTelephoneRecommendInfo> list, int ps, int p)
        {
            if (p < 0)
                p = 0;
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT r.recommend_id,r.recommend_user_id,r.user_id,r.group_id,r.customer_id,r.tel_id,r.kind_id,"
                    + "DATE_FORMAT(r.call_date,'%Y-%m-%d %H:%i:%s') AS call_date,r.notes,c.customer_name FROM " + table_ + " r LEFT JOIN " + customer_table_
                    + " c ON c.customer_id=r.customer_id" + where(notes, begin, end, group_list, user_id, kind_id)
                    + " ORDER BY r.recommend_id DESC LIMIT @offset,@ps", conn);
                addParameters(myCommand, notes, begin, end, user_id, kind_id);
                myCommand.Parameters.AddWithValue("@offset", ps * p);
                myCommand.Parameters.AddWithValue("@ps", ps);

                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    CallTelephoneRecommendInfo info = new CallTelephoneRecommendInfo();
                    info.recommend_id = Convert.ToInt32(myDataReader["recommend_id"].ToString());
                    info.recommend_user_id = Convert.ToInt32(myDataReader["recommend_user_id"].ToString());
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    info.group_id = Convert.ToInt32(myDataReader["group_id"].ToString());
                    info.customer_id = Convert.ToInt32(myDataReader["customer_id"].ToString());
                    info.tel_id = Convert.ToInt32(myDataReader["tel_id"].ToString());
                    info.kind_id = Convert.ToInt32(myDataReader["kind_id"].ToString());
                    info.call_date = myDataReader["call_date"].ToString();
                    info.notes = myDataReader["notes"].ToString();
                    info.customer_name = myDataReader["customer_name"].ToString();
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("CallTelephoneRecommendDB.search", ex);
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

        private string where(string notes, string begin, string end, List<int> group_list, int user_id, int kind_id)
        {
            string sql = " where 1=1";
            if (notes != null)
                sql += " AND r.notes LIKE @notes";
            if (!Tools.isNull(begin))
                sql += " AND r.call_date>=@begin";
            if (!Tools.isNull(end))
                sql += " AND r.call_date<DATE_ADD(@end, INTERVAL 1 DAY)";
            string group_condition = Tools.getGroupCondition(group_list, "r.group_id");
            if (group_condition.Length > 0)
                sql += " AND " + group_condition;
            if (user_id > 0)
                sql += " AND r.user_id=@user_id";
            if (kind_id > 0)
                sql += " AND r.kind_id=@kind_id";
            return sql;
        }

        private void addParameters(MySqlCommand myCommand, string notes, string begin, string end, int user_id, int kind_id)
        {
            if (notes != null)
                myCommand.Parameters.AddWithValue("@notes", "%" + notes + "%");
            if (!Tools.isNull(begin))
                myCommand.Parameters.AddWithValue("@begin", begin);
            if (!Tools.isNull(end))
                myCommand.Parameters.AddWithValue("@end", end);
            if (user_id > 0)
                myCommand.Parameters.AddWithValue("@user_id", user_id);
            if (kind_id > 0)
                myCommand.Parameters.AddWithValue("@kind_id", kind_id);
        }
    }
}
