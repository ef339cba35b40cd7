using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using com.solvetec.crm.net;
using com.solvetec.crm.bean;
using System.Threading;

namespace com.solvetec.crm.util
{ 
    /// <summary>
    /// Queues moderation answers and sends them to the server on one background thread.
    /// </summary>
    public class StopWordSendAnswer
    {
       
        private static Queue<WarnMessageAnswerInfo> mQueue = new Queue<WarnMessageAnswerInfo>();
        private static Thread mSendThread = null;
        public static void add(WarnMessageAnswerInfo msg)
        {
            lock (mQueue)
            {
            mQueue.Enqueue(msg);
            // The sender thread starts on the first answer and then runs for the life of the
            // process.
            if (mSendThread == null)
            {
               
                mSendThread = new Thread(new ThreadStart(() =>
                {
                    send();
                }));
                mSendThread.IsBackground = true;
                mSendThread.Start();
            }
            }
        }

        private static void send()
        {
            while (true)
            {
                try
                {
                    // An empty queue is polled every two seconds.
                    WarnMessageAnswerInfo msg = null;
                    lock (mQueue)
                    {
                        if (mQueue.Count > 0)
                        {
                            msg = mQueue.Dequeue();
                        }
                    }
                    if (msg == null)
                    {
                        Thread.Sleep(2000);
                        continue;
                    }


                    EventHead head = new EventHead();
                    head.command_id = 2010;
                    head.version_id = 1;
                    head.need_response = 1;


                    // 20 bytes covers the length field, four ints and the first string's length
                    // prefix, plus a 4-byte prefix for the uin; e.g. 6 and 10 byte strings give
                    // 40.
                    int send_size=20+Encoding.UTF8.GetBytes(msg.advice_content).Length+4+Encoding.UTF8.GetBytes(msg.uin).Length;
                    head.body_size = 4 + (uint)send_size;
                    MessageBlock mb = new MessageBlock(head.body_size);
                    mb.add(send_size);
                    mb.add(msg.send_user_id);
                    mb.add(msg.reciver_user_id);
                    mb.add(msg.msg_id);
                    mb.add(msg.is_agree);
                    mb.addUtf8(msg.advice_content);
                    mb.addUtf8(msg.uin);
                    System.Net.Sockets.Socket client = RunContext.getInstance().client;
                   
                    try
                    {
                        
                        NetTools.send((Socket)(client), head.toBytes(), 20);
                        NetTools.send((Socket)(client), mb.toBytes(), (int)(head.body_size));
                    }
                    catch (Exception)
                    {
                        // A failed send triggers a reconnect; the message already taken from the
                        // queue is not sent again.
                        RunContext.getInstance().reconnect();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        
    }

}
