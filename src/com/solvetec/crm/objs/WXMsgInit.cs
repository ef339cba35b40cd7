/*
 * Carries an initialization or status-notify message, keeping its StatusNotifyCode and AppMsgType
 * read from the JSON.
 */
using com.solvetec.crm.utils;
using Newtonsoft.Json.Linq;
namespace com.solvetec.crm.objs
{
    /**
     * 微信初始数据。
     */
    public class WXMsgInit : WXMsg
    {

        /// <summary>
        /// -1 marks a code that was never set; the JSON constructor overwrites it with whatever
        /// JOUtil returns.
        /// </summary>
        private int _StatusCode = -1;
        private int _app_msg_type = -1;


        public WXMsgInit() : base(){
            mType = WXMsgDefine.WX_M_INIT;
        }

        public WXMsgInit(JObject rawJson) : base(rawJson)
        {
            mType = WXMsgDefine.WX_M_INIT;
            statusCode = JOUtil.get<int>(rawJson, "StatusNotifyCode");
            appMsgType = JOUtil.get<int>(rawJson, "AppMsgType");
        }
    
        //初始化消息
        public int statusCode { 
            get
            {
                return _StatusCode;
            }
            set
            {
                _StatusCode = value;
            }
        }

    
        public int appMsgType { 
            get
            {
                return _app_msg_type;
            }
            set
            {
                _app_msg_type = value;
            }
        }

        /// <summary>
        /// Releases nothing and does not call the base clean.
        /// </summary>
        protected override void clean()
        {
        }
    }
}
