/*
 * Sends a configured automatic text reply to single contacts once the computer has been idle for a
 * configured number of minutes. A lazily created single instance loads the idle limit and the
 * reply text from WxSettingDB for the current user. It also registers a message filter that
 * records in-process input as a fallback idle source. TrySendMsg checks the enable flag, the
 * contact type, the idle minutes and a per-contact rate limit kept in mAutoUser. It then builds a
 * text WXMsg and passes it to the sender's wxService and to the chat form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using WeChatDB;

namespace Wechat.WXForm
{
    /// <summary>
    /// 自动回复消息
    /// </summary>
    class AutoReplyMsg
    {
        private static AutoReplyMsg mAutoReplyMsg = null;

        /// <summary>
        /// 禁用自动回复时间
        /// </summary>
        private int mAutoTime = -1;
        /// <summary>
        /// 自动回复内容
        /// </summary>
        private string mAutoText = "";
        /// <summary>
        /// 每个好友发送
        /// </summary>
        private Dictionary<string, AutoUserItem> mAutoUser = new Dictionary<string, AutoUserItem>();

        /// <summary>
        /// 返回一个上一次键盘或鼠标对系统操作的时间
        /// </summary>
        /// <param name="plii"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
        [StructLayout(LayoutKind.Sequential)]
        struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime;
        }
        /// <summary>
        /// Returns milliseconds since the last keyboard or mouse input, or 0 when GetLastInputInfo
        /// reports failure; the subtraction is done in uint, so it stays correct when the tick
        /// counter wraps past 32 bits.
        /// </summary>
        private static long GetLastInputTime()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            // cbSize must hold the struct size before the call, as the Win32 API requires.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            try
            {
                if (!GetLastInputInfo(ref vLastInputInfo))
                    return 0;
            }
            catch (Exception)
            {
                // 没有user32（Linux上的Mono）：用本程序自己最后一次键盘或鼠标输入的时间
                return (uint)(Environment.TickCount - InputFilter.last_input);
            }
            return (uint)Environment.TickCount - vLastInputInfo.dwTime;
        }

        /// <summary>
        /// 记下本程序最后一次键盘或鼠标输入的时间
        /// </summary>
        class InputFilter : IMessageFilter
        {
            public static int last_input = Environment.TickCount;

            public bool PreFilterMessage(ref Message m)
            {
                // WM_KEYFIRST..WM_KEYLAST, WM_MOUSEFIRST..WM_MOUSELAST
                if ((m.Msg >= 0x100 && m.Msg <= 0x109) || (m.Msg >= 0x200 && m.Msg <= 0x20E))
                    last_input = Environment.TickCount;
                // Returning false lets every message go on to its normal handler; the filter only
                // records the time.
                return false;
            }
        }

        public static AutoReplyMsg GetInstance()
        {
            if (mAutoReplyMsg == null)
                mAutoReplyMsg = new AutoReplyMsg();
            return mAutoReplyMsg;
        }
        private AutoReplyMsg()
        {
            // A filter added through Application.AddMessageFilter watches the thread that adds it,
            // so the fallback input time follows the thread that first calls GetInstance.
            Application.AddMessageFilter(new InputFilter());
            RefreshConfig();
        }

        public void TrySendMsg(WXUser from, WXUser to, ChatUserListForm form)
        {
            //自动回复没开启
            if (mAutoTime < 0)
                return;
            //不是单个好友
            if (!(to.types == 1))
                return;

            //电脑上次操作时间没超过设置时间
            long useMin = GetLastInputTime() / 1000 / 60;
            // Example: 300000 ms idle gives 5 minutes; with mAutoTime 5 the reply goes out, with 6
            // it is skipped.
            if (useMin < mAutoTime)
                return;

            //每个联系人每分钟最多发6个消息
            AutoUserItem item = null;
            // Rate limit trace: the first message adds an entry with sum 0 and is sent, and later
            // messages raise sum, so six more pass. On the next one sum reaches 7. If less than a
            // minute has passed since sumTime, the contact is blocked for one minute and the
            // counters restart. Otherwise the counters restart and the message is sent.
            if (mAutoUser.TryGetValue(to.UserName, out item))
            {
                if (item.canSendTime > DateTime.Now)
                    return;
                item.sum++;
                if (item.sum > 6)
                {
                    if (item.sumTime.AddMinutes(1) > DateTime.Now)
                    {
                        item.canSendTime = DateTime.Now.AddMinutes(1);
                        item.sum = 0;
                        item.sumTime = DateTime.Now.AddMinutes(1);
                        return;
                    }
                    else
                    {
                        item.sum = 0;
                        item.sumTime = DateTime.Now;
                    }
                }
            }
            else
            {
                mAutoUser.Add(to.UserName, new AutoUserItem());
            }

            //发消息给好友
            WXMsg m = null;
            m = new WXMsg();
            m.From = from.UserName;
            m.Msg = mAutoText;
            m.Readed = false;
            m.To = to.UserName;
            m.Type = WXMsgDefine.WX_M_TEXXT;
            m.Time = DateTime.Now;
            m.directs = 0;
            m.UIN = from.Uin;
            m.Rcontact_id = to.id;
            m.clientId = DateTime.UtcNow.Ticks;
            from.wxService.onSendMsg(from, to, m);
            form.onReceivedMessageNotify(from, to, m, true);
        }

        /// <summary>
        /// 刷新数据库配置
        /// </summary>
        public void RefreshConfig()
        {
            try
            {
                WxSettingInfo s = new WxSettingInfo();
                WxSettingDB db = new WxSettingDB();
                db.get(RunContext.getInstance().user.user_id, s);
                mAutoTime = s.auto_time;
                mAutoText = s.auto_text;
                
            }
            catch (Exception e)
            {
                // Any failure while loading disables auto reply and clears the text instead of
                // keeping earlier values.
                mAutoTime = -1;
                mAutoText = "";
            }
            
        }
    }
}
