using System;
using System.Collections.Generic;
using com.solvetec.crm.bean;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.objs;
using com.solvetec.crm.util;
using com.solvetec.crm.WeixinApp;
using SampleDocking;

namespace Wechat.WXForm
{
    /// <summary>
    /// 微信号发出的文字消息的过滤词检查（Config.SEND_STOP_WORD_LIMIT大于0时）：命中“微信消息”组的过滤词时，
    /// 按过滤词的处理方式发站内提醒（1 发给指定人，2 发给本人），消息记入本微信号待审核的列表，等审核人答复
    /// </summary>
    public static class StopWordSendCheck
    {
        //过滤词分组：4 微信消息
        private const int WEIXIN_SPLIT_GROUP = 4;

        /// <summary>
        /// kind：1 本微信号发出的消息。命中返回true
        /// </summary>
        public static bool check(WXMsg msg, int kind)
        {
            if (Config.SEND_STOP_WORD_LIMIT <= 0 || msg == null || msg.Msg == null || msg.Msg.Length == 0)
                return false;
            List<StopWordInfo> words = new List<StopWordInfo>();
            CommonDataCache.getInstance().getStopList(WEIXIN_SPLIT_GROUP, words);
            StopWordInfo hit = new StopWordInfo();
            if (words.Count == 0 || !new StopWordDB().has_back_word(msg.Msg, words, hit))
                return false;

            WeixinChatForm form = WeChatRunContext.getInstance().main_form;
            WXAccountService was = null;
            if (form != null)
            {
                foreach (WXAccountService a in form.GetUserList().Values)
                {
                    if (a.me != null && a.me.Uin == msg.UIN)
                        was = a;
                }
            }
            if (was != null)
                was.addStopWord(msg);

            string alert = hit.alert_text.Replace("#USER#", RunContext.getInstance().user.real_name)
                .Replace("#TELEPHONE#", was == null ? msg.UIN : was.me.ShowName)
                .Replace("#CONTENT#", msg.Msg);
            if (alert.Length == 0)
                alert = RunContext.getInstance().user.real_name + "发出的微信消息含有过滤词（" + hit.title + "）：" + msg.Msg;
            if (hit.filt_process_method == 1)
                SendSms.add(alert, Config.SEND_STOP_WORD_ALERT_SMS_TO_USER_ID);
            else if (hit.filt_process_method == 2)
                SendSms.add(alert, RunContext.getInstance().user.user_id);
            return true;
        }
    }
}
