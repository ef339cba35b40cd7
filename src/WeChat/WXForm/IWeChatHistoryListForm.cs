/*
 * Contract for a chat history list window; setMainUI accepts any Object as the main UI.
 */
using System;

namespace Wechat.WXForm
{
    public interface IWeChatHistoryListForm
    {
        void reset(int friendUserId, string strOwnerUin);

        void exit();

        void setMainUI(Object ui);

        void loadHistory(bool bCurrentPageIsMe);
    }
}
