using System;
using logutils;
using com.solvetec.crm.utils;
namespace com.solvetec.crm.objs
{
    /// <summary>
    /// Transfer details kept as raw strings from the message XML. No field is converted or checked.
    /// </summary>
    public class WXTransferMoneyInfo

    { // 标题
        public string title
        {
            get;
            set;
		} // 标题
		// 描述
        public string des
        {
            get;
            set;
		} // 描述
		// 转账的费用
        public string feedesc
        {
            get;
            set;
		} // 转账的费用
		// transcationid   转账id
        public string transcationid
        {
            get;
            set;
		} // transcationid   转账id
		// transferid      转账流水id
        public string transferid
        {
            get;
            set;
		} // transferid      转账流水id
		// 转账失效时间    invalidtime
        public string invalidtime
        {
            get;
            set;
		} // 转账失效时间    invalidtime
		// 转账开始时间    begintransfertime
        public string begintransfertime
        {
            get;
            set;
		} // 转账开始时间    begintransfertime
		// 转账备注        pay_memo
        public string pay_memo
        {
            get;
            set;
		} // 转账备注        pay_memo
        public string action
        {
            get;
            set;
		} // action
		// url       微信转账 url
        public string url
        {
            get;
            set;
		} // url       微信转账 url
		// thumburl  微信转账 thumburl 图片url
        public string thumburl
        {
            get;
            set;
		} // thumburl  微信转账 thumburl 图片url
		// paysubtype 微信转账  paysubtype
        public string paysubtype
        {
            get;
            set;

		}   // paysubtype 微信转账  paysubtype


		/**
		 * 从xml中提取转账信息。
		 * @return
		 */
        public int getInfoByContent(string content)
        {
            // Returns 0 once every field is read, or -1 if loading or reading throws. After a
            // failure, fields read before the exception hold new values and the rest keep their
            // old ones.
            int ret = -1;
            try
            {

                XMLUtil xml = new XMLUtil();
                xml.load(content);
                this.title = xml.get("title");
                this.des = xml.get("des");
                this.begintransfertime = xml.get("begintransfertime");
                this.feedesc = xml.get("feedesc");
                this.transcationid = xml.get("transcationid");
                this.transferid = xml.get("transferid");
                this.invalidtime = xml.get("invalidtime");
                this.pay_memo = xml.get("pay_memo");
                this.action = xml.get("action");
                this.url = xml.get("url");
                this.thumburl = xml.get("thumburl");
                this.paysubtype = xml.get("paysubtype");
                ret = 0;

            }
            catch (Exception e)
            {
                AppLog.log("getInfoByContent", e);
            }
            return ret;
        }
    }
}
