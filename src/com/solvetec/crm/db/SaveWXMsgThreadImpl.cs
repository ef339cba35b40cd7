using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using com.solvetec.crm.db;
using com.solvetec.crm.threads;

namespace com.solvetec.crm.db
{
    public class SaveWXMsgThreadImpl : IThreadImpl<IThreadMessage>
    {
        /// <summary>
        /// 初始化保存消息的线程
        /// </summary>
        public SaveWXMsgThreadImpl()
        {
        }


        /// <summary>
        /// Null messages are ignored. Clean is called once run returns, so each message releases
        /// its buffers after its work.
        /// </summary>
        public void process(IThreadMessage t)
        {
            if (t == null)
                return;
            t.run();
            t.clean();
        }



    }
}
