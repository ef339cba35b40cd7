/*
 * Runs raw SQL against the CRM database, and produces and replays text backups. Each method
 * borrows a connection from InitServlet.getMySqlConnection and hands it back through
 * closeMySqlConnection, so pooled connections return to ConnectionPool. db_export turns one table
 * into TRUNCATE plus REPLACE INTO statements, write_file saves such text, exec_file replays a
 * script statement by statement, and get_table_sql cuts one table's section out of a dump file.
 * Errors come back as message strings or DBError codes rather than as exceptions.
 */
using System;
using System.Linq;
using System.Text;
using com.solvetec.crm.util;


using System.Data;
using MySql.Data.MySqlClient;

namespace com.solvetec.crm.util
{
    public class SqlTools
    {

        public SqlTools()
        {
        }

        public string execute(string sql)
        {
            // This initial text is overwritten on both the success path and the failure path, and
            // a failure while returning the connection replaces any earlier message.
            string msg = "数据库连接未初始化";
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
                msg = "执行成功";
            }
            catch (Exception ex)
            {
                msg = "错误：" + ex.Message;
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (Exception ee1)
                {
                    msg = ee1.Message;
                }
            }

            return msg;
        }

        /// <summary>
        /// 清表
        /// </summary>
        /// <param name="table_name"></param>
        /// <returns>0---成功</returns>
        public int truncate(String table_name)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                // Returns 0 on success and DBError.DB_SQL_EXEC_ERROR on any failure, including
                // failure to get a connection, so the initial UNKNOW_ERROR is always replaced.
                MySqlCommand cmd = new MySqlCommand("truncate " + quote_table_name(table_name), conn);
                cmd.ExecuteNonQuery();
                ret = 0;
            }
            catch (Exception eee)
            {
                ret = DBError.DB_SQL_EXEC_ERROR;
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (Exception ee1)
                {
                    Console.WriteLine(ee1.Message);
                }
            }
            return ret;
        }

        /// <summary>
        /// 导出表中数据
        /// </summary>
        /// <param name="table">表名</param>
        /// <returns>导出的数据串</returns>
        public string db_export(String table)
        {
            int ret = DBError.UNKNOW_ERROR;
            StringBuilder result_str = new StringBuilder();
            MySqlConnection conn = null;

            MySqlDataReader dr = null;

            try
            {
                // The script begins by emptying the table, so replaying it replaces the table's
                // contents rather than merging with them.
                result_str.Append("TRUNCATE TABLE " + quote_table_name(table) + ";\n");
                conn = InitServlet.getMySqlConnection();
                string selectExecSql = "SELECT * FROM " + quote_table_name(table);
                MySqlCommand cmd = new MySqlCommand(selectExecSql, conn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // REPLACE INTO lists no column names, so the script relies on the target table
                    // having the same columns in the same order as the exported one.
                    string insert_str = "REPLACE INTO " + quote_table_name(table) + " values(";
                    //循环列
                    string[] vals = new string[dr.FieldCount];
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        // Types are compared by full name: DBNull becomes a bare SQL null,
                        // DateTime is formatted, and every other value, numbers included, is
                        // written as a quoted string.
                        if (dr[i].GetType().ToString().Equals("System.DBNull"))
                        {
                            vals[i] = "null";
                        }
                        else
                        {
                            if (dr[i].GetType().ToString().Equals("System.DateTime"))
                            {
                                string ts = dr[i].ToString();
                                // The length of the default ToString text picks the format: longer
                                // than ten characters keeps date and time, exactly ten keeps only
                                // the date, and anything shorter becomes null.
                                if (ts.Length > 10)
                                    vals[i] = "'" + Convert.ToDateTime(dr[i]).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                                else if (ts.Length == 10)
                                    vals[i] = "'" + Convert.ToDateTime(dr[i]).ToString("yyyy-MM-dd") + "'";
                                else
                                    vals[i] = "null";
                            }
                            else
                            {
                                string val = dr[i].ToString();
                                // Backslashes are doubled first so the backslashes added for
                                // newline, carriage return and quote are not doubled again; for
                                // example O'Neil is written as 'O\'Neil' and a\b as 'a\\b'.
                                vals[i] = "'" + val.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("'", "\\'") + "'";
                            }
                        }
                    }
                    insert_str += string.Join(",", vals) + ");";
                    result_str.Append(insert_str + "\n");
                }

                ret = 0;
            }
            catch (Exception ex)
            {
                ret = DBError.DB_SQL_EXEC_ERROR;
                // Any failure discards the rows collected so far, so a partial export is never
                // returned.
                result_str.Length = 0;
            }
            finally
            {
                if (dr != null)
                {
                    try
                    {
                        // The reader is closed before the connection is released, because a
                        // MySqlConnection with an open reader cannot run another command for its
                        // next borrower.
                        dr.Close();
                    }
                    catch (Exception e)
                    {
                    }
                    dr = null;
                }

                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (Exception ee)
                {
                }
            }

            // On failure this returns an empty string, and never an error
            // code.
            return result_str.ToString();
        }
        /// <summary>
        /// 执行查询并将结果填入数据集
        /// </summary>
        /// <param name="sql">查询语句</param>
        /// <param name="ds">结果数据集</param>
        /// <returns>0 on success, DBError.DB_SQL_EXEC_ERROR when the query or connection failed</returns>
        public int execute_result(String sql,DataSet ds)
        {
            int ret = DBError.UNKNOW_ERROR;
            MySqlConnection conn = null;

            MySqlDataAdapter da = null;

            try
            {
                conn = InitServlet.getMySqlConnection();
                da = new MySqlDataAdapter(sql, conn);
                // ds is filled in place and not cleared first, so a caller wanting only this
                // result should pass an empty DataSet.
                da.Fill(ds);
                ret = 0;
            }
            catch (Exception ex)
            {
                ret = DBError.DB_SQL_EXEC_ERROR;
            }
            finally
            {
                try
                {
                    InitServlet.closeMySqlConnection(conn);
                }
                catch (Exception ee)
                {
                }
            }
            return ret;
        }

        /// <summary>
        /// 保存备份文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="sql">备份的sq文件</param>
        public void write_file(String fileName, String sql)
        {
            // The single-argument StreamWriter constructor overwrites an existing file and writes
            // UTF-8, the encoding exec_file reads.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(fileName);
            writer.Write(sql);
            writer.Close();   
        }

        /// <summary>
        /// 执行指定的SQL文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string exec_file(String fileName)
        {
            String msg = "操作成功";

            //判断是否存在文件
            if (!System.IO.File.Exists(fileName))
            {
                // The check happens before a connection is borrowed, so a missing file returns
                // without touching the pool.
                return "要执行的SQL文件不存在";
            }

            //数据库连接
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
            }
            catch (System.Exception ee)
            {
                // A connection failure is recorded, but the file is still read.
                msg = ee.Message;
            }

            //读入文件
            System.IO.StreamReader reader = new System.IO.StreamReader(fileName, System.Text.Encoding.UTF8);
            StringBuilder sb = new StringBuilder();
            while (reader.Peek() > -1)
            {
                string line = reader.ReadLine();
                // Only lines beginning with "--" are skipped, so a comment after code on the same
                // line stays in the statement.
                if (line.StartsWith("--"))
                {
                    continue;
                }
                string sql = null;
                sb.Append(line + "\n");

                // A statement ends at a line whose last character is ';', so a statement spanning
                // several lines is sent as one command; trailing spaces after the semicolon keep
                // it open.
                if (line.EndsWith(";"))
                {
                    sql = sb.ToString();
                    // Text of ten characters or fewer is skipped; for example "COMMIT;" plus its
                    // newline is eight characters and never runs.
                    if (sql.Length > 10)
                    {
                        try
                        {
                            MySqlCommand cmd = new MySqlCommand(sql, conn);
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            msg = e.Message;
                            // Execution goes on after an error, so msg holds only the last
                            // failure, and a message containing "未知错误" is cleared to empty.
                            if (msg.IndexOf("未知错误") != -1)
                            {
                                msg = "";
                            }
                        }
                    }
                    sb.Length = 0;
                }
                else
                {
                    if (line.EndsWith("*/"))
                    {
                        sb.Length = 0;
                    }
                }
            }
            reader.Close();
            try
            {
                InitServlet.closeMySqlConnection(conn);
            }
            catch (System.Exception ee)
            {
                
            }

            return msg;
        }

        /// <summary>
        /// 获取某个表的SQL语句
        /// </summary>
        /// <param name="table_name"></param>
        public string get_table_sql(string fileName, String table_name)
        {
            // Returns the empty string when the file is missing or the start line is never found.
            if (!System.IO.File.Exists(fileName)) return "";

            //读入文件
            System.IO.StreamReader reader = new System.IO.StreamReader(fileName);
            StringBuilder sb = new StringBuilder();

            bool start_flag = false;
            while (reader.Peek() > -1)
            {
                string line = reader.ReadLine();
                // The start match is the literal text "DROP TABLE IF EXISTS `name`;" at the start
                // of a line, and the section runs through the first following "UNLOCK TABLES;"
                // line; without that end line, the rest of the file is returned.
                if (line.StartsWith("DROP TABLE IF EXISTS `"+table_name+"`;"))
                {
                    start_flag = true;
                }
                if (!start_flag) continue;
                sb.Append(line + "\n");
                if (line.StartsWith("UNLOCK TABLES;"))
                {
                    break;
                }
            }

            reader.Close();
            return sb.ToString();
        }

        public static int get_last_insert_id(MySqlConnection conn)
        {
            if (conn == null) return 0;
            int insert_id = 0;
            try
            {
                // MySQL keeps LAST_INSERT_ID per connection, so conn must be the connection that
                // ran the insert and must not have been released to the pool in between.
                MySqlCommand cmd = new MySqlCommand("select last_insert_id()",conn);
                MySqlDataReader result = cmd.ExecuteReader();

                if (result.Read())
                {
                    // Returns 0 for a null conn, for no row, or for any error, including a value
                    // too large for Int32.Parse.
                    insert_id = Int32.Parse(result[0].ToString());
                }
                result.Close();
            }
            catch (System.Exception xx)
            {

            }

            return insert_id;
        }

        /// <summary>
        /// 将表名转为带反引号的标识符
        /// </summary>
        /// <param name="table_name">表名，可带库名前缀</param>
        private static string quote_table_name(String table_name)
        {
            // Each dot-separated part is wrapped in backticks with inner backticks doubled:
            // "crm.user" becomes "`crm`.`user`" and "a`b" becomes "`a``b`".
            string[] parts = table_name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "`" + parts[i].Replace("`", "``") + "`";
            }
            return string.Join(".", parts);
        }
    }
}
