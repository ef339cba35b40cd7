/*
 * Runs a subclass's overridden run() once on a background thread, so the thread won't keep the
 * process alive at exit.
 */
using System.Threading;

namespace com.ax.utils
{
    public class BaseThreadObj
    {
        private Thread mThread = null;
        private volatile int mbRun = 0;

        public BaseThreadObj()
        {
        }

        public void start()
        {
            if (mThread != null)
                return;
            mThread = new Thread(new ThreadStart(threadMain));
            mThread.IsBackground = true;
            mbRun = 1;
            mThread.Start();
        }

        public void stop()
        {
            if (mThread == null)
                return;
            // Only clears the flag. The thread is neither joined nor reset, so a later start()
            // returns early and run() is not called again.
            mbRun = 0;
        }

        private void threadMain()
        {
           run();
        }

        protected virtual void run()
        {
 
        }
    }
}
