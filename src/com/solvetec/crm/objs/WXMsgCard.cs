using Newtonsoft.Json.Linq;

using com.solvetec.crm.utils;

namespace com.solvetec.crm.objs
{
    /// <summary>
    /// 分享名片的消息
    /// 在Content 中会包含 hello 之后一段话 这些内容在 cardMsg 方式也能拿到。
    /// 搜索 fromusername 后面的字段完全一样。
    /// 转帐也是 会 转入到 42
    /// </summary>
    public class WXMsgCard : WXMsgVerify
    {
        /// <summary>
        /// 必须为空
        /// </summary>
        public WXMsgCard() : base()
        {
            this.mType = WXMsgDefine.WX_M_SHARE_CARD;
        }

        /// <summary>
        /// 从上层接受 获取  card text 内容
        /// cardMsg 需要从外部设置。
        /// </summary>
        /// <param name="rawJson"></param>
        public WXMsgCard(JObject rawJson) : base(rawJson)
        {
            // set() runs a second time on the same Content; WXMsgVerify's constructor already ran
            // it.
            mType = WXMsgDefine.WX_M_SHARE_CARD;
            set();
        }


        /// <summary>
        /// Not set by either constructor shown.
        /// </summary>
        public string card_VerText
        {
            get;set;
        }

        /// <summary>
        /// Empty, as in WXMsgVerify, so Dispose clears nothing.
        /// </summary>
        protected override void clean()
        {
        }

    }
}
