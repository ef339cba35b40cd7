/*
 * Creates a history form, returned through its interface, with no friend or owner set yet.
 */
using WechatHistoryMessage;
using Wechat.WXForm;

namespace WechatHistoryMessage
{
    public class WechatHistoryMessageApp
    {
        public static IWeChatHistoryListForm create()
        {
            IWeChatHistoryListForm form = new WeChatHistoryListForm();

            return form;
        }
    }
}
