/*
 * Passes lists of account uins to DBObjTransfer.updateLastLogin on a single background thread,
 * which the first add() starts. add() enqueues under mLock; the worker dequeues under the same
 * lock but makes the database call outside it. When the queue is empty the worker sleeps three
 * seconds between checks; it skips null or empty lists and ignores any exception so the loop
 * continues. exit() sets mbStop, which the worker checks once per loop, so it stops after its
 * current item or sleep.
 */
using System;
using System.Collections.Generic;
using com.solvetec.crm.objs;
using ChatCore.db;
using System.Threading;

namespace com.solvetec.crm.db
{
    public static class BaseUpdateIsOnLine
    {
        private static Queue<List<String>> mQueue = new Queue<List<String>>();
        private static Thread mThread = null;
        private static bool mbStop = false;
        private static readonly object mLock = new object();

        public static void add(List<String> uinList)
        {
            lock (mLock)
            {
                if (mQueue == null)
                {
                    mQueue = new Queue<List<string>>();
                }
                mQueue.Enqueue(uinList);
                if (mThread == null)
                {
                    mThread = new Thread(() => run());
                    mThread.IsBackground = true;
                    mThread.Name = "UpdateWeixinOnline";
                    mThread.Start();
                }
            }
        }

        private static void run()
        {
            while (true)
            {
                if (mbStop)
                {
                    return;
                }
                try
                {
                    List<String> uinList = null;
                    bool bEmpty;
                    lock (mLock)
                    {
                        bEmpty = mQueue.Count == 0;
                        if (!bEmpty)
                        {
                            uinList = mQueue.Dequeue();
                        }
                    }
                    if (bEmpty)
                    {
                        Thread.Sleep(3000);
                        continue;
                    }
                    if (uinList == null || uinList.Count == 0)
                    {
                        continue;
                    }
                    DBObjTransfer.updateLastLogin(uinList);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Sets the queue and thread references to null; a later add() then creates a new queue and
        /// starts another thread.
        /// </summary>
        public static void clean()
        {
            lock (mLock)
            {
                mQueue = null;
                mThread = null;
            }
        }

        public static void exit()
        {
            mbStop = true;
        }
    }
}
