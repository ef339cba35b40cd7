/*
 * Keeps a TCP link to a remote server, sends it a login packet, and turns the received byte stream
 * back into framed events. ThreadProc loops on asynchronous receives of up to 16384 bytes, appends
 * each chunk to queue_, and calls dispatch once enough bytes are buffered. dispatch alternates
 * between reading a 20-byte header and reading a body whose size the header gives, then hands each
 * body to active_event. active_event applies a database connection string carried by login replies
 * and sends the login again. A one-second receive timeout leads to a one-minute pause, a reconnect
 * and a new login.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;
using System.Data;
using com.solvetec.crm.form;

namespace com.solvetec.crm.util
{
    public class RecvRemoteThread
    {
        /// <summary>
        /// One minute. Used for the start-up wait, the pause after a receive timeout, and the pause
        /// when a login reply repeats the current pool.
        /// </summary>
        private TimeSpan ts = new TimeSpan(0, 1, 0);
        /// <summary>
        /// Static, so every instance shares it. RecvCallback sets it and ThreadProc waits on it.
        /// </summary>
        static AutoResetEvent receiveDone = new AutoResetEvent(false);

        /// <summary>
        /// Static and mirrored in LoginServlet's client field; reconnect replaces both. ThreadProc
        /// keeps looping while it is not null.
        /// </summary>
        private static System.Net.Sockets.Socket client = null;
        /// <summary>
        /// dispatch subtracts each consumed frame's size, so this is the count of buffered bytes
        /// not yet used.
        /// </summary>
        private int already_recv_count_ = 0;  //已经接受到的数据
        /// <summary>
        /// Size of the next frame: head_size while recv_head_ is true, the header's body_size
        /// otherwise.
        /// </summary>
        private int need_bytes_count_ = 20;   //需要的数据量
        private bool recv_head_ = true;
        int head_size = 20;
        /// <summary>
        /// Filled in place from each header and kept until its body arrives, so active_event sees
        /// the header of the frame it handles.
        /// </summary>
        com.solvetec.crm.net.EventHead head_ = new com.solvetec.crm.net.EventHead();

        /// <summary>
        /// Guards queue_ between ThreadProc's appends and dispatch.
        /// </summary>
        private System.Threading.Mutex mutex_ = new System.Threading.Mutex();
        private List<MessageQueue> queue_ = new List<MessageQueue>();
        /// <summary>
        /// Last string passed to InitServlet.setPool. A reply carrying the same string is not
        /// applied again.
        /// </summary>
        private string _last_db_pool = "";

        /// <summary>
        /// Runs when a receive completes: it records the byte count in the StateObject and wakes
        /// ThreadProc. If EndReceive throws, the event stays unset and ThreadProc's wait times out.
        /// </summary>
        private void RecvCallback(IAsyncResult ar)
        {
            try
            {
                StateObject so = (StateObject)ar.AsyncState;
                so.recvSize = client.EndReceive(ar);
                receiveDone.Set();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Closes the socket held by LoginServlet, connects a new TCP socket to its
        /// remote_server_ip on port 12000, and stores it both here and in LoginServlet.
        /// </summary>
        private void reconnect()
        {
            string ip = LoginServlet.getInstance().remote_server_ip;

            try
            {
                LoginServlet.getInstance().client.Close();
                LoginServlet.getInstance().client = null;
            }
            catch (Exception e) { }
            try
            {
                client = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                client.ReceiveBufferSize = 16384;
                client.SendBufferSize = 16384;

                System.Net.IPEndPoint ep = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(ip), 12000);
                client.Connect(ep);

                LoginServlet.getInstance().client = client;

            }
            catch (Exception ee) { }
        }

        /// <summary>
        /// Sends header command 2008, then a body made of a 4-byte length, the user name and
        /// Tools.GetMD5Hash of the password. Each string is counted with 4 extra bytes. So a 5-byte
        /// name and a 32-byte hash give b_body_size 4+5+4+32=45 and body_size 49. Returns true in
        /// every case; a failed send calls reconnect instead.
        /// </summary>
        private bool send_login_solvetec_server()
        {
            string username = LoginServlet.getInstance().remote_login_user;
            string password = LoginServlet.getInstance().remote_login_pass;
            try
            {
                /**发送登录的event**/
                com.solvetec.crm.net.EventHead head = new com.solvetec.crm.net.EventHead();
                head.command_id = 2008;
                head.version_id = 1;
                head.need_response = 1;//需要返回登录状态
                string md5 = Tools.GetMD5Hash(password);

                int b_body_size = (4 + System.Text.Encoding.ASCII.GetBytes(username).Length + 4 + System.Text.Encoding.ASCII.GetBytes(md5).Length);
                head.body_size = (uint)(4 + b_body_size);
                com.solvetec.crm.net.MessageBlock mb = new com.solvetec.crm.net.MessageBlock(head.body_size);
                mb.add(b_body_size);

                mb.add(username);
                mb.add(md5);

                // Header and body go out as two separate sends; the header is always 20 bytes.
                NetTools.send(client, head.toBytes(), 20);//发送包头
                NetTools.send(client, mb.toBytes(), (int)head.body_size);
            }
            catch (Exception ex)
            {
                reconnect();
            }
            return true;
        }

        /// <summary>
        /// Handles one decoded frame, where mb is the body after its length prefix. Only command
        /// 2008 reads data. Every frame, whatever its command, then goes through the fdLock check
        /// and a new login.
        /// </summary>
        public void active_event(com.solvetec.crm.net.EventHead head, MessageBlock mb)
        {

            switch (head.command_id)
            {
                //登录
                case 2008:
                    {
                        string pub_key_ = "PUB_KEY_PLACEHOLDER";
                        // The reply holds four strings, each passed through
                        // Tools.DecryptDbTelephone, and then an int port, read in this order.
                        string dbip = Tools.DecryptDbTelephone(mb.getString(), pub_key_);
                        string dbuser = Tools.DecryptDbTelephone(mb.getString(), pub_key_);
                        string dbpass = Tools.DecryptDbTelephone(mb.getString(), pub_key_);
                        string dbip2 = Tools.DecryptDbTelephone(mb.getString(), pub_key_);
                        int port = mb.getInt();
                        if (dbip2.Length == 0) dbip2 = "PUB_KEY_PLACEHOLDER";
                        // A zero or negative port falls back to 3306, the usual MySQL port.
                        if (port <= 0) port = 3306;

                        // For example, host h, user u, password p and port 3306 give
                        // server=h;database=crmdb;uid=u;password=p;charset=utf8;Connection
                        // Timeout=1200;port=3306.
                        string pool = "server=" + dbip + ";database=crmdb;uid=" + dbuser + ";password=" + dbpass + ";charset=utf8;Connection Timeout=1200;port=" + port;

                        if (!pool.Equals(_last_db_pool))
                        {
                            InitServlet.setPool(pool);
                            _last_db_pool = pool;
                        }
                        else
                        {
                            // This runs inside dispatch while mutex_ is held, so no frames are
                            // handled during the pause. Together with the login sent below,
                            // repeated identical replies come about once a minute.
                            System.Threading.Thread.Sleep(ts); //try after 1min
                        }
                    }
                    break;
                default:
                    break;
            }//end switch
            //看看门狗是不是还在
            FD181Lock fdLock = new FD181Lock();
            // When existDog returns false, a warning box is shown and the pool is set to an empty
            // string.
            if (!fdLock.existDog())
            {
                CrmMessageBox.Show("发现加密狗不存在,本程序将退出", "提醒窗口");

                InitServlet.setPool("");
            }

            try
            {
                // Sent after every frame, so each reply draws another login request.
                send_login_solvetec_server();
            }
            catch (Exception ex) { }
        }//end active_event


        /// <summary>
        /// For example, body_size 3 fails the lower bound and 0xFFFFFFFF fails the upper. The upper
        /// bound keeps the (int) casts in dispatch and its need_bytes_count_ + 2*8192 allocation
        /// within int range.
        /// </summary>
        private bool isValidBodySize(uint size)
        {
            //包体至少包含4byte的包长度，且分配缓冲区时不能溢出
            return size >= 4 && size <= (uint)(int.MaxValue - 2 * 8192);
        }

        /// <summary>
        /// Drops everything buffered and returns to header mode before reconnecting, so bytes from
        /// the broken stream are never read as a new frame.
        /// </summary>
        private void restartStream()
        {
            queue_.Clear();
            already_recv_count_ = 0;
            need_bytes_count_ = head_size;
            recv_head_ = true;
            reconnect();
            send_login_solvetec_server();
        }

        /// <summary>
        /// Consumes whole frames from queue_ while enough bytes are buffered, holding mutex_
        /// throughout. Take need 20 and one 100-byte chunk whose header gives body_size 47. The
        /// header is parsed and 80 bytes go back to the front. Then the 47-byte body goes to
        /// active_event and 33 bytes go back. Those 33 bytes are read as the next header.
        /// </summary>
        public void dispatch()
        {
            mutex_.WaitOne();
                    
            while (queue_.Count > 0 && already_recv_count_>= need_bytes_count_)
            {
                MessageQueue m = null;
                // Frames over 2048 bytes are gathered into one buffer until it holds at least
                // need_bytes_count_ bytes. The 2*8192 spare room fits the last chunk: a chunk is
                // at most 16384 bytes and may run past the frame's end.
                if (need_bytes_count_ > 2048)
                {
                    m = new MessageQueue();
                    m.mb = new byte[need_bytes_count_ + 2 * 8192];
                    m.size = need_bytes_count_;
                    int t = 0;
                    while (queue_.Count > 0 && t < need_bytes_count_)
                    {
                        MessageQueue m1 = queue_[0];
                        Buffer.BlockCopy(m1.mb, 0, m.mb, t, m1.size);
                        t += m1.size;
                        if (t > need_bytes_count_)
                        {
                            // Records every copied byte, so the split branch below returns the
                            // surplus to the queue.
                            m.size = t;
                        }
                        queue_.Remove(m1);
                    }
                }

                // Smaller frames are read straight from the first chunk.
                if (m == null) m = queue_[0];

                if (m.size == need_bytes_count_)
                {

                    if (recv_head_)
                    {
                        MessageBlock m2 = new MessageBlock(m.mb, head_size); m2.toEventHead(head_);
                        if (!isValidBodySize(head_.body_size))
                        {
                            // An invalid size drops the connection and ends this call.
                            restartStream();
                            break;
                        }
                        already_recv_count_ -= head_size;
                        need_bytes_count_ = (int)head_.body_size;
                        recv_head_ = false;
                    }
                    else
                    {
                        MessageBlock m2 = new MessageBlock(m.mb, 4);
                        int s = m2.getInt();
                        // The first 4 bytes give the length s; the event sees only the s bytes
                        // after them.
                        MessageBlock m3 = new MessageBlock(m.mb, 4, s);    //去掉包长度
                        already_recv_count_ -= need_bytes_count_;  //肯定是把 queue的数据全部取完
                        need_bytes_count_ = head_size;      //进入接受包头环节

                        active_event(head_, m3);
                        recv_head_ = true;
                    }
                    // Removal covers the queued chunk; a gathered buffer was never in the queue,
                    // so nothing is removed for it.
                    queue_.Remove(m);
                }
                else if (m.size > need_bytes_count_)
                {
                    // n is where this frame ends inside m; the bytes after it become the new first
                    // chunk.
                    int n = need_bytes_count_;  //分隔位置

                    //分割对列
                    if (recv_head_)
                    {//取得包头
                        MessageBlock m2 = new MessageBlock(m.mb, head_size); m2.toEventHead(head_);
                        if (!isValidBodySize(head_.body_size))
                        {
                            restartStream();
                            break;
                        }
                        need_bytes_count_ = (int)head_.body_size;
                        already_recv_count_ -= head_size;
                        recv_head_ = false;
                    }
                    else
                    {   //取得body
                        MessageBlock m2 = new MessageBlock(m.mb, 4);
                        int s = (int)m2.getUInt();

                        //去掉4byte的body包长度
                        MessageBlock m3 = new MessageBlock(m.mb, 4, s);

                        already_recv_count_ -= need_bytes_count_;
                        need_bytes_count_ = head_size;      //进入接受包头环节

                        active_event(head_, m3);

                        recv_head_ = true;
                    }
                    //分割队列
                    int size1 = m.size - n;
                    byte[] b = new byte[size1];
                    Buffer.BlockCopy(m.mb, n, b, 0, size1);
                    MessageQueue m4 = new MessageQueue();
                    m4.mb = b;
                    m4.size = size1;

                    queue_.Remove(m);
                    queue_.Insert(0, m4);
                }
                else
                {
                    // The first chunk is shorter than the frame. It is joined with the second and
                    // the loop retries; with only one chunk, it waits for more data.
                    if (queue_.Count > 1)
                    {
                        MessageQueue m1 = queue_[1];
                        byte[] b = new byte[m.size + m1.size];
                        Buffer.BlockCopy(m.mb, 0, b, 0, m.size);
                        Buffer.BlockCopy(m1.mb, 0, b, m.size, m1.size);

                        MessageQueue m2 = new MessageQueue();
                        m2.mb = b;
                        m2.size = m.size + m1.size;
                        queue_.Remove(m);
                        queue_.Remove(m1);
                        queue_.Insert(0, m2);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            mutex_.ReleaseMutex();
        }//end active


        /// <summary>
        /// Receive loop, run on its own thread until client becomes null.
        /// </summary>
        public void ThreadProc()
        {
            client = LoginServlet.getInstance().client;
            // Starts from the pool already in use, so a login reply carrying it is not applied
            // again.
            _last_db_pool = com.solvetec.crm.util.InitServlet.getPoolString();

            System.Threading.Thread.Sleep(ts); //wait for login solvetec manager server ok
            try
            {
                send_login_solvetec_server();
            }
            catch (Exception ex) { }

            while (client != null)
            {
                StateObject so = new StateObject();
                so.socket = client;
                so.recvSize = 0;

                byte[] recvBytes = new byte[16384];
                try
                {
                    client.BeginReceive(recvBytes, 0, 16384, 0, new AsyncCallback(RecvCallback), so);
                }
                catch (Exception ex) { }

                // Waits up to one second for RecvCallback.
                bool success = receiveDone.WaitOne(1000, false);
                // No data within a second: pause a minute, reconnect and log in again before the
                // next receive.
                if (!success)
                {
                    System.Threading.Thread.Sleep(ts); //try after 1min
                    reconnect();
                    send_login_solvetec_server();
                    continue;//从头开始。如果直接去掉continue，就会把直接运行到下一句，而不是从头再来
                }

                MessageQueue m = new MessageQueue();
                m.mb = new byte[so.recvSize];
                m.size = so.recvSize;
                Buffer.BlockCopy(recvBytes, 0, m.mb, 0, so.recvSize);
                // Counted before queuing. dispatch runs only once a whole frame's worth of bytes
                // is buffered, and its loop checks this again.
                already_recv_count_ += so.recvSize;
                mutex_.WaitOne();
                queue_.Add(m);
                mutex_.ReleaseMutex();

                if (already_recv_count_ >= need_bytes_count_)
                {
                    dispatch();
                }
            }
            Console.WriteLine("recv thread exit.");
        }
    }
}
