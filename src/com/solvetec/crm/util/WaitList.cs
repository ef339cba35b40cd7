using System;
using System.Collections.Generic;
using System.Threading;
using com.solvetec.crm.util;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// List guarded by a lock; pop blocks until an item is pushed or exit is called.
    /// </summary>
    class WaitList<T>
    {
        private List<T> mList; 

        public WaitList()
        {
            mList = new List<T>();
        }

        private EventWaitHandle mEvt = new AutoResetEvent(false);
        private object mObj = new Object();
        public void push(T t)
        {
            lock (mObj)
            {
                mList.Add(t);
            }
            // The event is set outside the lock; an auto-reset event wakes one waiting pop.
            mEvt.Set();
        }

        private bool mbDisposed = false;
        /// <summary>
        /// Returns default(T) after exit or when the wake-up found the list empty.
        /// </summary>
        public T pop()
        {
            T t = default(T);
            if (mList.Count == 0)
            {
              // Waits only when the list looks empty at the time of the check.
              mEvt.WaitOne();           
            }

            lock (mObj)
            {
                if (mbDisposed)
                {
                    return t;
                }
                t = get();           
            }
         
            return t;
        }

        private T  get()
        {
            T t = default(T);
            if (mList.Count == 0)
            {
                return t;
            }
            if (mList.Count == 0)
            {
                return t;
            }
            t = (T)mList[0];
            mList.RemoveAt(0);
            return t;
        }

        /// <summary>
        /// Makes pop return default(T) from now on and wakes one waiting caller.
        /// </summary>
        public void exit()
        {
            mbDisposed = true;
            mEvt.Set();
        }
    }
}
