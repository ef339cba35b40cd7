using com.solvetec.crm.objs;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// 发送线程的一条待发消息：发送人、接收人和消息
    /// </summary>
    internal class UISendThreadParameter
    {
        public UISendThreadParameter(WXUser me, WXUser friend, WXMsg msg)
        {
            meUser = me;
            friendUser = friend;
            this.msg = msg;
        }

        public WXUser meUser { get; set; }

        public WXUser friendUser { get; set; }

        public WXMsg msg { get; set; }
    }
}
