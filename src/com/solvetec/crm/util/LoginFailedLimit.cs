/*
 * Counts failed logins per client address in an in-memory Hashtable keyed by the address string's
 * hash code. incFailed records a failure and refreshes its timestamp. canLogin refuses once three
 * failures fall inside the window limit_seconds, measured from the latest failure, and clears the
 * count once that window has passed.
 */
using System;
using System.Collections;

namespace com.solvetec.crm.util
{
    class LoginFailed
    {
        public long last_update_date;
        public int failed_times;
    }

    /// <summary>
    /// 限制重试密码登录次数。
    /// </summary>
    public class LoginFailedLimit
    {
        /// <summary>
        /// The value is 86,400,000 in the units of Tools.getNowTimeStamp, and the elapsed time must
        /// strictly exceed it before the count is cleared.
        /// </summary>
        static long limit_seconds = 24*3600*1000;//24小时
        static LoginFailedLimit inst = null;
        public static LoginFailedLimit getInstance()
        {
            if (inst == null)
                inst = new LoginFailedLimit();
            return inst;
        }

        private Hashtable failed_list = null;

        protected LoginFailedLimit()
        {
            failed_list = new Hashtable();
        }

        public void incFailed(String ip) {
            int ip_hash_code = ip.GetHashCode();
            LoginFailed login_failed = (LoginFailed)failed_list[ip_hash_code];
            if (login_failed == null) {
                login_failed = new LoginFailed();
                login_failed.last_update_date = Tools.getNowTimeStamp();
                login_failed.failed_times = 1;
                failed_list.Add(ip_hash_code,login_failed);
            }else {
                login_failed.last_update_date = Tools.getNowTimeStamp();
                login_failed.failed_times++;
            }
        }

        public bool canLogin(String ip) {
            Boolean can = true;
            int ip_hash_code = ip.GetHashCode();
            LoginFailed login_failed = (LoginFailed)failed_list[ip_hash_code];
            if (login_failed == null){
                can = true;
            }else{
                //如果与上次时间差大于指定的时间，则可以登录
                if (Tools.getNowTimeStamp() - login_failed.last_update_date > limit_seconds){
                    // Only the count is cleared and the timestamp stays, so the next failure
                    // starts again at 1. Example: failures at t, t+1 and t+2 block logins until
                    // more than limit_seconds after t+2.
                    login_failed.failed_times = 0;
                    can = true;
                }else{
                    if (login_failed.failed_times >=3){
                        can = false;
                    }else{
                        can = true;
                    }
                }
            }
            return can;
        }

    }
}
