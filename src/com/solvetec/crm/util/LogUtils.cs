/*
 * Writes user-action audit records through UserLogDB. Each method fills a new UserLogInfo with an
 * action text, a description, the current user's name and the local host from the RunContext
 * singleton, then adds it. For delete, add and update, a ret of 0 selects the success wording and
 * any other value selects the failure wording; debugLog stores the given text unchanged. A user
 * must be logged in, because the user name is read from RunContext.getInstance().user before the
 * record is stored.
 */
namespace com.solvetec.crm.util
{
    /// <summary>
    /// With no access modifier, the class is internal to its assembly.
    /// </summary>
    class LogUtils
    {
        /**
         * 因为对应函数调用后会清理掉响应的数据对象 id
         */
        public static void deleteLog(int ret, string operators, int id)
        {
            if (ret == 0)
            {
                com.solvetec.crm.dao.UserLogDB userLogDB = new com.solvetec.crm.dao.UserLogDB();
                com.solvetec.crm.bean.UserLogInfo userLogInfo = new com.solvetec.crm.bean.UserLogInfo();
                userLogInfo.operators = "删除" + operators;
                userLogInfo.describe = "删除成功 id=" + id;
                // The user name and host are read when the log call runs, so the record carries
                // whoever is logged in at that moment.
                userLogInfo.username = RunContext.getInstance().user.user_name;
                userLogInfo.ip = RunContext.getInstance().localhost;
                userLogDB.add(userLogInfo);
                userLogDB = null;
                userLogInfo = null;
            }
            else
            {
                com.solvetec.crm.dao.UserLogDB userLogDB = new com.solvetec.crm.dao.UserLogDB();
                com.solvetec.crm.bean.UserLogInfo userLogInfo = new com.solvetec.crm.bean.UserLogInfo();
                userLogInfo.operators = "删除" + operators;
                userLogInfo.describe = "删除失败 id=" + id;
                userLogInfo.username = RunContext.getInstance().user.user_name;
                userLogInfo.ip = RunContext.getInstance().localhost;
                userLogDB.add(userLogInfo);
                userLogDB = null;
                userLogInfo = null;
            }
        }

        /// <summary>
        /// Follows the same pattern as deleteLog but uses the 添加 prefix and takes no id: ret 0
        /// stores 添加成功 and any other value stores 添加失败.
        /// </summary>
        public static void addLog(int ret, string operators)
        {
            if (ret == 0)
            {
                com.solvetec.crm.dao.UserLogDB userLogDB = new com.solvetec.crm.dao.UserLogDB();
                com.solvetec.crm.bean.UserLogInfo userLogInfo = new com.solvetec.crm.bean.UserLogInfo();
                userLogInfo.operators = "添加" + operators;
                userLogInfo.describe = "添加成功";
                userLogInfo.username = RunContext.getInstance().user.user_name;
                userLogInfo.ip = RunContext.getInstance().localhost;
                userLogDB.add(userLogInfo);
                userLogDB = null;
                userLogInfo = null;
            }
            else
            {
                com.solvetec.crm.dao.UserLogDB userLogDB = new com.solvetec.crm.dao.UserLogDB();
                com.solvetec.crm.bean.UserLogInfo userLogInfo = new com.solvetec.crm.bean.UserLogInfo();
                userLogInfo.operators = "添加" + operators;
                userLogInfo.describe = "添加失败";
                userLogInfo.username = RunContext.getInstance().user.user_name;
                userLogInfo.ip = RunContext.getInstance().localhost;
                userLogDB.add(userLogInfo);
                userLogDB = null;
                userLogInfo = null;
            }
        }
        /// <summary>
        /// Takes no success flag; the action is the fixed word DEBUG and the given text goes into
        /// the description.
        /// </summary>
        public static void debugLog(string operators)
        {
            com.solvetec.crm.dao.UserLogDB userLogDB = new com.solvetec.crm.dao.UserLogDB();
            com.solvetec.crm.bean.UserLogInfo userLogInfo = new com.solvetec.crm.bean.UserLogInfo();
            userLogInfo.operators = "DEBUG";
            userLogInfo.describe = operators;
            userLogInfo.username = RunContext.getInstance().user.user_name;
            userLogInfo.ip = RunContext.getInstance().localhost;
            userLogDB.add(userLogInfo);
            userLogDB = null;
            userLogInfo = null;
        }
        /// <summary>
        /// Follows the same pattern with the 更新 prefix; ret -1 and id 7 store the description 更新失败
        /// id=7.
        /// </summary>
        public static void updateLog(int ret, string operators, int id)
        {
            if (ret == 0)
            {
                com.solvetec.crm.dao.UserLogDB userLogDB = new com.solvetec.crm.dao.UserLogDB();
                com.solvetec.crm.bean.UserLogInfo userLogInfo = new com.solvetec.crm.bean.UserLogInfo();
                userLogInfo.operators = "更新" + operators;
                userLogInfo.describe = "更新成功 id=" + id;
                userLogInfo.username = RunContext.getInstance().user.user_name;
                userLogInfo.ip = RunContext.getInstance().localhost;
                userLogDB.add(userLogInfo);
                userLogDB = null;
                userLogInfo = null;
            }
            else
            {
                com.solvetec.crm.dao.UserLogDB userLogDB = new com.solvetec.crm.dao.UserLogDB();
                com.solvetec.crm.bean.UserLogInfo userLogInfo = new com.solvetec.crm.bean.UserLogInfo();
                userLogInfo.operators = "更新" + operators;
                userLogInfo.describe = "更新失败 id=" + id;
                userLogInfo.username = RunContext.getInstance().user.user_name;
                userLogInfo.ip = RunContext.getInstance().localhost;
                userLogDB.add(userLogInfo);
                userLogDB = null;
                userLogInfo = null;
            }
        }

    }
}
