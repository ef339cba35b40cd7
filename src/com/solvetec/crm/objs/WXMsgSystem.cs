/*
 * Represents a system message.
 */
using Newtonsoft.Json.Linq;
namespace com.solvetec.crm.objs
{
    //系统消息
    public class WXMsgSystem : WXMsg
    {
        public WXMsgSystem() : base()
        {
            mType = WXMsgDefine.WX_M_SYS;
        }
        /// <summary>
        /// Leaves mType as the base constructor set it.
        /// </summary>
        public WXMsgSystem(JObject jo) : base(jo)
        {
        }
    }
}
