using System;

namespace Wechat.WXForm
{
    /// <summary>
    /// 用来标记好友,的发送次数
    /// </summary>
    class AutoUserItem
    {
        /// <summary>
        /// 发送的个数
        /// </summary>
        public int sum = 0;
        /// <summary>
        /// 发送sum所用时间
        /// </summary>
        public DateTime sumTime = DateTime.Now;
        /// <summary>
        /// 发送的下一能能发送的时间
        /// </summary>
        public DateTime canSendTime = DateTime.Now;
    }
}
