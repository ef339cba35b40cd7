/*
 * Runs one background worker that takes items from a WaitList queue in order and hands each to an
 * IThreadCommon handler. Callers post items from any thread, and the worker blocks in pop until
 * something is queued or the queue is signalled. The mbStop field is shared by callers and the
 * worker: start sets it to 0 and launches the thread, stop sets it to 1 and wakes the queue, and
 * the loop sets it to 2 when it leaves.
 */
using System;
using System.Linq;
using System.Threading;


namespace com.solvetec.crm.threads
{
    public class BaseCommonThread<T>
        {

            WaitList<T> mWaitLst;
            Thread mThread;
            IThreadCommon<T> mImpl;
            /// <summary>
            /// Run state is 1 before start and after stop, 0 while running, and 2 once run has
            /// returned; it is volatile because the worker reads it while callers write it.
            /// </summary>
            volatile int mbStop = 1;

            public BaseCommonThread(IThreadCommon<T> imp)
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
                        mImpl.run(t);
                        t = default(T); //release reference
                    }

                }

                mbStop = 2;
            }

            public  void stop()
            {

                // When no worker was ever started, the queue is left untouched; its exited flag is
                // never cleared, so marking it here would break a later start().
                if (mbStop != 0 || mThread == null)
                {
                    if (mThread != null)
                        mWaitLst.exit();
                    return;
                }

                // The flag is set before the queue is woken, so the loop breaks when pop returns
                // instead of popping again; Join then waits for any item still being handled.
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

        }
}
