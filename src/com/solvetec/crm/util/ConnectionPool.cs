/*
 * Lazily created, process-wide pool of at most nine MySQL connections. getInstance builds the
 * single instance. getConnection pops an idle connection, or opens a new one through
 * InitServlet.CreateNewConnect while fewer than nine exist, and blocks on the object's monitor
 * once all nine are out. releaseConnection pushes a connection back and wakes one waiting thread.
 * Every connection taken must come back through releaseConnection, because the created count never
 * falls.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Threading;

namespace com.solvetec.crm.util
{
    public class ConnectionPool
    {
	    //连接池大小暂时设为9
        private const int POOL_MAX_SIZE = 9;

        //连接池对象
        private Stack<MySqlConnection> pool;

        //当前创建的连接池大小
        private int current_Size = 0;

        //构造方法，完成对象实例化
        private ConnectionPool()
        {
            if (pool == null)
            {
                pool = new Stack<MySqlConnection>();
            }
        }
	
        static ConnectionPool connPool = null;
        static Mutex mutex = new Mutex();
        public static ConnectionPool getInstance()
        {
            // This fast path skips the mutex; the second null check inside the mutex stops two
            // threads that both saw null from creating two instances.
            if (connPool != null) return connPool;
            mutex.WaitOne();
            if (connPool == null)
            {
                connPool = new ConnectionPool();
            }
            mutex.ReleaseMutex();
            return connPool;
        }

        /// <summary>
        /// 从连接池中获取一个连接；它一个同步方法；当连接池无连接的时候让线程等待。
        /// </summary>
        /// <returns></returns>
        public MySqlConnection getConnection() {
            MySqlConnection conn;
            lock (this){
                while (pool.Count == 0) {
                    if (current_Size < POOL_MAX_SIZE) {
                        conn = createConnection();
                        // Counts connections ever created and is only incremented, so it caps the
                        // total handed out at POOL_MAX_SIZE.
                        current_Size++;
                        pool.Push(conn);
                    } else {
                        try
                        {
                            // Wait gives up the lock and takes it again once woken; the stack is
                            // checked again after waking before the Pop.
                            Monitor.Wait(this);
                        }
                        catch (Exception e)
                        {
                        }
                    }
                }

                conn = pool.Pop();
                // A connection that fails Ping is opened again before it is handed out.
                if (!conn.Ping())
                {
                    conn.Open();
                }
            }
            return conn;
        }

        /// <summary>
        /// 释放一个连接
        /// </summary>
        /// <param name="conn"></param>
        public void releaseConnection(MySqlConnection conn) {
            if (conn == null) return;
            lock (this) {
                pool.Push(conn);
                Monitor.Pulse(this);
            }
        }

        /// <summary>
        /// 创建一个连接；同步方法
        /// </summary>
        /// <returns>返回一个新创建的连接</returns>
        private MySqlConnection createConnection() {
            lock (this) {
                return InitServlet.CreateNewConnect();
            }
        }
    }
}
