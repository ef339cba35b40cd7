/*
 * Declares the handler contracts the worker classes call for each item, the run-then-clean message
 * type that BaseThreadImpl executes, and the operations BaseThread exposes.
 */
using System;


namespace com.solvetec.crm.threads
{
    public interface IThreadCommon<T>
    {
        void run(T t);

    }


    public interface IThreadMessage {
        void run();
        void clean();
    }

    public interface IBaseThread<T>
    {
        void run();
        void postMessage(T t);
        void postPriority(T t);
        void stop();

        void start();

        void setThreadName(String strName);
        int pendingCount();

    }



    public interface IThreadImpl<T>
    {
        void process(T t);
    }

}
