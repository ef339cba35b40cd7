using System;
using Newtonsoft.Json.Linq;
using Wechat.WXForm.Controls;

namespace Wechat.WXForm.WXForm
{
    /// <summary>
    /// 没有聊天框时（从CRM界面打开的聊天记录）处理历史消息页面的命令：查看图片、复制、打开文件和链接，
    /// 交给不带聊天框的WechatHistoryScriptBridge
    /// </summary>
    static class NullChatBoxScriptObject
    {
        public static void onHistoryCommand(JObject j)
        {
            if (j == null) return;
            try
            {
                new WebKitUIMenu(new WechatHistoryScriptBridge()).processCommand(j);
            }
            catch (Exception e)
            {
                Console.WriteLine("NullChatBoxScriptObject: " + e.Message);
            }
        }
    }
}
