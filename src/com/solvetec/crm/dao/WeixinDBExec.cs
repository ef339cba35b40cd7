using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using logutils;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 微信客户端保存数据用的语句执行：参数按 "@name", value 成对给出；连接总在finally里归还
    /// </summary>
    internal static class WeixinDBExec
    {
        private static MySqlCommand command(MySqlConnection conn, string sql, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1] == null ? (object)"" : args[i + 1]);
            }
            return cmd;
        }

        /// <summary>
        /// 执行更新语句，返回影响的行数，出错返回-1
        /// </summary>
        public static int execute(string where, string sql, params object[] args)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                return command(conn, sql, args).ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 执行插入语句，返回新记录的编号，出错返回-1
        /// </summary>
        public static int insert(string where, string sql, params object[] args)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = command(conn, sql, args);
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }

        /// <summary>
        /// 查询，每一行交给row；出错返回-1，否则返回行数
        /// </summary>
        public static int query(string where, string sql, Action<MySqlDataReader> row, params object[] args)
        {
            MySqlConnection conn = null; MySqlDataReader reader = null;
            int count = 0;
            try
            {
                conn = InitServlet.getMySqlConnection();
                reader = command(conn, sql, args).ExecuteReader();
                while (reader.Read())
                {
                    row(reader);
                    count++;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log(where, ex);
                return -1;
            }
            finally
            {
                if (reader != null)
                {
                    try { reader.Close(); }
                    catch (System.Exception) { }
                }
                InitServlet.closeMySqlConnection(conn);
            }
            return count;
        }

        /// <summary>
        /// 编号列表写成FIND_IN_SET用的"1,2,3"
        /// </summary>
        public static string idList(List<int> ids)
        {
            return string.Join(",", ids);
        }
    }
}
