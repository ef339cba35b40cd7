/*
 * BaseThread is a restartable single worker that drains a WaitList in FIFO order and passes each
 * item to an IThreadImpl, and BaseThreadImpl is a handler that runs IThreadMessage items. WaitList
 * pairs a lock-guarded list with an AutoResetEvent: each push adds under the lock and then
 * signals, and pop waits only while the list is empty. Priority posts go to the front of the
 * queue, and the remove-all variant first discards every pending item. Callers start, post and
 * stop from their own threads, and stop wakes the worker through exit and then joins it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;



namespace com.solvetec.crm.threads
{
    public class BaseThread<T>: IBaseThread<T>
    {


        IThreadImpl<T> mImpl;
        WaitList<T> mWaitLst;
        Thread mThread;
        volatile int mbStop = 1;

        public BaseThread(IThreadImpl<T> imp)
        {

            mWaitLst = new WaitList<T>();
            mImpl = imp;
        }

        public void postMessage(T t)
        {
            mWaitLst.push(t);
        }

        public void postMessagePriority_and_remove_all(T t)
        {
            mWaitLst.pushPriority_and_remove_all(t);
        }

        public void trigger()
        {
            mWaitLst.trigger();
        }


        public void run()
        {
            while (true)
            {
                if (mbStop != 0)
                {
                    break;
                }
        
                T t = mWaitLst.pop();
                if (t != null)
                {
                    if (mImpl != null)
                    {
                        mImpl.process(t);
                        t = default(T); //release reference
                    }
                }


            }

            mbStop = 2;

        }

        public void stop()
        {

            if (mThread == null)
            {
                return;
            }


            // The flag is set first so the woken loop breaks instead of popping again, and Join
            // blocks until the item in progress finishes.
            mbStop = 1;

            mWaitLst.exit();
            mWaitLst.exit();
            mThread.Join();
            mThread = null;

        }


        public void start()
        {
            if (mbStop == 0)
                return;
            if (mThread != null)
            {
                stop();
            }
            mbStop = 0;
            mThread = new Thread(run);
            mThread.IsBackground = true;
            mThread.SetApartmentState(ApartmentState.STA);
            mThread.Start();
        }

        public bool isRunning()
        {
            if (mbStop == 0)
                return true;
            return false;
        }

        public void setThreadName(String strName)
        {
            mThread.Name = strName;
        }

        public int pendingCount()
        {
            return mWaitLst.count();
        }



        public void postPriority(T t)
        {
            mWaitLst.pushPriority(t);
        }


    }


    public class BaseThreadImpl : IThreadImpl<IThreadMessage>
    {
        public BaseThreadImpl()  {  }


        /// <summary>
        /// Null items are dropped, and clean runs only after run returns normally; any exception is
        /// printed and swallowed, so the worker loop keeps going.
        /// </summary>
        public void process(IThreadMessage t)
        {
            if (t == null)
            {
                return;
            }

            try
            {
                t.run();

                t.clean();
            }
            catch (Exception e)
            {
                Console.WriteLine("process ERROR:=>" + t.GetType().ToString() + " " + e.StackTrace);
            }

        }

    }

    class WaitList<T>
    {

        List<T> mList;
        /// <summary>
        /// The event is auto-reset, so several pushes before a pop leave only one signal; the empty
        /// check in pop keeps queued items from being missed.
        /// </summary>
        EventWaitHandle mEvt = new AutoResetEvent(false);
        bool mbDisposed = false;
        readonly Object mObj = new object();
        public WaitList()
        {
            mList = new List<T>();
        }

        public void trigger()
        {
            mEvt.Set();
        }

        public void pushPriority_and_remove_all(T t)
        {
            lock (mObj)
            {
                mList.Clear();
                mList.Add(t);
            }
            mEvt.Set();
        }


        public void push(T t)
        {
            lock (mObj)
            {
                mList.Add(t);
            }
            mEvt.Set();
        }

        public T pop()
        {
            T val = default(T);
            if (mList.Count == 0)
            {
                // If earlier pushes left the event set and their items are already taken, this
                // wait returns at once and get yields the default value, which run skips.
                mEvt.WaitOne();
            }

            lock (mObj)
            {
                // After exit() the next pop returns the default value even if items remain, letting
                // the loop see the stop flag.
                if (mbDisposed)
                {
                    mbDisposed = false;
                    return val;
                }
                val = get();
            }


            return val;

        }

        private T get()
        {
            T val = default(T);
            if (mList.Count == 0)
                return val;
            val = mList[0];
            mList.RemoveAt(0);
            return val;
        }

        public void exit()
        {
            // Cleared by the next pop, so this list can be restarted.
            mbDisposed = true;
            mEvt.Set();
        }

        public void pushPriority(T t)
        {
            lock (mObj)
            {
                // Inserting at index 0 makes this item the next one popped, ahead of everything
                // already queued.
                mList.Insert(0,t);
            }
            mEvt.Set();
        }


        internal int count()
        {
            // The count is read without the lock, so the value is only a snapshot.
            return mList.Count;
        }

    }



}
