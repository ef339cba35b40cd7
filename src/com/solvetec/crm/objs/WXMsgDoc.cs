/*
 * Represents an app-share message, such as a document or a transfer, built on the image message
 * base. It tags the message as a shared link and keeps the AppMsgType sub-code that tells the
 * kinds apart. FileName and that sub-code together decide the two predicate properties, and
 * transfer details or a description are read on demand from the XML in Content.
 */
using System;
using com.solvetec.crm.utils;
using Newtonsoft.Json.Linq;
namespace com.solvetec.crm.objs
{
    //APP分享:doc，txt，pdf，微信红包，微信转账，
    public class WXMsgDoc : WXMsgImage
    {
        //doc
        private int mAppMsgType;  
        public WXMsgDoc(JObject jo)
            : base(jo)
        {
            mType = WXMsgDefine.WX_M_SHARE_LINK;
            // isWXTransferMoney and isWXDocument compare against this sub-code. Messages built
            // with the empty constructor keep 0 until AppMsgType or setIsDocument sets it.
            mAppMsgType = JOUtil.get<int>(jo, "AppMsgType");
            Msg = Content;
        }

        //发送消息构造
        public WXMsgDoc() : base()
        {
            mType = WXMsgDefine.WX_M_SHARE_LINK;  
        }

        		/**
		 * 是否是微信转账
		 * @return
		 */
		public Boolean isWXTransferMoney {
               get
                {
			        if(FileName!=null && FileName.Equals("微信转账") && mAppMsgType == WXMsgDefine.WX_APP_MSG_MONEY_TRANSFER){
				        return true;
			        }
			        return false;
                }
		}

		public Boolean isWXDocument {
                get
                {
			        // Any name containing a dot passes, so "a.pdf" with the document sub-code
			        // gives true, while "report" gives false.
			        if(FileName!=null && FileName.Contains(".") && mAppMsgType == WXMsgDefine.WX_APP_MSG_DOCUMENT){
				        return true;
			        }
			        return false;
                }
		}

		public int AppMsgType {
                get
                {
			        return mAppMsgType;
                }
                set
                {
			        mAppMsgType = value;
                }
		}

		/**
		 * 转账信息。
		 * @return
		 */
		public WXTransferMoneyInfo getTransMoneyInfo(){
			return createInfo();
		}

		/// <summary>
		/// Returns null for anything that is not a transfer, so callers of getTransMoneyInfo must
		/// check the result. Each call parses Content again and builds a new object.
		/// </summary>
		private WXTransferMoneyInfo createInfo() {
			if (!isWXTransferMoney)
            {
				return null;
			}
			WXTransferMoneyInfo info = new WXTransferMoneyInfo ();
			XMLUtil xml = new XMLUtil ();
			xml.load (Content);
			info.title = xml.get ("title");
			info.des = xml.get ("des");
			info.begintransfertime = xml.get ("begintransfertime");
			info.feedesc = xml.get ("feedesc");
			info.transcationid = xml.get ("transcationid");
			info.transferid = xml.get ("transferid");
			info.invalidtime = xml.get ("invalidtime");
			info.pay_memo = xml.get ("pay_memo");
			info.action = xml.get ("action");
			info.url = xml.get ("url");
			info.thumburl = xml.get ("thumburl");
			info.paysubtype = xml.get ("paysubtype");
			xml = null;
			return info;
		}

		/**
		 * 获得文件描述。
		 * @return
		 */
		public string desc() {
			// Parses Content again on every call and reads only the des element, whatever the
			// AppMsgType.
			XMLUtil xml = new XMLUtil ();
			xml.load (Content);
			string s = xml.get ("des");
			xml = null;
			return s;
		}

		public void setIsDocument()
        {
			// Makes isWXDocument true for an outgoing message, provided its FileName also contains
			// a dot.
			mAppMsgType = WXMsgDefine.WX_APP_MSG_DOCUMENT;
		}

		protected override void clean()
			
        {
			base.clean ();
		}
    }
}
