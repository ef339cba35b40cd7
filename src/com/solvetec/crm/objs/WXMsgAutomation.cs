/*
 * Sticker message built on the image message. It uses the same JSON parsing and its own type
 * value, and it overrides the conversion so that rawData becomes a GIF data URI stored in Msg.
 */
using Newtonsoft.Json.Linq;
using System;

using com.solvetec.crm.utils;
using System.IO;

namespace com.solvetec.crm.objs
{
    /**
     * 表情
     */

    public class WXMsgAutomation : WXMsgImage
    {

        public WXMsgAutomation() : base()
        {
            mType = WXMsgDefine.WX_M_AUTOMATION;
        }

        public WXMsgAutomation(JObject jo) : base(jo)
        {
            mType = WXMsgDefine.WX_M_AUTOMATION;
        }


        /// <summary>
        /// Acts only while Type is the sticker value and rawData is non-empty; the resulting URI
        /// uses a data:img/gif prefix where the image version uses jpg.
        /// </summary>
        protected override void covertRaw2String()
        {
            if (Type != WXMsgDefine.WX_M_AUTOMATION)
                return;
            if (rawData == null || rawData.Length == 0)
                return;
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(rawData, 0, rawData.Length);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                mHtmlData = "data:img/gif;base64," + System.Convert.ToBase64String(ms.ToArray());
                ms.Close();
                this.Msg = mHtmlData;
            }

        }

        public string EMoticonMd5 { get; set; }

        public int EmojiFlag
        {
            get;set;
        }

        /// <summary>
        /// Besides everything WXMsgImage.clean clears, this also clears the sticker's MD5.
        /// </summary>
        protected override void clean()
        {
            base.clean();
            EMoticonMd5 = null;
        }

    }
}
