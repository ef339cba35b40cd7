/*
 * Message model shared by the message subclasses: it holds sender, receiver, type, content and
 * display text, and can build itself from a JSON message object. Type and MsgType are two names
 * for the same mType field, which subclasses overwrite in their constructors after this base
 * constructor has run. Dispose clears string fields through the virtual clean, which subclasses
 * extend. The finalizer calls Dispose(false), which marks the object disposed without clearing
 * anything.
 */
using Newtonsoft.Json.Linq;
using System;

using com.solvetec.crm.utils;

namespace com.solvetec.crm.objs
{
    /**
     * 2017-11-20 定义接受到的内容。messageContent
        MsgId 消息 ID
        FromUserName 发送人 用户名
        ToUserName 接收人 用户名
        MsgType 消息类型 关联系 2.2.1 章节的参数列表
        Content 文字消息内容
        Status 消息状态 0 已读 ，1 未读
        ImgStatus 图片状态 1 未知， 2 已加载
        CreateTime 创建时间 精确到秒，客户端需要做转换(time + “000”)
        Ticket 图片秘钥
        ImgHeight 图片高度（“0”）
        ImgWidth 图片宽度（“0”）
        FileSize 文件大小（“0”）
        VoiceLength 语音长度（毫秒 “0”）
        PlayLength 播放长度（“0”）
        RecommendInfo 推荐信息（恢复到的时候是一个 js 字符串）
     */

    
    public class WXMsg
    {
        /// <summary>
        /// Values of directs: sent by the own account, received from the friend.
        /// </summary>
        public const int WX_MD_SEND = 0;
        public const int WX_MD_RECV = 1;

        /// <summary>
        /// Set by Dispose(bool), so clean runs at most once per object.
        /// </summary>
        private bool disposed = false;

        public int User_id { get; set; }
        public int Group_id { get; set; }

        public int Rcontact_id { get; set; }

        public string UIN { get; set; }
        public string From { get; set; }

        public string To { get; set; }
        public DateTime Time { get; set; }
        public bool Readed { get; set; }

        public string Msg { get; set; }  //html 结果
        /// <summary>
        /// Starts as text; each subclass constructor replaces it with its own type after base
        /// construction.
        /// </summary>
        protected int mType = WXMsgDefine.WX_M_TEXXT;   //消息类型 文字

        public int Type { get { return mType; } set { mType = value; } } //消息类型
        public int MsgType { get { return mType; } set { mType = value; } } //消息类型
        public string MsgId { get; set; } //消息id
        public string Content { get; set; } //消息内容
        public int directs { get; set; } //方向
        public long clientId { get; set; } //消息id

        public int isWarn { get; set; } // 是否有敏感词
        /// <summary>
        /// Stays -1 until a value is read from JSON or assigned.
        /// </summary>
        private int _db_id = -1;

        private string _warn_content = "";

        public WXMsg()
        {
            isFavourite = false;
            mType = WXMsgDefine.WX_M_TEXXT;
            this.sendingState =1;
        }

        /// <summary>
        /// Reads fields through the get extension. A non-empty Msg in the JSON replaces Content,
        /// and for text and system types Msg is then set back to Content, so both end up holding
        /// the same text.
        /// </summary>
        public WXMsg(JObject jo)
        {
            this.sendingState = 1;
            this.isFavourite = false;
            this.Msg="";
            this.From =jo.get<string>("FromUserName");
            this.To =  jo.get<string>("ToUserName");
            this.MsgId = jo.get<string>("MsgId");
            this.Content = jo.get<string>("Content");
            this.Type = jo.get<int>("MsgType");
            this.directs = jo.get<int>("directs");
            this.Msg = jo.get<string>("Msg");
            if(this.Msg != null && this.Msg.Length > 0)
            {
                this.Content = this.Msg;
            }
            this.db_id = jo.get<int>("db_id");
            this.Readed = false;
            // Time is the moment of construction, not a time read from the JSON.
            this.Time = System.DateTime.Now;
            this.from_group_member_show_name = "";
            this.from_group_member_uin = "";
            // Type here is still the value from the JSON, because subclass constructors have not
            // run yet.
            if(this.Type == WXMsgDefine.WX_M_TEXXT || this.Type == WXMsgDefine.WX_M_SYS)
            {
                this.Msg = this.Content; //内容
            }
        }

        public int db_id
        {
            get
            {
                return _db_id;
            }
            set
            {
                _db_id = value;
            }
        }

        public string warn_content
        {
            get
            {
                return _warn_content;
            }
            set
            {
                _warn_content = value;
            }
        }
        


        public string from_group_member_show_name { get; set; }
        public string from_group_member_uin { get; set; }
        public string from_group_member_userName { get; set; }
        public bool isFavourite { get; set; }

        /// <summary>
        /// Clears fields through clean on the first call; later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Subclasses override this to clear their own fields; an override that calls base.clean
        /// clears these as well.
        /// </summary>
        protected virtual void clean()
        {
            from_group_member_userName = null;
            from_group_member_show_name = null;
            from_group_member_uin = null;
            Content = null;
            Msg = null;
            MsgId = null;
            From = null;
            To = null;
            UIN = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    clean();
                }
            }
            // Set even when disposing is false, so once the finalizer has run, no later call
            // reaches clean.
            disposed = true;
        }

        ~WXMsg()
        {
            Dispose(false);
        }

        /// <summary>
        /// Both constructors start it at 1.
        /// </summary>
        public int sendingState { get; set; }

    }
}
