using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 常用语表greet（type 0 目录，1 文本；parentid -1 为初始目录）
    /// </summary>
    public class GreetDB
    {
        private static String table_ = Tools.getConfusionTableName("greet");

        public GreetDB() { }

        /// <summary>
        /// 所有常用语（目录和文本）
        /// </summary>
        public void getAllRecord(List<GreetInfo> list)
        {
            query("SELECT * FROM " + table_ + " ORDER BY id", null, list, "GreetDB.getAllRecord");
        }

        /// <summary>
        /// 一级目录（parentid为-1的目录）
        /// </summary>
        public void getRootLst(List<GreetInfo> list)
        {
            query("SELECT * FROM " + table_ + " where parentid=-1 and type=0 ORDER BY id", null, list, "GreetDB.getRootLst");
        }

        /// <summary>
        /// 条件：pids为空不限上级，type为-1不限类型，name为null不限名称（名称或内容包含name）
        /// </summary>
        public int getAllCount(List<int> pids, int type, string name)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("", conn);
                myCommand.CommandText = "SELECT COUNT(*) FROM " + table_ + where(myCommand, pids, type, name);
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("GreetDB.getAllCount", ex);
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
        /// 分页取常用语，条件同getAllCount，p从0开始
        /// </summary>
        public void getAllLst(List<GreetInfo> list, List<int> pids, int type, string name, int ps, int p)
        {
            MySqlCommand myCommand = new MySqlCommand();
            string sql = "SELECT * FROM " + table_ + where(myCommand, pids, type, name) + " ORDER BY id LIMIT @start,@ps";
            myCommand.Parameters.AddWithValue("@start", ps * p);
            myCommand.Parameters.AddWithValue("@ps", ps);
            myCommand.CommandText = sql;
            query(null, myCommand, list, "GreetDB.getAllLst");
        }

        private string where(MySqlCommand myCommand, List<int> pids, int type, string name)
        {
            string sql = " where 1=1";
            if (pids != null && pids.Count > 0)
            {
                sql += " and FIND_IN_SET(parentid,@pids)";
                myCommand.Parameters.AddWithValue("@pids", string.Join(",", pids));
            }
            if (type != -1)
            {
                sql += " and type=@type";
                myCommand.Parameters.AddWithValue("@type", type);
            }
            if (name != null)
            {
                sql += " and (name like @name or content like @name)";
                myCommand.Parameters.AddWithValue("@name", "%" + name + "%");
            }
            return sql;
        }

        /// <summary>
        /// 直接下级的条数
        /// </summary>
        public int getChildCount(int id)
        {
            int count = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM " + table_ + " where parentid=@id", conn);
                myCommand.Parameters.AddWithValue("@id", id);
                count = Convert.ToInt32(myCommand.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                AppLog.log("GreetDB.getChildCount", ex);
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
        /// 目录名称，-1为初始目录，找不到返回""
        /// </summary>
        public string getNameById(int id)
        {
            if (id == -1)
            {
                return "初始目录";
            }
            string name = "";
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand("SELECT name FROM " + table_ + " where id=@id", conn);
                myCommand.Parameters.AddWithValue("@id", id);
                object o = myCommand.ExecuteScalar();
                if (o != null && !(o is DBNull))
                {
                    name = o.ToString();
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("GreetDB.getNameById", ex);
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (System.Exception ex) { }
            }
            return name;
        }

        /// <summary>
        /// 读取一条，找到返回0
        /// </summary>
        public int get(int id, GreetInfo info)
        {
            MySqlCommand myCommand = new MySqlCommand("SELECT * FROM " + table_ + " where id=@id");
            myCommand.Parameters.AddWithValue("@id", id);
            List<GreetInfo> list = new List<GreetInfo>();
            query(null, myCommand, list, "GreetDB.get");
            if (list.Count == 0)
            {
                return DBError.UNKNOW_ERROR;
            }
            GreetInfo one = list[0];
            info.id = one.id;
            info.name = one.name;
            info.content = one.content;
            info.type = one.type;
            info.parentid = one.parentid;
            info.status = one.status;
            info.user_id = one.user_id;
            return 0;
        }

        /// <summary>
        /// 新增，成功返回0
        /// </summary>
        public int add(GreetInfo info)
        {
            return execute("INSERT INTO " + table_ + " (name,content,type,parentid,status,user_id) VALUES (@name,@content,@type,@parentid,@status,@user_id)", 0, info);
        }

        /// <summary>
        /// 修改，成功返回0
        /// </summary>
        public int update(int id, GreetInfo info)
        {
            return execute("UPDATE " + table_ + " SET name=@name,content=@content,type=@type,parentid=@parentid,status=@status where id=@id", id, info);
        }

        /// <summary>
        /// 删除，成功返回0
        /// </summary>
        public int delete(int id)
        {
            return execute("DELETE FROM " + table_ + " where id=@id", id, null);
        }

        private void query(string sql, MySqlCommand myCommand, List<GreetInfo> list, string where_)
        {
            MySqlConnection conn = null; MySqlDataReader myDataReader = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                if (myCommand == null)
                {
                    myCommand = new MySqlCommand(sql);
                }
                myCommand.Connection = conn;
                myDataReader = myCommand.ExecuteReader();
                while (myDataReader.Read())
                {
                    GreetInfo info = new GreetInfo();
                    info.id = Convert.ToInt32(myDataReader["id"].ToString());
                    info.name = myDataReader["name"].ToString();
                    info.content = myDataReader["content"].ToString();
                    info.type = Convert.ToInt32(myDataReader["type"].ToString());
                    info.parentid = Convert.ToInt32(myDataReader["parentid"].ToString());
                    info.status = Convert.ToInt32(myDataReader["status"].ToString());
                    info.user_id = Convert.ToInt32(myDataReader["user_id"].ToString());
                    list.Add(info);
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log(where_, ex);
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

        private int execute(string sql, int id, GreetInfo info)
        {
            int ret = 0;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand myCommand = new MySqlCommand(sql, conn);
                myCommand.Parameters.AddWithValue("@id", id);
                if (info != null)
                {
                    myCommand.Parameters.AddWithValue("@name", info.name == null ? "" : info.name);
                    myCommand.Parameters.AddWithValue("@content", info.content == null ? "" : info.content);
                    myCommand.Parameters.AddWithValue("@type", info.type);
                    myCommand.Parameters.AddWithValue("@parentid", info.parentid);
                    myCommand.Parameters.AddWithValue("@status", info.status);
                    myCommand.Parameters.AddWithValue("@user_id", info.user_id);
                }
                myCommand.ExecuteNonQuery();
                if (id == 0 && info != null) info.id = (int)myCommand.LastInsertedId;
            }
            catch (System.Exception ex)
            {
                AppLog.log("GreetDB", ex);
                ret = DBError.DB_SQL_EXEC_ERROR;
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
        /// 员工自己的全部常用语
        /// </summary>
        public void getAllByUser(List<GreetInfo> list, int user_id)
        {
            MySqlCommand myCommand = new MySqlCommand("SELECT * FROM " + table_ + " where user_id=@user_id ORDER BY id");
            myCommand.Parameters.AddWithValue("@user_id", user_id);
            query(null, myCommand, list, "GreetDB.getAllByUser");
        }

        /// <summary>
        /// 删除一条和它下面的所有目录与常用语，成功返回0
        /// </summary>
        public int deleteAll(int id)
        {
            List<int> children = new List<int>();
            WeixinDBExec.query("GreetDB.deleteAll", "SELECT id FROM " + table_ + " where parentid=@id",
                delegate(MySqlDataReader r) { children.Add(Convert.ToInt32(r["id"])); }, "@id", id);
            foreach (int child in children)
            {
                if (child != id && deleteAll(child) != 0)
                    return DBError.DB_SQL_EXEC_ERROR;
            }
            return delete(id);
        }
    }
}
