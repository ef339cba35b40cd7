/*
 * Keeps one shared context per process that holds the chat window plus a database-initialized flag
 * and user and group ids, and passes chat-navigation requests on to that window. Callers get it
 * through getInstance and must set main_form first; until then both navigation methods return a
 * fixed notice string.
 */
namespace SampleDocking
{
    public class WeChatRunContext
    {
        public static WeChatRunContext getInstance()
        {
            // Checking null while holding the lock means two threads making the first call at once
            // still create only one instance.
            System.Threading.Monitor.Enter(thread_mutex_);
            if (inst == null) inst = new WeChatRunContext();
            System.Threading.Monitor.Exit(thread_mutex_);
            return inst;
        }

        private WeixinChatForm main_form_ = null;

        /// <summary>
        /// Returns the form's result unchanged.
        /// </summary>
        public string gotoSpecialFriendChat(int strCustomerId)
        {
            if (main_form == null)
            {
                return "您还没有登录微信，请先登录微信！";
            }

            return main_form.gotoSpecialFriendChat(strCustomerId);
        }

        public string gotoSpecialFriendChatByRcontactId(int rcontactID)
        {
            if (main_form == null)
            {
                return "您还没有登录微信，请先登录微信！";
            }

            return main_form.gotoSpecialFriendChatByRcontactId(rcontactID);
        }

        public WeixinChatForm main_form
        {
            get
            {
                return main_form_;
            }
            set
            {
                main_form_ = value;
            }
        }

        private bool is_init_db_ = false;

        public bool is_init_db
        {
            get
            {
                return is_init_db_;
            }
            set
            {
                is_init_db_ = value;
            }
        }

        private int user_id_ = 0;

        public int user_id
        {
            get
            {
                return user_id_;
            }
            set
            {
                user_id_ = value;
            }
        }

        private int group_id_ = 0;

        public int group_id
        {
            get
            {
                return group_id_;
            }
            set
            {
                group_id_ = value;
            }
        }

        /// <summary>
        /// Stays null until the first getInstance call, which creates it.
        /// </summary>
        private static WeChatRunContext inst = null;
        /// <summary>
        /// Lock object that getInstance uses.
        /// </summary>
        private static object thread_mutex_ = new object();
    }
}
