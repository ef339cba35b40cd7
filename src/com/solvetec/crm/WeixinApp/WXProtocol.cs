/*
 * Wraps the web chat protocol's HTTP endpoints for one logged-in account: session start, message
 * sync, contacts, sending each message kind, media upload and download, remarks, and group
 * management. Session values (cookies, sid, uin, skey, pass ticket, device id, sync keys) live in
 * the WXAccountService passed to the constructor, and every request reads them from there. The
 * usual order is WxInit (stores the first SyncKey), then GetContact, then repeated WxSync calls
 * that replace the sync keys. sendMsg and groupSendMsg pick a sender by message type and file
 * extension. Senders return the server's BaseResponse.Ret, so 0 is success; they return -1 when a
 * request cannot be built or the reply is empty or unparsable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Drawing;
using System.IO;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using logutils;
using com.solvetec.crm.objs;
using com.solvetec.crm.utils;
using ChatCore.db;
using System.Security.Cryptography;


namespace com.solvetec.crm.WeixinApp
{
    /// <summary>
    /// 网页版微信协议的请求封装：初始化、同步、通讯录、收发消息及群管理等
    /// </summary>
    internal class WXProtocol
    {
        /// <summary>
        /// The shared session owner. Each property below reads through it on every access, so new
        /// values the service stores are picked up by the next request. The one exception is the
        /// cached object that baseRequest returns.
        /// </summary>
        WXAccountService mService = null;
       

        /// <summary>
        /// WX_HOST is the bare host name that GetHeadImg compares against. WX_HTTP_HOST carries the
        /// scheme. It is used for upload Origin and Referer headers, for relative head-image paths,
        /// and for the remark URL in changeGroupMemberRemarkName.
        /// </summary>
        String WX_HOST = "wx.qq.com";
        String WX_HTTP_HOST = "https://wx.qq.com";

        /// <summary>
        /// 微信客户端发送图片请求的api地址
        /// </summary>
        protected String _geticon_url = "/cgi-bin/mmwebwx-bin/webwxgeticon?username=";

        /// <summary>
        /// 获取好友及群的头像
        /// </summary>
        protected String _getheadimg_url =
            "/cgi-bin/mmwebwx-bin/webwxgetheadimg?username=";

        /// <summary>
        /// 微信客户端初始化的url
        /// </summary>
        protected String _init_url =
            "/cgi-bin/mmwebwx-bin/webwxinit?r=";

        /// <summary>
        /// 微信客户端拉取通讯录的api
        /// </summary>
        protected String _getcontact_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxgetcontact";

        /// <summary>
        /// 微信客户端长轮训检测新消息的api样式
        /// </summary>
        protected String _synccheck_url =
            "https://webpush.weixin.qq.com/cgi-bin/mmwebwx-bin/synccheck?"
                + "sid={0}&uin={1}&synckey={2}&r={3}&skey={4}&deviceid={5}";

        /// <summary>
        /// 微信客户端拉取新消息的api
        /// </summary>
        protected String _sync_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxsync?sid=";

        /// <summary>
        /// 微信客户端发送信息的api
        /// </summary>
        protected String _sendmsg_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxsendmsg?sid=";

        /// <summary>
        /// 发送验证消息
        /// </summary>
        protected String _sendVer_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxverifyuser?lang=en_GB&r=";

        /// <summary>
        /// 群头像
        /// </summary>
        protected String _groupHead = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxbatchgetcontact?type=ex&r=";

        /// <summary>
        /// Video download endpoint. GetVideoRaw and CreateViderUrl append "?msgid=" and skey to it,
        /// and changeWXHost moves it to the active host.
        /// </summary>
        protected String _video_url = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxgetvideo";

        /// <summary>
        /// 接受文件
        /// </summary>
        protected String _document_url = "https://file.wx.qq.com/cgi-bin/mmwebwx-bin/webwxgetmedia";

        /// <summary>
        /// 发送文件
        /// </summary>
        protected String _senddocument_url = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxsendappmsg?fun=async&f=json";

       
         /// <summary>
        /// 拉人进群
        /// </summary>
        protected String _sendAddGroup_url = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxupdatechatroom?fun=addmember";

        /// <summary>
        /// 创建群
        /// </summary>
        protected String _createGroup_url = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxcreatechatroom?r=";

        /// <summary>
        /// 修改名称群
        /// </summary>
        protected String _modifyGroupNickName_url = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxupdatechatroom?fun=modtopic";

        /// <summary>
        /// 置顶
        /// </summary>
        protected String _top_url ="https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxoplog";

       
        /// <summary>
        /// 获取消息图片
        /// </summary>
        protected String _getimgmsg_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxgetmsgimg";

        /// <summary>
        /// Voice download endpoint. GetRawMedia and CreateAudioUrl append "?MsgID=" and skey to it.
        /// </summary>
        protected String _getvoicemsg_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxgetvoice";

        /// <summary>
        /// 微信客户端上传多媒体文件(图片等)的api
        /// </summary>
        protected String _uploadmedia_url2 =
            "https://file2.wx.qq.com/cgi-bin/mmwebwx-bin/webwxuploadmedia?f=json";

        /// <summary>
        /// Upload endpoint used by uploadMedia. changeWXHost rebuilds it on the service's file
        /// host, not the chat host, and uploadMedia sets the request's Host header to that same
        /// file host.
        /// </summary>
        protected String _uploadmedia_url =
            "https://file.wx.qq.com/cgi-bin/mmwebwx-bin/webwxuploadmedia?f=json";

        /// <summary>
        /// 修改好友备注信息
        /// </summary>
        protected String _change_remark_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxoplog";

        /// <summary>
        /// 微信客户端更新状态通知
        /// </summary>
        protected String _webwx_status_notify_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxstatusnotify";

        /// <summary>
        /// 微信客户端测速api
        /// </summary>
        protected String _wx_report_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxstatreport?fun=new&lang=en_GB";

        /// <summary>
        /// 撤销
        /// </summary>
        protected String _revoke_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxrevokemsg";

        /// <summary>
        /// 退出
        /// </summary>
        protected String _kick_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxupdatechatroom?fun=delmember";

        /// <summary>
        /// 发送图片的URL
        /// </summary>
        protected String _sendimgmsg_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxsendmsgimg?f=json&fun=async";

        /// <summary>
        /// 发送动态表情的URL
        /// </summary>
        protected String _send_automation_url =
            "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxsendemoticon?fun=sys";

        /// <summary>
        /// 发送视频的URL
        /// </summary>
        protected String _send_video_url = "https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxsendvideomsg?fun=async&f=json";

        Random mRandom = new Random((int)DateTime.Now.Ticks);

        /// <summary>
        /// DeviceID传入即可
        /// </summary>
        private String mDeviceID
        {
            // Read through to the service on each call, so the id in a request body is whatever
            // the service holds at that moment.
            get
            {
                return mService.deviceId;
            }
        }

         /// <summary>
         /// Points every endpoint at another chat host, for example "wx2.qq.com". It has to run
         /// before requests to the new host, because each URL is fixed in its field when this runs.
         /// _synccheck_url and _uploadmedia_url2 are not rewritten and keep their own hosts.
         /// </summary>
         public void changeWXHost(String host)
         {
             // A null host leaves every URL and both host fields unchanged.
             if (host == null)
             {
                 return;
             }
             WX_HOST = host;
             String file_host = "https://" + mService.wx_file_host;
             host = "https://" + host;

             // _init_url, _geticon_url and _getheadimg_url start out as relative paths. From here
             // on they become absolute URLs on the new host.
             _init_url = host + "/cgi-bin/mmwebwx-bin/webwxinit?r=";
             _geticon_url = host + "/cgi-bin/mmwebwx-bin/webwxgeticon?username=";
             _getheadimg_url = host + "/cgi-bin/mmwebwx-bin/webwxgetheadimg?username=";
             _getcontact_url = host + "/cgi-bin/mmwebwx-bin/webwxgetcontact";
             _sync_url = host + "/cgi-bin/mmwebwx-bin/webwxsync?sid=";
             _sendmsg_url = host + "/cgi-bin/mmwebwx-bin/webwxsendmsg?sid=";
             _getimgmsg_url = host + "/cgi-bin/mmwebwx-bin/webwxgetmsgimg";
             _getvoicemsg_url = host + "/cgi-bin/mmwebwx-bin/webwxgetvoice";
             _sendimgmsg_url = host + "/cgi-bin/mmwebwx-bin/webwxsendmsgimg?f=json&fun=async";
             _change_remark_url = host + "/cgi-bin/mmwebwx-bin/webwxoplog";
             _webwx_status_notify_url = host + "/cgi-bin/mmwebwx-bin/webwxstatusnotify";
             _sendVer_url = host + "/cgi-bin/mmwebwx-bin/webwxverifyuser?lang=en_GB&r=";
             _groupHead = host + "/cgi-bin/mmwebwx-bin/webwxbatchgetcontact?type=ex&r=";
             _wx_report_url = host + "/cgi-bin/mmwebwx-bin/webwxstatreport?fun=new&lang=en_GB";
             _video_url = host + "/cgi-bin/mmwebwx-bin/webwxgetvideo";
             _document_url = file_host + "/cgi-bin/mmwebwx-bin/webwxgetmedia";
             _senddocument_url = host + "/cgi-bin/mmwebwx-bin/webwxsendappmsg?fun=async&f=json";
             _send_automation_url = host + "/cgi-bin/mmwebwx-bin/webwxsendemoticon?fun=sys";
             _sendAddGroup_url = host + "/cgi-bin/mmwebwx-bin/webwxupdatechatroom?fun=addmember";
             _createGroup_url = host + "/cgi-bin/mmwebwx-bin/webwxcreatechatroom?r=";
             _modifyGroupNickName_url = host + "/cgi-bin/mmwebwx-bin/webwxupdatechatroom?fun=modtopic";
             _top_url = host + "/cgi-bin/mmwebwx-bin/webwxoplog";
             _revoke_url = host + "/cgi-bin/mmwebwx-bin/webwxrevokemsg";
             _kick_url = host + "/cgi-bin/mmwebwx-bin/webwxupdatechatroom?fun=delmember";
             _send_video_url = host + "/cgi-bin/mmwebwx-bin/webwxsendvideomsg?fun=async&f=json";
             _uploadmedia_url = file_host + "/cgi-bin/mmwebwx-bin/webwxuploadmedia?f=json";

             // Updated last, after all endpoints are rebuilt. Later uploads use it for the Origin
             // and Referer headers, and GetGroupInfoData uses it as the prefix for relative image
             // paths.
             WX_HTTP_HOST = host;
         }

        /// <summary>
        /// Holds only the service reference. The session fields must be filled in the service
        /// before any request method is called.
        /// </summary>
        public WXProtocol(WXAccountService ws)
        {
            mService = ws;
        }

        /// <summary>
        /// Cookie jar shared with the service. Upload requests and image and video downloads pass
        /// it explicitly, and the cookie ticket helpers read from it.
        /// </summary>
        CookieContainer cookies
        {
            get
            {
                return mService.cookies;
            }
        }

        String sid
        {
            get
            {
                return mService.wxsid;
            }
        }

        String uin
        {
            get
            {
                return mService.wxuin;
            }
        }

        /// <summary>
        /// GET through the service. Callers treat a null or empty array as failure.
        /// </summary>
        byte[] getb(string url)
        {
            return mService.getb(url);
        }

        WXUser me
        {
            get
            {
                return mService.me;
            }
        }

        void onLogMessage(string str)
        {
            mService.onLogMessage(str);
        }

        string skey
        {
            get
            {
                return mService.skey;
            }
        }

        string passTicket
        {
            get
            {
                return mService.passTicket;
            }
        }

         /// <summary>
         /// POST of a JSON string through the service, returning raw response bytes or null. Every
         /// JSON request below ends here except the multipart upload.
         /// </summary>
         byte[] post(String url, String param) 
         {
            return mService.postb(url, param);
         }

        /// <summary>
        /// The seq value is the current UTC file time, so each call builds a different URL. An
        /// empty body is returned as null, not as an empty array.
        /// </summary>
        public byte[] GetIcon(String userName)
        {
            String url = _geticon_url + userName + "&skey=" + skey + "&seq=" + DateTime.Now.ToFileTimeUtc();
            byte[] b = getb(url);
            if (b == null || b.Length == 0)
            {
                return null;
            }
            return b;
        }

        /// <summary>
        /// Fetches a contact's head image. A failed fetch is logged with the user name and returns
        /// null.
        /// </summary>
        public byte[] GetHeadImg(String username)
        {
            String url = _getheadimg_url + username;
            // Only when the active host is exactly "wx2.qq.com" does the URL also carry skey and a
            // file-time seq.
            if (WX_HOST.Equals("wx2.qq.com"))
            {
                url = url+ "&skey=" + skey + "&seq=" + DateTime.Now.ToFileTimeUtc();
            }
            byte[] b = getb(url);
            if (b == null || b.Length == 0)
            {
                onLogMessage("GetIcon GetHeadImg: " + username);
                return null;
            }
            return b;
        }

        /// <summary>
        /// Starts the session view. It posts the BaseRequest, parses the reply, and stores its
        /// SyncKey in the service; WxSync sends that key next. It returns null when the post gives
        /// nothing.
        /// </summary>
        public JObject WxInit()
        {
            // r is milliseconds since the Unix epoch in UTC, for example about 1.7e12 for a
            // current clock, with the pass ticket appended as a query parameter.
            String url = _init_url + (Int64)DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds + "&pass_ticket=" + passTicket;

            // Doubled braces are literal braces for string.Format, so only {0} (uin) and {1} (sid)
            // are substituted on the next line.
            String param = "{{\"BaseRequest\":{{\"Uin\":\"{0}\",\"Sid\":\"{1}\",\"Skey\":\"\",\"DeviceID\":\"" + mDeviceID + "\"}}}}";
            param = string.Format(param, uin, sid);

            byte[] buf = post(url, param);

            if (buf == null)
            {
                return null;
            }


            String json = System.Text.Encoding.UTF8.GetString(buf);

            // The reply becomes a JObject, or null if its top level is not a JSON object.
            JObject jWxInit = JsonConvert.DeserializeObject(json) as JObject;

            // Must happen before the first WxSync, which reads this key back from the service.
            mService.setSyncKey(JOUtil.get<JObject>(jWxInit, "SyncKey"));
            buf = null;

            return jWxInit;
        }

        /// <summary>
        /// Contact paging cursor. It starts at 0, is sent as seq, and is replaced by the Seq of
        /// each successful GetContact reply.
        /// </summary>
        protected int mSeq;

        public int contactSyncSeq
        {
            get
            {
                return mSeq;
            }
        }

        /// <summary>
        /// 获取通讯录数据
        /// </summary>
        /// <returns></returns>
        public virtual JObject GetContact()
        {
            // Fetches one contact-list page and returns it as parsed JSON. It returns null on an
            // empty reply or any exception, in which case mSeq is not updated.
            JObject jResult = null;

            String url = _getcontact_url;
            Int64 r = (Int64)DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds;

            // For example, with mSeq 0 this becomes "<contact
            // url>?lang=zh_CN&r=<ms>&seq=0&skey=<skey>".
            url = string.Format("{0}?lang=zh_CN&r={1}&seq={2}&skey={3}", _getcontact_url, r, mSeq, skey);
            try
            {

                byte[] buf = getb(url);
                if (buf == null || buf.Length == 0)
                {
                    return null;
                }
                string json = System.Text.Encoding.UTF8.GetString(buf);
                jResult = JsonConvert.DeserializeObject(json) as JObject;
                // Stores the reply's Seq so that the next call asks for the following page;
                // contactSyncSeq exposes it.
                mSeq = JOUtil.get<int>(jResult, "Seq");
            }
            catch (Exception e)
            {
                // Logs with the exception and returns null, so callers see a failed page and an
                // unusable reply the same way.
                AppLog.log("GetContactV2()=>ERROR:", e);
                return null;
            }
            return jResult;
        }

        JObject mBaseRequest;

        /// <summary>
        /// Returns one cached BaseRequest object. Uin, Sid and Skey are captured on the first call
        /// and never refreshed. Only DeviceID is rewritten on later calls, and callers that change
        /// the object change it for every later caller.
        /// </summary>
        public JObject baseRequest()
        {
            if (mBaseRequest == null)
            {
                mBaseRequest = new JObject();
                mBaseRequest["Uin"] = uin;
                mBaseRequest["Sid"] = sid;
                mBaseRequest["Skey"] = skey;
                mBaseRequest["DeviceID"] = mDeviceID;
                return mBaseRequest;
            }
            // Device id is the only field refreshed on reuse.
            mBaseRequest["DeviceID"] = mDeviceID;

            return mBaseRequest;
        }

        /// <summary>
        /// Pulls new messages and events. It returns null with no sid or an empty reply. Otherwise
        /// it returns the parsed reply after storing its SyncKey and SyncCheckKey in the service
        /// for the next sync.
        /// </summary>
        public JObject WxSync()
        {

            if (sid == null)
            {
                return null;
            }

            // Milliseconds since the epoch, reduced to their low 32 bits and then bitwise
            // complemented. For example, low bits 0x00000005 become 0xFFFFFFFA. The result is sent
            // as "rr".
            UInt64 _r = (UInt64)(Int64)DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds;
            UInt32 r = (UInt32)_r;
            r = ~r;

            // The sync key comes from the service as already-serialized JSON and is spliced into
            // the hand-built body as is.
            String syncKey = "\"SyncKey\":" + mService.getSyncKey();
            String param = "{\"BaseRequest\" : {\"DeviceID\":\"" + mDeviceID + "\",\"Sid\":\"" + sid + "\", \"Skey\":\"" + skey + "\", \"Uin\":\"" + uin + "\"}," + syncKey + ",\"rr\" :" + r + "}";

            // Sid is URL-escaped in the query string here, while the body carries it unescaped.
            byte[] buf = post(_sync_url + Uri.EscapeDataString(sid) + "&skey=" + skey, param);

            if (buf == null)
            {
                return null;
            }


            String json = System.Text.Encoding.UTF8.GetString(buf);

            JObject jWxSync = JsonConvert.DeserializeObject(json) as JObject;

            // Both keys are replaced from every successful sync. A reply without them hands
            // whatever JOUtil.get returns to the service.
            mService.setSyncKey(JOUtil.get<JObject>(jWxSync, "SyncKey"));
            mService.setSyncCheckKey(JOUtil.get<JObject>(jWxSync, "SyncCheckKey"));
            buf = null;

            return jWxSync;
        }

        /// <summary>
        /// Posts a Code 3 status notice from the account to itself and logs the reply text. Nothing
        /// is returned, and failure only shows up in the log.
        /// </summary>
        public void webWxStatusNotify()
        {
            String url = _webwx_status_notify_url;

            url = url + "?&lang=en_GB&pass_ticket=" + passTicket;
            JObject jMessage = new JObject();

            jMessage.Add("BaseRequest", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;

            // From and To are both the logged-in user, so me must already be set.
            jMessage["Code"] = 3;
            jMessage["FromUserName"] = me.UserName;
            jMessage["ToUserName"] = me.UserName;
            jMessage["ClientMsgId"] = r;

            String result = "";
            byte[] buf = null;
            // Up to three attempts, stopping at the first non-empty reply. After three empty or
            // null replies the logged result is empty.
            for (int i = 0; i < 3; i++)
            {
                buf = post(url, jMessage.ToString(Formatting.None));

                if (buf != null && buf.Length > 0)
                {
                    break;
                }
            }
            if (buf != null)
            {
                result = System.Text.Encoding.UTF8.GetString(buf);
            }
            onLogMessage("webWxStatusNotify()=>" + result);
            buf = null;
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int sendMsg(WXMsg msg)
        {
            // Dispatches by message type and returns the sender's result, or -1 for types with no
            // sender here.
            if (msg.Type == WXMsgDefine.WX_M_TEXXT)
            {
                return SendTextMsg(msg);
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK || msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                // Share links and images are split by the file extension. png, bmp, jpg and jpeg
                // go out as image messages, anything else as a document. The object must then
                // really be a WXMsgDoc, or the cast throws.
                WXMsgImage img = (WXMsgImage)msg;
                int n = img.FileName.LastIndexOf('.');
                // No dot, or a dot at the very start such as ".png", returns -1 before anything is
                // sent.
                if (n <= 0)
                {
                    return -1;
                }
                String sfx = img.FileName.Substring(n + 1);
                sfx = sfx.ToLower();
                if (sfx.Equals("png")
                    || sfx.Equals("bmp")
                    || sfx.Equals("jpg")
                    || sfx.Equals("jpeg"))
                {
                    return this.sendMessage(img);
                }
                else
                {
                    WXMsgDoc doc = (WXMsgDoc)img;
                    return this.sendDocumentMsg(doc);
                }

            }
            else if (msg.Type == WXMsgDefine.WX_M_VERIFY)
            {
                return this.sendVerMsg(msg as WXMsgVerify);
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_CARD)
            {
                return this.sendCardMsg(msg as WXMsgCard);
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                WXMsgAutomation ra = (WXMsgAutomation)msg;
                int ret = -1;
                // A non-blank emoticon MD5 means the emoticon is sent by hash with no upload.
                // Otherwise the file is uploaded and sent as an animated image by MediaId.
                if (ra.EMoticonMd5 != null && ra.EMoticonMd5.Length > 0 && !ra.EMoticonMd5.Trim().Equals(""))
                {
                    ret = sendAutomationMsg(msg as WXMsgAutomation);
                }
                else
                {
                    ret = sendGifMessage(msg as WXMsgAutomation);
                }
                return ret;
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                return sendVideoMsg(msg);
            }
            else if (msg.Type == WXMsgDefine.WX_M_POSITION)
            {
                return sendPosition(msg);
            }
            return -1;
        }

        /// <summary>
        /// Sends a location-type message through the text-send endpoint with the message's own Type
        /// and Msg content. It returns the server Ret or -1.
        /// </summary>
        private int sendPosition(WXMsg msg)
        {
            JObject jMessage = new JObject();
            jMessage.Add("BaseRequest", new JObject());
            jMessage.Add("Msg", new JObject());
            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;
            jMessage["Opcode"] = 2;

            jMessage["Msg"]["Content"] = msg.Msg;
            jMessage["Msg"]["Type"] = msg.Type;
            jMessage["Msg"]["FromUserName"] = msg.From;
            jMessage["Msg"]["ToUserName"] = msg.To;
            jMessage["Msg"]["LocalID"] = r;
            jMessage["Msg"]["ClientMsgID"] = r;

            // The client id is written to the message before the request is made, so the message
            // carries it even when sending fails.
            msg.clientId = r;
            // With no session, nothing is posted and -1 is returned.
            if (sid != null && uin != null)
            {
                long s = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

                String param = jMessage.ToString(Formatting.None);
                byte[] buf = post(_sendmsg_url + sid + "&lang=en_GB&pass_ticket=" + passTicket + "&r=" + s, param);

                if (buf == null || buf.Length == 0)
                {
                    return -1;
                }

                String json = System.Text.Encoding.UTF8.GetString(buf);

                jMessage = JsonConvert.DeserializeObject<JObject>(json);
                if (jMessage == null)
                {
                    return -1;
                }
                JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
                if (obj == null)
                {
                    return -1;
                }
                // Records the server's message id. Callers can use it later, for example with
                // revokeMsg.
                msg.MsgId = JOUtil.get<String>(jMessage, "MsgID");
                int ret = JOUtil.get<int>(obj, "Ret");

                return ret;
            }
            return -1;
        }


        /// <summary>
        /// 发送验证消息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private int sendVerMsg(WXMsgVerify msg)
        {

            // Sends a friend-verification acceptance for one user with their verify ticket (Opcode
            // 3). It returns the server Ret or -1.
            JObject jMessage = new JObject();

            JArray jArrayUserList = new JArray();
            JObject tmp = new JObject();


            jMessage.Add("BaseRequest", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;
            // VerifyUserListSize has to match the single entry added to VerifyUserList below.
            jMessage["Opcode"] = 3;
            jMessage["VerifyUserListSize"] = 1;

            tmp["Value"] = msg.Ver_UserName;
            tmp["VerifyUserTicket"] = msg.Ver_Ticket;
            jArrayUserList.Add(tmp);

            jMessage.Add("VerifyUserList", jArrayUserList);
            jMessage["VerifyContent"] = "";
            jMessage["SceneListCount"] = 1;

            JArray jaPeng = new JArray();
            // The scene list holds one fixed value, and SceneListCount is set to 1 to match it.
            jaPeng.Add(33);

            jMessage["SceneList"] = jaPeng;
            jMessage["skey"] = skey;

            if (sid != null && uin != null)
            {
                // The timestamp is taken again just before sending and used only as the "r" query
                // value.
                r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
                String param = jMessage.ToString(Formatting.None);
                byte[] buf = post(_sendVer_url + r, param);

                if (buf == null || buf.Length == 0)
                {
                    return -1;
                }

                String json = System.Text.Encoding.UTF8.GetString(buf);

                jMessage = JsonConvert.DeserializeObject<JObject>(json);
                if (jMessage == null)
                {
                    return -1;
                }
                JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
                if (obj == null)
                {
                    return -1;
                }
                msg.MsgId = JOUtil.get<String>(jMessage, "MsgID");
                int ret = JOUtil.get<int>(obj, "Ret");

                return ret;
            }
            return -1;

        }

         /// <summary>
         /// Looks up one group member through the batch contact endpoint, using the group's name as
         /// EncryChatRoomId, and writes the member's head image URL and nickname into info. It
         /// returns the server Ret or -1.
         /// </summary>
         protected int getGroupInfo(WeixinGroupMembersInfo info, string groupUserName)
        {
            JObject jMessage = new JObject();

            JArray jBaseRequestList = new JArray();
            JObject tmp = new JObject();


            jMessage.Add("BaseRequest", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;
            jMessage["Count"] = 1;

            // The member is chosen by info.user_name, so that field must be set by the caller.
            tmp["UserName"] = info.user_name;
            tmp["EncryChatRoomId"] = groupUserName;
           
            jBaseRequestList.Add(tmp);

            jMessage.Add("List", jBaseRequestList);
           

            if (sid != null && uin != null)
            {
                r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
                String param = jMessage.ToString(Formatting.None);
                byte[] buf = post(_groupHead + r + "&pass_ticket=" + passTicket, param);

                if (buf == null || buf.Length == 0)
                {
                    return -1;
                }

                String json = System.Text.Encoding.UTF8.GetString(buf);

                jMessage = JsonConvert.DeserializeObject<JObject>(json);
                if (jMessage == null)
                {
                    return -1;
                }
                JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
                if (obj == null)
                {
                    return -1;
                }
                int ret = JOUtil.get<int>(obj, "Ret");

                // Any Ret of 0 or more counts as success here. When ContactList has several
                // entries, the values from the last entry stay in info.
                if (ret > -1)
                {
                    
                    foreach (JObject i in jMessage["ContactList"])
                    {
                        // The session skey is appended directly to the returned HeadImgUrl.
                        info.headImgUrl = JOUtil.get<String>(i, "HeadImgUrl") + skey;
                        info.nick_name = JOUtil.get<String>(i, "NickName");
                    }
                }

                return ret;
            }
            return -1;
        }

        private int SendTextMsg(WXMsg msgTxt)
        {

            // Sends one text message by filling a hand-written JSON template. It returns the
            // server Ret or -1 and stores the returned MsgID.
            String content = msgTxt.Msg;

            // Emoji spans become their characters first, while their quotes still match. The JSON
            // here is built by hand, so backslashes and quotes in the text are escaped after that.
            // A null Msg throws at this point.
            content = replaceSpan(content);
            content = removeSpan(content);
            content = replaceSpecialText(content);
            String strFrom = msgTxt.From;
            String strTo = msgTxt.To;
            int msgType = msgTxt.Type;


            // Doubled braces are literal JSON braces. Only the numbered placeholders are filled by
            // string.Format.
            String param = "{{\"BaseRequest\":{{\"DeviceID\" : \"" + mDeviceID + "\",\"Sid\" : \"{0}\",\"Skey\" : \"{6}\",\"Uin\" : \"{1}\"}},\"Msg\" : {{\"ClientMsgId\" : {8},\"Content\" : \"{2}\",\"FromUserName\" : \"{3}\",\"LocalID\" : {9},\"ToUserName\" : \"{4}\",\"Type\" : {5}}},\"Scene\" : {7}}}";

            // Slots: 0 sid, 1 uin, 2 escaped content, 3 From, 4 To, 5 Type, 6 skey, 7 Scene 0, and
            // 8 and 9 the message's clientId, used for both ClientMsgId and LocalID.
            param = string.Format(param, sid, uin, content, strFrom, strTo, msgType,
                skey, 0, msgTxt.clientId, msgTxt.clientId);
            // sid and pass_ticket go into the query unescaped.
            byte[] buf = post(_sendmsg_url + sid + "&lang=en_GB&pass_ticket=" + passTicket, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);
            JObject jMessage = JsonConvert.DeserializeObject<JObject>(json);
            if (jMessage == null)
            {
                return -1;
            }
            JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
            if (obj == null)
            {
                return -1;
            }
            msgTxt.MsgId = JOUtil.get<String>(jMessage, "MsgID");
            int ret = JOUtil.get<int>(obj, "Ret");

            return ret;
        }

        /// <summary>
        /// Sends an image. It uploads the file first unless MediaId is already set, then posts an
        /// image message with that MediaId, and on success builds and saves thumbnail and full-size
        /// copies. It returns 0 on success, the server Ret, or -1.
        /// </summary>
        private int sendMessage(WXMsgImage msg)
        {
            if (msg == null)
            {
                return 0;
            }

            int ret = 0;

            String mediaId = msg.MediaId;

            // A MediaId already on the message skips the upload. The group image sender relies on
            // this to upload once and reuse the id.
            if (mediaId == null || mediaId.Length == 0)
            {
                JObject jResp = uploadMedia(msg);
                if (jResp == null)
                {
                    return -1;
                }

                ret = jResp["BaseResponse"]["Ret"].Value<int>();
                mediaId = jResp["MediaId"].Value<String>();

                msg.MediaId = mediaId;
            }

            // A nonzero upload Ret is tolerated as long as a MediaId came back. Only a nonzero Ret
            // together with no id is returned as is.
            if (ret != 0)
            {
                if (mediaId == null || mediaId.Length == 0)
                {
                    return ret;
                }
            }
            if (msg.MediaId == null || msg.MediaId.Length == 0)
            {
                onLogMessage("send Img/Doc file msg error:" + msg.FileName);
                return -1;
            }
            // Share-link messages stop here with 0 after the upload, so only the upload happens
            // for them.
            if (msg.Type != WXMsgDefine.WX_M_IMAGE)
            {
                return 0;
            }

            //
            // 发送图片消息
            //
            JObject jSandMsg = new JObject();
            jSandMsg.Add("BaseRequest", new JObject());
            jSandMsg.Add("Msg", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jSandMsg["BaseRequest"]["Uin"] = uin;
            jSandMsg["BaseRequest"]["Sid"] = sid;
            jSandMsg["BaseRequest"]["Skey"] = skey;
            jSandMsg["BaseRequest"]["DeviceID"] = mDeviceID;

            // Type 3 is the image message kind also used by groupSendImageMessage.
            jSandMsg["Msg"]["Type"] = 3;
            jSandMsg["Msg"]["MediaId"] = mediaId;

            // Both ids come from the message's clientId, so the caller's local record can be
            // matched to the send.
            jSandMsg["Msg"]["ClientMsgId"] = msg.clientId;
            jSandMsg["Msg"]["LocalID"] = msg.clientId;

            jSandMsg["Msg"]["FromUserName"] = msg.From;
            jSandMsg["Msg"]["ToUserName"] = msg.To;

            jSandMsg["Scene"] = 0;

            String param = jSandMsg.ToString(Formatting.None, null);

            String url = _sendimgmsg_url;
            byte[] buf = null;
            buf = post(url, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jSandMsg = JsonConvert.DeserializeObject<JObject>(json);

            // A reply without BaseResponse or Ret makes the indexer throw; that is logged and
            // mapped to -1.
            try
            {
                msg.MsgId = JOUtil.get<String>(jSandMsg, "MsgID");
                ret = jSandMsg["BaseResponse"]["Ret"].Value<int>();
            }
            catch (Exception e)
            {
                onLogMessage("send iamge message:" + e.Message);
                return -1;
            }

            // Thumbnails are made only after the server accepts the image, so a failed send leaves
            // the raw data in place.
            if (ret == 0)
            {
                genThumbnailImage(msg);
                return 0;
            }
            return ret;
        }

        /// <summary>
        /// Builds a PNG thumbnail and saves the small and full-size images through WXMediaUtil,
        /// then drops the in-memory bytes from the message.
        /// </summary>
        private void genThumbnailImage(WXMsgImage msg)
        {
            byte[] buf = msg.orgRawData;
            Image img = null;
            // Uses the uploaded bytes if they are still on the message, otherwise reads the image
            // from FileName.
            if (buf != null)
            {
                img = WXMediaUtil.fromBytes(buf, null);
            }
            else
            {
                img = WXMediaUtil.FromFile(msg.FileName);
            }
            int cx = img.Width;
            int cy = img.Height;

            // Images whose sides are both 320 or less keep their size. For larger ones: 640x480 is
            // landscape, so cx=120 and cy=480*120/640=90. 400x800 has 400*0.75=300>120, so cx=120
            // and cy=240. 100x1000 falls to the last branch, so cy=75 and cx=100*75/1000=7.
            if (cx > 320 || cy > 320)
            {
                if (cx > cy)
                {
                    cx = 120;
                    cy = img.Height * cx / img.Width;
                }
                else if (cx * 0.75 > (double)120)
                {
                    cx = 120;
                    cy = img.Height * cx / img.Width;
                }
                else
                {
                    cy = (int)(cx * 0.75);
                    cx = img.Width * cy / img.Height;
                }

            }

            // GetThumbnailImage requires an abort delegate. This one always returns false, so the
            // thumbnail is never cancelled.
            Image.GetThumbnailImageAbort callb = new Image.GetThumbnailImageAbort(() => {
                return false;
            });

            Image img2 = img.GetThumbnailImage(cx, cy, callb, IntPtr.Zero);

            // The source image is released as soon as the thumbnail exists.
            img.Dispose();

            MemoryStream ms = new MemoryStream();

            // The thumbnail is encoded as PNG and copied out into an exact-length byte array.
            img2.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            byte[] imgData = new byte[ms.Length];
            ms.Seek(0, SeekOrigin.Begin);
            ms.Read(imgData, 0, imgData.Length);
            ms.Close();
            img2.Dispose();
            ms.Dispose();

            // The save helpers below read rawData and the size fields from the message, so these
            // must be set before the calls.
            msg.rawData = imgData;
            msg.ImgHeight = cy;
            msg.ImgWidth = cx;

            msg.commonFileName = WXMediaUtil.saveSmallImage2File(msg, me);

            msg.orgImageFileName = WXMediaUtil.saveBigImage2File(msg, me);
            // If the big-image save left no file, the original file is copied to that path when it
            // still exists. File.Copy throws if the source disappeared after the check, and
            // nothing here catches that.
            if (!File.Exists(msg.orgImageFileName))
            {
                if (File.Exists(msg.FileName))
                {
                    File.Copy(msg.FileName, msg.orgImageFileName);
                }
            }

            // Image bytes are released once both files are written.
            imgData = null;
            msg.rawData = null;
            msg.orgRawData = null;
        }

        /// <summary>
        /// Uploads the message's file in a single multipart POST and returns the parsed reply,
        /// which carries BaseResponse, MediaId and StartPos. It returns null on any missing
        /// precondition or failure, and clears the message's raw byte fields after an upload
        /// attempt.
        /// </summary>
        private JObject uploadMedia(WXMsgImage msg)
        {
            if (msg == null || msg.FileName == null)
            {
                return null;
            }

            // The webwx_data_ticket cookie is required; it is also sent as a form field.
            Cookie webwx_data_ticket = GetCookie("webwx_data_ticket", cookies);
            if (webwx_data_ticket == null)
            {
                return null;
            }
            // The file at orgImageFileName must exist even when its bytes are already in memory,
            // or nothing is uploaded.
            if (!File.Exists(msg.orgImageFileName))
            {
                return null;
            }
            byte[] imgData = null;
            try
            {
                // Bytes read from disk are kept on the message and also set FileSize. Bytes
                // already in memory are used with the FileSize already on the message.
                if (msg.orgRawData == null)
                {
                    imgData = File.ReadAllBytes(msg.orgImageFileName);
                    msg.FileSize = imgData.Length;
                    msg.orgRawData = imgData;
                }
                else
                {
                    imgData = msg.orgRawData;
                }
            }
            catch (Exception)
            {
                return null;
            }

            if (imgData == null)
            {
                return null;
            }

            // Without a session (sid or uin missing) nothing is uploaded.
            if (sid == null || uin == null)
            {
                return null;
            }

            // The BaseRequest is built fresh here rather than taken from the cached baseRequest().
            JObject jInfo = new JObject();

            jInfo.Add("DeviceID", mDeviceID);
            jInfo.Add("Sid", sid);
            jInfo.Add("Skey", skey);
            jInfo.Add("Uin", uin);

            JObject jBaseRequest = new JObject();

            jBaseRequest.Add("UploadType", 2);

            jBaseRequest.Add("BaseRequest", jInfo);

            // The client media id is only the current millisecond within the second, a value from
            // 0 to 999.
            jBaseRequest.Add("ClientMediaId", DateTime.Now.Millisecond);
            // TotalLen and DataLen are both the whole file and StartPos is 0, so the file goes in
            // one piece.
            jBaseRequest.Add("TotalLen", msg.FileSize);
            jBaseRequest.Add("StartPos", 0);
            jBaseRequest.Add("DataLen", msg.FileSize);
            jBaseRequest.Add("MediaType", 4);

            // Document uploads also name sender and receiver and carry an uppercase hex MD5 of the
            // bytes.
            if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                jBaseRequest.Add("FromUserName", msg.From);
                jBaseRequest.Add("ToUserName", msg.To);
                jBaseRequest.Add("FileMd5", GetMD5Hash(imgData));
            }

            String strDate2 = DateTime.Now + "";

            String fileName = msg.FileName;
            // Only the part after the last backslash is sent as the name. For example,
            // "C:\docs\a.pdf" becomes "a.pdf".
            int n = fileName.LastIndexOf("\\");
            if (n > 0)
            {
                fileName = fileName.Substring(n + 1);
            }
            // Each entry becomes one text part of the multipart body, written before the file
            // part.
            Dictionary<String, String> data = new Dictionary<string, string>();
            data.Add("id", "WU_FILE_0");
            data.Add("name", fileName);
            data.Add("type", "application/octet-stream");
            data.Add("lastModified", strDate2);
            if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                data.Add("mediatype", "doc");
            }
            else
            { 
               data.Add("mediatype", "pic");
            }
            data.Add("uploadmediarequest",
                jBaseRequest.ToString(Formatting.None));
            data.Add("webwx_data_ticket", webwx_data_ticket.Value);
            data.Add("pass_ticket", passTicket);
            data.Add("size", msg.FileSize + "");

            String url = _uploadmedia_url;

            try
            {
                // The request comes from the service with the shared cookies. The Origin and
                // Referer headers below point at the chat host.
                HttpWebRequest request = mService.create(url, cookies, "post", WX_HTTP_HOST);
                request.Headers.Add("Origin", WX_HTTP_HOST);
                request.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";

                request.KeepAlive = true;
                // The Host header is the file host, matching the URL that changeWXHost built on
                // that host.
                request.Host = mService.wx_file_host;
                request.Referer = WX_HTTP_HOST + "/";
                string newLine = "\r\n";
                // A GUID without dashes, 32 hex characters, is the part boundary.
                string boundary = Guid.NewGuid().ToString().Replace("-", "");
                request.ContentType = "multipart/form-data; boundary=" + boundary;

                JObject jResponse = null;
               

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (StreamWriter writer = new StreamWriter(memoryStream))
                    {
                        foreach (String key in data.Keys)
                        {
                            writer.Write("--" + boundary + newLine);
                            writer.Write("Content-Disposition: form-data; name=\"{0}\"{1}{1}", key, newLine);
                            writer.Write(data[key] + newLine);
                        }
                        writer.Write("--" + boundary + newLine);
                        writer.Write("Content-Disposition: form-data; name=\"filename\"; filename=\"{0}\"{1}", fileName, newLine);

                        if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
                        {
                            writer.Write("Content-Type: application/octet-stream" + newLine + newLine);
                        }
                        else
                        {
                            writer.Write("Content-Type: image/jpg" + newLine + newLine);
                        }
                        // StreamWriter buffers text, so it is flushed here before the raw bytes go
                        // straight into the MemoryStream. Without the flush, the part headers
                        // would land after the file bytes.
                        writer.Flush();
                        memoryStream.Write(imgData, 0, imgData.Length);
                        writer.Write(newLine);
                        writer.Write("--" + boundary + newLine);
                        // The second flush pushes the closing boundary text into the stream before
                        // it is copied out.
                        writer.Flush();

                        using (Stream s = request.GetRequestStream())
                        {
                            memoryStream.WriteTo(s);
                            memoryStream.Close();
                        }

                        // The reply is read through the service. A null reply returns null from
                        // inside the using block, which skips the clearing of raw data below.
                        byte[] buf = mService.readResponseByRequest(request);

                        if (buf == null) return null;
                        String json = System.Text.Encoding.UTF8.GetString(buf);
                        jResponse = JsonConvert.DeserializeObject<JObject>(json);

                    }
                }
                // In-memory bytes are dropped once the upload has a reply.
                msg.rawData = null;
                msg.orgRawData = null;
                return jResponse;
            }
            catch (Exception)
            {

            }
            msg.rawData = null;
            msg.orgRawData = null;

            return null;
        }

        /// <summary>
        /// 获取图片信息
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="skey"></param>
        /// <param name="bThundImg"></param>
        /// <returns></returns>
        public Image GetImg(String msgId, String skey, bool bThundImg)
        {
            // Downloads the raw image and decodes it through WXMediaUtil.
            byte[] buf = GetImgRaw(msgId, skey, bThundImg);
            return WXMediaUtil.fromBytes(buf, null);
        }

        /// <summary>
        /// Downloads a received image by message id. With bThundImg set, "&amp;type=slave" asks for
        /// the thumbnail.
        /// </summary>
        public byte[] GetImgRaw(String msgId, String skey, bool bThundImg)
        {
            String url = _getimgmsg_url + "?MsgID=" + msgId + "&skey=" + skey;
            if (bThundImg)
            {
                url = url + "&type=slave";
            }

            // A dedicated service call sends the cookies and the chat host, not the plain getb.
            byte[] buf = mService.SendGetImageRequest(url, cookies, WX_HTTP_HOST);

            return buf;
        }

        public byte[] GetVideoRaw(WXMsg msg, String skey, bool bThundImg)
        {
            // The message must be a WXMsgVideo, because its length is read below.
            WXMsgVideo vedioMsg = msg as WXMsgVideo;
            String url = _video_url + "?msgid=" + msg.MsgId + "&skey=" + this.skey;

            // A status notice with sender and receiver swapped is posted before the download.
            getVideoDate1(msg.From, msg.To);

            // The expected length from the video message goes to the service with the request.
            byte[] buf = mService.SendGetVideoRequest(url, vedioMsg.length, cookies, WX_HTTP_HOST);

            return buf;
        }

        /// <summary>
        /// Builds the same URL as GetImgRaw without fetching it.
        /// </summary>
        public String CreateImageUrl(String msgId, String skey, bool bThundImg)
        {
            String url = _getimgmsg_url + "?MsgID=" + msgId + "&skey=" + skey;
            if (bThundImg)
            {
                url = url + "&type=slave";
            }
            return url;
        }
        public String CreateViderUrl(String msgId, String skey, bool bThundImg)
        {
            String url = _video_url + "?msgid=" + msgId + "&skey=" + skey;
            return url;
        }
        /// <summary>
        /// Same endpoint as CreateImageUrl, but the flag adds "&amp;type=big".
        /// </summary>
        public String CreateAutomationUrl(String msgId, String skey, bool bThundImg)
        {
            String url = _getimgmsg_url + "?MsgID=" + msgId + "&skey=" + skey;
            if (bThundImg)
            {
                url = url + "&type=big";
            }
            return url;
        }
        /// <summary>
        /// GETs a voice message by id through the voice endpoint.
        /// </summary>
        public byte[] GetRawMedia(String msgId, String skey)
        {
            String url = _getvoicemsg_url + "?MsgID=" + msgId + "&skey=" + skey;

            return getb(url);
        }
        public String CreateAudioUrl(String msgId, String key)
        {
            String url = _getvoicemsg_url + "?MsgID=" + msgId + "&skey=" + skey;
            return url;
        }
        //
        // 备注信息
        //
        public int changeRemark(WXUser user, String strNewRemark)
        {
            // Sets a friend's remark name through the oplog endpoint with CmdId 2. It returns 0
            // only when Ret is 0 and -1 otherwise, logging the nickname and new remark on each
            // failure path.
            JObject jInfo = new JObject();

            jInfo.Add("DeviceID", mDeviceID);
            jInfo.Add("Sid", sid);
            jInfo.Add("Skey", skey);
            jInfo.Add("Uin", uin);

            JObject jRemark = new JObject()
            {
                {"UserName", user.UserName},
                {"CmdId", 2},
                {"RemarkName" , strNewRemark},
                {"BaseRequest" , jInfo}
            };

            String param = jRemark.ToString(Formatting.None, null);

            // The pass ticket is URL-escaped here.
            String url = _change_remark_url + "?lang=zh_CN&pass_ticket=" + Uri.EscapeDataString(passTicket);
            byte[] buf = null;
            try
            {
                // Only the post is guarded. A reply that parses without BaseResponse throws from
                // the indexer below.
                buf = post(url, param);
            }
            catch (Exception e)
            {
                AppLog.log("changeRemark FAILED: " + user.NickName + ",newRemark=" + strNewRemark, e);
            }
            if (buf == null || buf.Length == 0)
            {
                AppLog.log("changeRemark FAILED-: " + user.NickName + ",newRemark=" + strNewRemark);
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            JObject jo = JsonConvert.DeserializeObject<JObject>(json);
            int ret = jo["BaseResponse"]["Ret"].Value<int>();

            if (ret == 0)
            {
                return 0;
            }
            else
            {
                AppLog.log("changeRemark FAILED-0: " + user.NickName + ",newRemark=" + strNewRemark);
            }

            return -1;
        }

        /// <summary>
        /// Forwards to getGroupInfo and returns its result.
        /// </summary>
        public int getGroupMember(WeixinGroupMembersInfo user, string groupUserName)
        {
            int r = -1;
            r = getGroupInfo(user, groupUserName);
            return r;
        }

        /// <summary>
        /// Posts a statistics report with Count 0 and logs the reply text. An empty reply is
        /// ignored.
        /// </summary>
        public void WxReport()
        {
            JObject jMessage = new JObject();
            jMessage.Add("BaseRequest", new JObject());

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;
            jMessage["Count"] = 0;
            jMessage["List"] = "[]";

            String param = jMessage.ToString(Formatting.None);

            byte[] buf = post(_wx_report_url, param);

            if (buf == null)
            {
                return;
            }

            String rst = System.Text.Encoding.UTF8.GetString(buf);
            onLogMessage(rst);
        }
        //
        // 备注
        //
        public int updateRemarkByUI(WXUser friend, String strNewRemark)
        {
            // Any negative result from changeRemark becomes -1 without changing the local user.
            int r = changeRemark(friend, strNewRemark);
            if (r < 0)
            {
                return -1;
            }

            // The local remark is changed only after the server accepts it.
            friend.RemarkName = strNewRemark;

            return 0;
        }

        /// <summary>
        /// 根据成员的userName获取指定成员信息
        /// </summary>
        /// <param name="argsUserName"></param>
        /// <returns></returns>
        public JObject wxbatchGetContactsByUserName(String[] argsUserName)
        {
            // Fetches several contacts in one batch request and returns the parsed reply, or null
            // on an empty reply.
            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
            JObject jLabels = new JObject();
            JArray jBaseRequestList = new JArray();

            jLabels.Add("BaseRequest", new JObject());

            jLabels["BaseRequest"]["Uin"] = uin;
            jLabels["BaseRequest"]["Sid"] = sid;
            jLabels["BaseRequest"]["Skey"] = skey;
            jLabels["BaseRequest"]["DeviceID"] = mDeviceID;

            // Count always equals the number of names, which is also the number of List entries
            // built below.
            jLabels["Count"] = argsUserName.Length;

            foreach (String name in argsUserName)
            {
                JObject jmember = new JObject();
                jmember["UserName"] = name;
                // Each entry carries an empty ChatRoomId, which getGroupInfo fills for group
                // members.
                jmember["ChatRoomId"] = "";

                jBaseRequestList.Add(jmember);
            }

            jLabels.Add("List", jBaseRequestList);

            String param = jLabels.ToString(Formatting.None);
            // Same batch endpoint as getGroupInfo, with the pass ticket URL-escaped.
            byte[] buf = post(_groupHead + r + "&pass_ticket=" + Uri.EscapeDataString(passTicket), param);
            if (buf == null || buf.Length == 0)
            {
                return null;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);
            jLabels = JsonConvert.DeserializeObject<JObject>(json);

            return jLabels;
        }

        /// <summary>
        /// Collects the UserName of each user and runs one batch lookup. A null or empty list
        /// returns null without a request.
        /// </summary>
        public JObject wxbatchGetContacts(List<WXUser> uGroupChatRoom)
        {
            if (uGroupChatRoom == null || uGroupChatRoom.Count == 0)
            {
                return null;
            }

            String[] uNames = new String[uGroupChatRoom.Count];
            int nIdx = 0;

            foreach (WXUser u in uGroupChatRoom)
            {
                uNames[nIdx] = u.UserName;
                ++nIdx;
            }

            JObject jResult = wxbatchGetContactsByUserName(uNames);
            uNames = null;

            return jResult;
        }

        /// <summary>
        /// Downloads a group head image from a path relative to the chat host.
        /// </summary>
        public byte[] GetGroupInfoData(String headImgUrl)
        {
            if (headImgUrl == null)
            {
                return null;
            }
            // Paths shorter than 16 characters are treated as unusable and return null.
            if (headImgUrl == null || headImgUrl.Length < 16)
            {
                return null;
            }

            byte[] buf = getb(WX_HTTP_HOST + headImgUrl);

            return buf;
        }

        /// <summary>
        /// Posts a Code 1 status notice with From and To swapped, retrying up to three times.
        /// GetVideoRaw calls it before a video download, and the reply text is discarded.
        /// </summary>
        public void getVideoDate1(string fromUserName, string toUserName)
        {
            String url = _webwx_status_notify_url;

            url = url + "?pass_ticket=" + passTicket + "&lang=en_GB";
            JObject jMessage = new JObject();

            jMessage.Add("BaseRequest", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;

            jMessage["Code"] = 1;
            jMessage["FromUserName"] = toUserName;
            jMessage["ToUserName"] = fromUserName;
            jMessage["ClientMsgId"] = r;

            String result = "";
            byte[] buf = null;
            for (int i = 0; i < 3; i++)
            {
                buf = post(url, jMessage.ToString(Formatting.None));

                if (buf != null && buf.Length > 0)
                {
                    break;
                }
            }
            if (buf != null)
            {
                result = System.Text.Encoding.UTF8.GetString(buf);
            }
        }

        /// <summary>
        /// Builds a file download URL. The file name is URL-encoded, the sender, media id and
        /// current user's Uin come from the arguments, and the data ticket cookie is appended as
        /// "name=value".
        /// </summary>
        public String getDocumengUrl(WXMsgDoc msg, WXUser me)
        {
            String ticket = getWebwxDataTicket(cookies);
            // UrlEncode makes spaces "+" and escapes other reserved characters, so the name fits
            // in the query string.
            String str3 = System.Web.HttpUtility.UrlEncode(msg.FileName);

            String url = _document_url
                + "?sender=" + msg.From + "&mediaid=" + msg.MediaId + "&filename=" + str3
                + "&fromuser=" + me.Uin + "&pass_ticket=" + passTicket + "&" + ticket;

            return url;
        }

        /// <summary>
        /// Cookie.ToString gives "name=value", so the result can be appended as a query pair. The
        /// cookie must exist, because the ToString call is made without a null check.
        /// </summary>
        protected String getWebwxDataTicket(CookieContainer cook)
        {
            String ticket = GetCookie("webwx_data_ticket", cook).ToString();
            
            return ticket;
        }

        /// <summary>
        /// Sends a file as an app message. It uploads first when there is no MediaId, then posts
        /// XML naming the file, its length and the attachment id. It returns the server Ret or -1.
        /// </summary>
        private int sendDocumentMsg(WXMsgDoc msg)
        {
            if (msg == null)
            {
                return 0;
            }

            String fileName = null;
            int n = 0;
            int ret = 0;

            // Without an upload, the length in the XML is the message's FileSize.
            int start = msg.FileSize;
            if (msg.MediaId == null || msg.MediaId.Length == 0)
            {
                JObject jResp = uploadMedia(msg);
                if (jResp == null)
                {
                    return -1;
                }

                ret = jResp["BaseResponse"]["Ret"].Value<int>();
                msg.MediaId = jResp["MediaId"].Value<String>();

                if (ret != 0)
                {
                    if (msg.MediaId == null || msg.MediaId.Length == 0)
                    {
                        return ret;
                    }
                }

                // After an upload, the length in the XML is the StartPos from the upload reply.
                start = jResp["StartPos"].Value<int>();
            }

            // LastIndexOf returns -1 when there is no backslash, so Substring(0) keeps the whole
            // name.
            if (msg.FileName != null)
            {
                n = msg.FileName.LastIndexOf("\\");
                fileName = msg.FileName.Substring(n + 1);
            }

            // The message's FileName is replaced by the bare name, or null when it had none. This
            // persists on the message after the call.
            msg.FileName = fileName;

            String sfxFile = fileName;

            if (fileName != null && fileName.Length > 0)
            {
                // For example, "a.tar.gz" gives "gz". A name with no dot is used whole as the
                // extension.
                n = sfxFile.LastIndexOf('.');
                if (n != -1)
                {
                    sfxFile = sfxFile.Substring(n + 1);
                }
            }

            // Title, totallen, attachid and fileext are inserted as plain text into the XML. The
            // groupSendDocMsg helper builds the same XML.
            String content = "<appmsg appid='wxeb7ec651dd0aefa9' sdkver=''><title>" + fileName + "</title><des></des><action></action><type>6</type>"
                + "<content></content><url></url><lowurl></lowurl><appattach><totallen>" + (start) + "</totallen><attachid>" + msg.MediaId + "</attachid>"
                + "<fileext>" + sfxFile + "</fileext></appattach><extinfo></extinfo></appmsg>";

            JObject jMessage = new JObject();
            JArray jaPeng = new JArray();
            JObject jo = new JObject();

            jMessage.Add("BaseRequest", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;

            // Type 6 with the XML content is the document message kind.
            jo["Type"] = 6;
            jo["Content"] = content;
            jo["FromUserName"] = msg.From;
            jo["ToUserName"] = msg.To;
            jo["LocalID"] = r.ToString();
            jo["ClientMsgId"] = r.ToString();

            jMessage.Add("Msg", jo);

            // Scene 0 here; the group document sender uses 2.
            jMessage["Scene"] = 0;

            String param = "";

            if (sid != null && uin != null)
            {
                param = jMessage.ToString(Formatting.None);
                byte[] buf = post(_senddocument_url + "&lang=en_GB&pass_ticket=" + passTicket, param);

                if (buf == null || buf.Length == 0)
                {
                    return -1;
                }

                String json = System.Text.Encoding.UTF8.GetString(buf);

                jMessage = JsonConvert.DeserializeObject<JObject>(json);
                if (jMessage == null)
                {
                    return -1;
                }
                JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
                if (obj == null)
                {
                    return -1;
                }
                // An empty or missing MsgID in the reply leaves the message's earlier id
                // unchanged.
                String mid = JOUtil.get<String>(jMessage, "MsgID");
                if (mid != null && mid.Length > 0)
                {
                    msg.MsgId = mid;
                }
                String localID = JOUtil.get<String>(jMessage, "LocalID");

                ret = JOUtil.get<int>(obj, "Ret");

                return ret;
            }
            return -1;
        }

        /// <summary>
        /// Sends a friend request to one user (Opcode 2) with the card's verify text and an empty
        /// ticket, posted to the same verifyuser endpoint as sendVerMsg. It returns the server Ret
        /// or -1.
        /// </summary>
        private int sendCardMsg(WXMsgCard msg)
        {
            JObject jMessage = new JObject();

            JArray jArrayUserList = new JArray();
            JObject tmp = new JObject();


            jMessage.Add("BaseRequest", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;
            jMessage["Opcode"] = 2;
            jMessage["VerifyUserListSize"] = 1;

            tmp["Value"] = msg.Ver_UserName;
            tmp["VerifyUserTicket"] = "";

            jArrayUserList.Add(tmp);

            jMessage.Add("VerifyUserList", jArrayUserList);
            jMessage["VerifyContent"] = msg.card_VerText;
            jMessage["SceneListCount"] = 1;

            JArray jaPeng = new JArray();
            jaPeng.Add(33);

            jMessage["SceneList"] = jaPeng;
            jMessage["skey"] = skey;

            if (sid != null && uin != null)
            {
                r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
                String param = jMessage.ToString(Formatting.None);
                byte[] buf = post(_sendVer_url + r, param);

                if (buf == null || buf.Length == 0)
                {
                    return -1;
                }

                String json = System.Text.Encoding.UTF8.GetString(buf);

                jMessage = JsonConvert.DeserializeObject<JObject>(json);
                if (jMessage == null)
                {
                    return -1;
                }
                JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
                if (obj == null)
                {
                    return -1;
                }
                msg.MsgId = JOUtil.get<String>(jMessage, "MsgID");
                int ret = JOUtil.get<int>(obj, "Ret");

                return ret;
            }
            return -1;
        }
        /// <summary>
        /// Sends an emoticon by its MD5, with no upload. It returns the server Ret or -1.
        /// </summary>
        private int sendAutomationMsg(WXMsgAutomation msg)
        {
            if (msg == null)
            {
                return -1;
            }

            JObject jMessage = new JObject();
            jMessage.Add("BaseRequest", new JObject());
            jMessage.Add("Msg", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;
            jMessage["Msg"]["Type"] = msg.Type;
            jMessage["Msg"]["EmojiFlag"] = 2;
            jMessage["Msg"]["EMoticonMd5"] = msg.EMoticonMd5;
            jMessage["Msg"]["FromUserName"] = msg.From;
            jMessage["Msg"]["ToUserName"] = msg.To;
            jMessage["Msg"]["LocalID"] = r;
            jMessage["Msg"]["ClientMsgId"] = r;
            jMessage["Scene"] = 0;

            // The serialized Msg part of the request is stored back into msg.Msg before sending,
            // so the message keeps the exact body that was sent.
            msg.Msg = jMessage["Msg"].ToString(Formatting.None);

            if (sid != null && uin != null)
            {
                String param = jMessage.ToString(Formatting.None);
                byte[] buf = post(_send_automation_url, param);

                if (buf == null || buf.Length == 0)
                {
                    return -1;
                }

                String json = System.Text.Encoding.UTF8.GetString(buf);

                jMessage = JsonConvert.DeserializeObject<JObject>(json);
                if (jMessage == null)
                {
                    return -1;
                }
                JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
                if (obj == null)
                {
                    return -1;
                }
                msg.MsgId = JOUtil.get<String>(jMessage, "MsgID");
                int ret = JOUtil.get<int>(obj, "Ret");

                return ret;
            }
            return -1;
        }

        /// <summary>
        /// 修改群内成员备注
        /// </summary>
        /// <param name="strGroupUserName"></param>
        /// <param name="strNewRemarkName"></param>
        /// <returns></returns>
        public int changeGroupMemberRemarkName(String strGroupUserName, String strNewRemarkName)
        {
            // Remark change for a group through the oplog endpoint. The host and pass ticket are
            // filled into this template after the session check.
            string url = "{0}/cgi-bin/mmwebwx-bin/webwxoplog?lang=en_GB&pass_ticket={1}";

            if (sid == null || uin == null)
            {
                return -1;
            }

            JObject jMessage = new JObject();

            jMessage.Add("BaseRequest", new JObject());

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;
            // CmdId 2 is the same remark command changeRemark uses.
            jMessage["CmdId"] = 2;
            jMessage["RemarkName"] = strNewRemarkName;
            jMessage["UserName"] = strGroupUserName;

            String rurl = string.Format(url, WX_HTTP_HOST, passTicket);

            String param = jMessage.ToString(Formatting.None);

            byte[] buf = post(rurl, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jMessage = JsonConvert.DeserializeObject<JObject>(json);
            if (jMessage == null)
            {
                return -1;
            }
            JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
            if (obj == null)
            {
                return -1;
            }
            int ret = JOUtil.get<int>(obj, "Ret");

            return ret;
        }


        /// <summary>
        /// 加好友地址：https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxverifyuser
        /// </summary>
        /// <param name="strVerifyContent"></param>
        /// <param name="strFriendUserName"></param>
        /// <returns></returns>
        public int addGroupMemberVerify(String strVerifyContent, String strFriendUserName)
        {

            // Sends a friend request with custom verify text. It returns -1 without a session, and
            // otherwise the server Ret or -1.
            if (sid == null || uin == null)
            {
                return -1;
            }
            JArray jScene = new JArray();

            JObject jMessage = new JObject();

            jMessage.Add("BaseRequest", new JObject());

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;

            jMessage["Opcode"] = 2;
            jScene.Add(33);
            jMessage["SceneList"] = jScene;
            // Both counts are taken from the arrays, so they always match the entries sent.
            jMessage["SceneListCount"] = jScene.Count;
            jMessage["VerifyContent"] = strVerifyContent;
            JArray jVerifyUserList = new JArray();
            JObject jVerify = new JObject();

            jVerify["Value"] = strFriendUserName;
            jVerify["VerifyUserTicket"] = "";
            jVerifyUserList.Add(jVerify);

            jMessage["VerifyUserList"] = jVerifyUserList;
            jMessage["VerifyUserListSize"] = jVerifyUserList.Count;
            jMessage["skey"] = skey;

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            String param = jMessage.ToString(Formatting.None);
            byte[] buf = post(_sendVer_url + r + "&pass_ticket=" + Uri.EscapeDataString(passTicket), param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jMessage = JsonConvert.DeserializeObject<JObject>(json);
            if (jMessage == null)
            {
                return -1;
            }
            JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
            if (obj == null)
            {
                return -1;
            }
            int ret = JOUtil.get<int>(obj, "Ret");

            return ret;
        }

        /// <summary>
        /// 拉好友进群
        /// </summary>
        /// <param name="friendUserName"></param>
        /// <param name="groupUserName"></param>
        /// <returns></returns>
        public int sendAddGroup(String friendUserName, String groupUserName)
        {

            // Adds a member to a group. The member is passed as the plain AddMemberList string. It
            // returns the server Ret or -1.
            JObject jMessage = new JObject();
            jMessage["AddMemberList"] = friendUserName;
            jMessage["ChatRoomName"] = groupUserName;

            jMessage.Add("BaseRequest", new JObject());
            String param;

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;

            // Without a session, nothing is sent.
            if (sid != null && uin != null)
            {
                r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
                param = jMessage.ToString(Formatting.None);
                byte[] buf = post(_sendAddGroup_url, param);

                if (buf == null || buf.Length == 0)
                {
                    return -1;
                }

                String json = System.Text.Encoding.UTF8.GetString(buf);

                jMessage = JsonConvert.DeserializeObject<JObject>(json);
                if (jMessage == null)
                {
                    return -1;
                }
                JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
                if (obj == null)
                {
                    return -1;
                }
                int ret = JOUtil.get<int>(obj, "Ret");
                return ret;
            }
            return -1;
        }

        /// <summary>
        /// Creates a group with no topic from the given users and returns only the server Ret, not
        /// the new group's name.
        /// </summary>
        public int sendCreateGroup(List<WXUser> Lst)
        {
            JObject jMessage = new JObject();

            // MemberCount matches the MemberList built from the same list. A null list throws
            // here.
            jMessage["MemberCount"] = Lst.Count;

            JArray jArray = new JArray();
            foreach (WXUser i in Lst)
            {
                JObject j = new JObject();
                j["UserName"] = i.UserName;
                jArray.Add(j);
            }

            jMessage["MemberList"] = jArray;
            jMessage["Topic"] = "";
            jMessage.Add("BaseRequest", new JObject());

            String param;

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;

            r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
            param = jMessage.ToString(Formatting.None);
            byte[] buf = post(_createGroup_url + r + "&lang=en_GB&pass_ticket=" + passTicket, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jMessage = JsonConvert.DeserializeObject<JObject>(json);
            if (jMessage == null)
            {
                return -1;
            }
            JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
            if (obj == null)
            {
                return -1;
            }
            int ret = JOUtil.get<int>(obj, "Ret");

            return ret;
        }

        /// <summary>
        /// Renames a group to the user object's NickName, using its UserName as the room. It
        /// returns the server Ret or -1.
        /// </summary>
        public int modifyGroupNickName(WXUser group)
        {
            JObject jMessage = new JObject();

            jMessage["NewTopic"] = group.NickName;
            jMessage["ChatRoomName"] = @group.UserName;

            jMessage.Add("BaseRequest", new JObject());
            String param;

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;

            r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
            param = jMessage.ToString(Formatting.None);
            byte[] buf = post(_modifyGroupNickName_url, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jMessage = JsonConvert.DeserializeObject<JObject>(json);
            if (jMessage == null)
            {
                return -1;
            }
            JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
            if (obj == null)
            {
                return -1;
            }
            int ret = JOUtil.get<int>(obj, "Ret");

            return ret;
        }

        /// <summary>
        /// Read-only view of the scheme-qualified chat host that changeWXHost last set.
        /// </summary>
        public String wx_http_host
        {
            get
            {
                return WX_HTTP_HOST;
            }
        }

        /// <summary>
        /// Posts a Code 1 status notice from the account to the given chat. It returns silently
        /// without a session, and the reply is ignored.
        /// </summary>
        public void clearUnReadMessageCount(WXUser u)
        {
            if (sid == null || uin == null)
            {
                return;
            }
            
            JObject jMessage = new JObject();
            
            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
            
            jMessage.Add("BaseRequest", new JObject());
            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;
            jMessage["ClientMsgId"] = r;
            jMessage["Code"] = 1;
            jMessage["FromUserName"] = me.UserName;
            jMessage["ToUserName"] = u.UserName;
            
            String param = jMessage.ToString(Formatting.None);

            String url = _webwx_status_notify_url + "?pass_ticket=" + Uri.EscapeDataString(passTicket);
            post(url, param);
        }


        public void updateUserInfoModified(WXUser u)
        {
            /**
             * 不刷新默认头像的备注及昵称串
             */
            String alias = "";

            if (u.hasDefaultAlias)
            {
                return;
            }

            /**
             * 不是联系人不需要
             */
            if (u.UserName != null && u.UserName.Length > 0 && u.UserName[0] != '@')
            {
                return;
            }
            /**
             * 群的备注取其昵称
             */
            if (u.UserName.StartsWith("@@"))
            {
                // The RemarkName of a group becomes its NickName before the alias is built.
                u.RemarkName = u.NickName;
            }
            // String concatenation turns null parts into empty strings. For example, nickname "A",
            // remark null and signature "s" give "As".
            alias = u.NickName + u.RemarkName + u.Signature;
            u.Alias = alias;
            if (alias == null || alias.Length == 0)
            {
                return;
            }

            // The remark is written to the local database only when the combined alias is
            // non-empty.
            DBObjTransfer.updateRemark(u, u.RemarkName);
        }


        /// <summary>
        /// Pins or unpins a chat through oplog with CmdId 3, passing op and the remark name. It
        /// returns the server Ret or -1.
        /// </summary>
        public int setTop(String user_name, String strRemarkName, int op)
        {

            JObject jMessage = new JObject();

            jMessage["UserName"] = user_name;
            jMessage["CmdId"] = 3;
            jMessage["OP"] = op;//1是置顶，0是取消置顶
            jMessage["RemarkName"] = strRemarkName;

            jMessage.Add("BaseRequest", new JObject());
            String param;

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;

            r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);
            String url = String.Format("{0}?pass_ticket={1}", _top_url, passTicket);
            param = jMessage.ToString(Formatting.None);
            byte[] buf = post(url, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jMessage = JsonConvert.DeserializeObject<JObject>(json);
            if (jMessage == null)
            {
                return -1;
            }
            JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
            if (obj == null)
            {
                return -1;
            }
            int ret = JOUtil.get<int>(obj, "Ret");

            return ret;
        }

        /// <summary>
        /// Uploads an animation file as media, then posts it as a Type 47 emoticon with that
        /// MediaId. It returns the server Ret or -1.
        /// </summary>
        private int sendGifMessage(WXMsgAutomation msg)
        {
            if (msg == null || msg.Type != WXMsgDefine.WX_M_AUTOMATION)
            {
                return -1;
            }

            // The upload happens every time, even if the message already has a MediaId. A
            // WXMsgAutomation is passed where a WXMsgImage is expected, so the type converts
            // implicitly.
            JObject jResp = uploadMedia(msg);
            if (jResp == null)
            {
                return -1;
            }

            int ret = jResp["BaseResponse"]["Ret"].Value<int>();
            String mediaId = jResp["MediaId"].Value<String>();
            msg.MediaId = mediaId;

            // As in sendMessage, a nonzero Ret with a MediaId present still goes on to send.
            if (ret != 0)
            {
                if (mediaId == null || mediaId.Length == 0)
                {
                    return ret;
                }
            }

            if (msg.MediaId == null || msg.MediaId.Length == 0)
            {
                onLogMessage("send Gif file msg error:" + msg.FileName);
                return -1;
            }

            //
            // 发送动态表情消息
            //
            JObject jSandMsg = new JObject();
            jSandMsg.Add("BaseRequest", new JObject());
            jSandMsg.Add("Msg", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jSandMsg["BaseRequest"]["Uin"] = uin;
            jSandMsg["BaseRequest"]["Sid"] = sid;
            jSandMsg["BaseRequest"]["Skey"] = skey;
            jSandMsg["BaseRequest"]["DeviceID"] = mDeviceID;
            jSandMsg["Msg"]["Type"] = 47;
            jSandMsg["Msg"]["EmojiFlag"] = 2;
            jSandMsg["Msg"]["MediaId"] = mediaId;
            jSandMsg["Msg"]["FromUserName"] = msg.From;
            jSandMsg["Msg"]["ToUserName"] = msg.To;
            jSandMsg["Msg"]["LocalID"] = r;
            jSandMsg["Msg"]["ClientMsgId"] = r;

            jSandMsg["Scene"] = 0;

            String param = jSandMsg.ToString(Formatting.None, null);

            String url = _send_automation_url;
            byte[] buf = null;
            buf = post(url, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jSandMsg = JsonConvert.DeserializeObject<JObject>(json);

            try
            {
                msg.MsgId = JOUtil.get<String>(jSandMsg, "MsgID");
                ret = jSandMsg["BaseResponse"]["Ret"].Value<int>();
            }
            catch (Exception e)
            {
                onLogMessage("send iamge message:" + e.Message);
                return -1;
            }

            return ret;
        }

        /// <summary>
        /// Returns the MD5 of the bytes as 32 uppercase hex characters with the dashes removed, or
        /// "" for null or empty input.
        /// </summary>
        public static String GetMD5Hash(byte[] b)
        {
            if (b == null || b.Length == 0)
            {
                return "";
            }
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(b);

            return BitConverter.ToString(retVal).Replace("-", "");
        }

        /// <summary>
        /// Looks the cookie up through the service's jar and returns it, or whatever the service
        /// returns when there is none.
        /// </summary>
        public Cookie GetCookie(String name, CookieContainer cc)
        {
            return mService.GetCookie(name, cookies);
        }

        /// <summary>
        /// Revokes a sent message by server id in a given chat. Both arguments must be non-empty,
        /// or -1 is returned without a request.
        /// </summary>
        public int revokeMsg(String msg_id, String to_username)
        {
            if (msg_id == null || msg_id.Length == 0
                || to_username == null || to_username.Length == 0)
            {
                return -1;
            }

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            JObject jSandMsg = new JObject();
            jSandMsg.Add("BaseRequest", new JObject());
            jSandMsg["BaseRequest"]["Uin"] = uin;
            jSandMsg["BaseRequest"]["Sid"] = sid;
            jSandMsg["BaseRequest"]["Skey"] = skey;
            jSandMsg["BaseRequest"]["DeviceID"] = mDeviceID;
            // The server id is the MsgID that the send methods store on the message.
            jSandMsg["SvrMsgId"] = msg_id;
            jSandMsg["ToUserName"] = to_username;
            jSandMsg["ClientMsgId"] = r;

            String param = jSandMsg.ToString(Formatting.None, null);

            byte[] buf = post(_revoke_url, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jSandMsg = JsonConvert.DeserializeObject<JObject>(json);
            if (jSandMsg == null)
            {
                return -1;
            }
            JObject obj = JOUtil.get<JObject>(jSandMsg, "BaseResponse");
            if (obj == null)
            {
                return -1;
            }
            int ret = JOUtil.get<int>(obj, "Ret");

            return ret;
        }

        /// <summary>
        /// Removes a member from a group, given as the plain DelMemberList string. It returns the
        /// server Ret or -1.
        /// </summary>
        public int kickMember(String username, String group_username)
        {
            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            JObject jSandMsg = new JObject();
            jSandMsg["DelMemberList"] = username;
            jSandMsg["ChatRoomName"] = group_username;

            jSandMsg.Add("BaseRequest", new JObject());
            jSandMsg["BaseRequest"]["Uin"] = uin;
            jSandMsg["BaseRequest"]["Sid"] = sid;
            jSandMsg["BaseRequest"]["Skey"] = skey;
            jSandMsg["BaseRequest"]["DeviceID"] = mDeviceID;

            String param = jSandMsg.ToString(Formatting.None, null);

            byte[] buf = post(_kick_url, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jSandMsg = JsonConvert.DeserializeObject<JObject>(json);
            if (jSandMsg == null)
            {
                return -1;
            }
            JObject obj = JOUtil.get<JObject>(jSandMsg, "BaseResponse");
            if (obj == null)
            {
                return -1;
            }
            int ret = JOUtil.get<int>(obj, "Ret");

            return ret;
        }

        /// <summary>
        /// Forwards a received video by reposting its XML content with an empty MediaId. It returns
        /// the server Ret, or -1 when the target or content is unusable.
        /// </summary>
        public int sendVideoMsg(WXMsg msg)
        {
            int ret = -1;

            // The target must be a name starting with "@" and must not be the account itself.
            if (msg.To == null || !msg.To.StartsWith("@") || msg.To.Equals(me.UserName))
            {
                return ret;
            }
            if (msg.Content == null || msg.Content.Trim().Equals(""))
            {
                return ret;
            }

            // Content containing "@" carries a sender prefix that ends at the first "<br/>". For
            // example, "@abc:<br/><msg/>" becomes "<msg/>". With no "<br/>", or with one at
            // position 0, the message is not sent.
            if (msg.Content.Contains("@"))
            {
                int nPos = msg.Content.IndexOf("<br/>");
                if (nPos <= 0)
                {
                    return ret;
                }
                msg.Content = msg.Content.Substring(nPos + 5);
            }

            //
            // 发送视频消息
            //
            JObject jSandMsg = new JObject();
            jSandMsg.Add("BaseRequest", new JObject());
            jSandMsg.Add("Msg", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jSandMsg["BaseRequest"]["Uin"] = uin;
            jSandMsg["BaseRequest"]["Sid"] = sid;
            jSandMsg["BaseRequest"]["Skey"] = skey;
            jSandMsg["BaseRequest"]["DeviceID"] = mDeviceID;

            // Type 43 with an empty MediaId, and the HTML-decoded content so the XML is sent in
            // its raw form.
            jSandMsg["Msg"]["Type"] = 43;
            jSandMsg["Msg"]["MediaId"] = "";

            jSandMsg["Msg"]["Content"] = System.Web.HttpUtility.HtmlDecode(msg.Content);

            // The sender is always the logged-in user, whatever msg.From holds.
            jSandMsg["Msg"]["FromUserName"] = me.UserName;
            jSandMsg["Msg"]["ToUserName"] = msg.To;
            jSandMsg["Msg"]["LocalID"] = r;
            jSandMsg["Msg"]["ClientMsgId"] = r;

            jSandMsg["Scene"] = 2;

            String param = jSandMsg.ToString(Formatting.None, null);

            byte[] buf = post(_send_video_url, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jSandMsg = JsonConvert.DeserializeObject<JObject>(json);
            if (jSandMsg == null)
            {
                return -1;
            }
            JObject obj = JOUtil.get<JObject>(jSandMsg, "BaseResponse");
            if (obj == null)
            {
                return -1;
            }
            ret = JOUtil.get<int>(obj, "Ret");
            // A failure to read the MsgID is ignored, so the Ret already read is still returned.
            try
            {
                msg.MsgId = JOUtil.get<String>(jSandMsg, "MsgID");
            }
            catch (Exception)
            {

            }

            return ret;
        }


        /// <summary>
        /// Sends one message per recipient and returns how many succeeded. It fills sndOkLst with
        /// the contact ids that were sent and leaves the rest in failedIDList. Only msgLst[0]
        /// decides the kind, so the list must be non-empty and all of one kind; other kinds return
        /// 0.
        /// </summary>
        public int groupSendMsg(List<WXMsg> msgLst, List<int> sndOkLst, List<int> failedIDList)
        {
            // Indexing msgLst[0] throws on an empty list.
            if (msgLst[0].Type == WXMsgDefine.WX_M_TEXXT)
            {
                return groupSendTextMessage(msgLst, sndOkLst, failedIDList);
            }
            else if (msgLst[0].Type == WXMsgDefine.WX_M_SHARE_LINK || msgLst[0].Type == WXMsgDefine.WX_M_IMAGE)
            {
                WXMsgImage img = (WXMsgImage)msgLst[0];
                int n = img.FileName.LastIndexOf('.');
                if (n <= 0)
                {
                    return 0;
                }
                String sfx = img.FileName.Substring(n + 1);
                sfx = sfx.ToLower();
                if (sfx.Equals("png")
                    || sfx.Equals("bmp")
                    || sfx.Equals("jpg")
                    || sfx.Equals("jpeg"))
                {
                    return this.groupSendImageMessage(msgLst, sndOkLst, failedIDList);
                }
                else
                {
                    WXMsgDoc doc = (WXMsgDoc)img;
                    return this.groupSendDocMessage(msgLst, sndOkLst, failedIDList);
                }
            }
            return 0;
        }

        /// <summary>
        /// Uploads once through the first message and then sends the same MediaId to every other
        /// recipient. It returns the number of messages sent.
        /// </summary>
        private int groupSendImageMessage(List<WXMsg> msgLst, List<int> sndOkLst, List<int> failedIDList)
        {
            int ret = 0;
            if (msgLst == null || msgLst.Count == 0)
            {
                return 0;
            }

            String mediaId = null;

            // Every positive contact id starts out as failed and is moved to sndOkLst only after
            // its send succeeds.
            for (int n = 0; n < msgLst.Count; n++)
            {
                int rcontact_id = msgLst[n].Rcontact_id;
                if (rcontact_id > 0)
                {
                    failedIDList.Add(rcontact_id);
                }
            }

            for (int n = 0; n < msgLst.Count; n++)
            {
                WXMsgImage msg = (WXMsgImage)msgLst[n];
                // The first non-null MediaId found on the messages is reused for the rest.
                if (mediaId == null)
                {
                    mediaId = msg.MediaId;
                }

                msg.Time = DateTime.Now;
                // A first message without a MediaId goes through sendMessage, which uploads. If
                // that fails the loop stops, so all remaining ids stay failed.
                if (n == 0)
                {
                    if (mediaId == null || mediaId.Length == 0)
                    {
                        if (sendMessage(msg) != 0)
                        {
                            break;
                        }
                        mediaId = msg.MediaId;
                        ret++;

                        if (msg.Rcontact_id > 0)
                        {
                            failedIDList.Remove(msg.Rcontact_id);
                            sndOkLst.Add(msg.Rcontact_id);
                        }
                        continue;
                    }
                }

                // Every later message, and a first one that already had an id, gets the shared id
                // and is sent without an upload.
                msg.MediaId = mediaId;

                if (groupSendImageMessage(msg) == 0)
                {
                    ret++;

                    if (msg.Rcontact_id > 0)
                    {
                        failedIDList.Remove(msg.Rcontact_id);
                        sndOkLst.Add(msg.Rcontact_id);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends one image using an existing MediaId, with no upload. It returns -1 for a missing
        /// id or a non-image type, and otherwise the server Ret or -1.
        /// </summary>
        private int groupSendImageMessage(WXMsgImage msg)
        {
            if (msg == null)
            {
                return 0;
            }

            int ret = 0;

            String mediaId = msg.MediaId;

            if (mediaId == null || mediaId.Length == 0)
            {
                return -1;
            }
            if (msg.Type != WXMsgDefine.WX_M_IMAGE)
            {
                return -1;
            }

            //
            // 发送图片消息
            //
            JObject jSandMsg = new JObject();
            jSandMsg.Add("BaseRequest", new JObject());
            jSandMsg.Add("Msg", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jSandMsg["BaseRequest"]["Uin"] = uin;
            jSandMsg["BaseRequest"]["Sid"] = sid;
            jSandMsg["BaseRequest"]["Skey"] = skey;
            jSandMsg["BaseRequest"]["DeviceID"] = mDeviceID;

            jSandMsg["Msg"]["Type"] = 3;
            jSandMsg["Msg"]["MediaId"] = mediaId;

            jSandMsg["Msg"]["Content"] = "";

            jSandMsg["Msg"]["FromUserName"] = msg.From;
            jSandMsg["Msg"]["ToUserName"] = msg.To;
            // Ids are sent as strings here, while sendMessage sends the numeric clientId.
            jSandMsg["Msg"]["LocalID"] = r.ToString();
            jSandMsg["Msg"]["ClientMsgId"] = r.ToString();
            
            jSandMsg["Scene"] = 2;

            String param = jSandMsg.ToString(Formatting.None, null);

            String url = _sendimgmsg_url;
            byte[] buf = null;
            buf = post(url, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jSandMsg = JsonConvert.DeserializeObject<JObject>(json);

            try
            {
                msg.MsgId = JOUtil.get<String>(jSandMsg, "MsgID");
                ret = jSandMsg["BaseResponse"]["Ret"].Value<int>();
            }
            catch (Exception e)
            {
                onLogMessage("send iamge message:" + e.Message);
                return -1;
            }

            if (ret == 0)
            {
                // Each recipient's message also gets its own thumbnail and saved files on success.
                genThumbnailImage(msg);
                return 0;
            }

            return ret;
        }

        /// <summary>
        /// Sends the first text through SendTextMsg and the rest through the JObject-based sender.
        /// It returns the number sent and updates the two id lists.
        /// </summary>
        private int groupSendTextMessage(List<WXMsg> msgLst, List<int> sndOkLst, List<int> failedIDList)
        {
            int ret = 0;

            for (int n = 0; n < msgLst.Count; n++)
            {
                int rcontact_id = msgLst[n].Rcontact_id;
                if (rcontact_id > 0)
                {
                    failedIDList.Add(rcontact_id);
                }
            }
            for (int n = 0; n < msgLst.Count; n++)
            {
                WXMsg msg = (WXMsg)msgLst[n];

                msg.Time = DateTime.Now;
                if (n == 0)
                {
                    // If the first send fails, the loop stops and every id stays in failedIDList.
                    if (SendTextMsg(msg) != 0)
                    {
                        break;
                    }
                    ret++;
                    if (msg.Rcontact_id > 0)
                    {
                        failedIDList.Remove(msg.Rcontact_id);
                        sndOkLst.Add(msg.Rcontact_id);
                    }
                    continue;
                }

                // A later failure leaves that id failed but does not stop the loop.
                if (groupSendTextMessage(msg) == 0)
                {
                    ret++;
                    if (msg.Rcontact_id > 0)
                    {
                        failedIDList.Remove(msg.Rcontact_id);
                        sndOkLst.Add(msg.Rcontact_id);
                    }
                }
            }
            return ret;
        }

        private int groupSendTextMessage(WXMsg msg)
        {
            if (msg == null)
            {
                return 0;
            }

            int ret = 0;

            String content = msg.Msg;
            // Unlike SendTextMsg, no manual escaping follows. JObject serialization escapes
            // quotes, backslashes and control characters itself.
            content = replaceSpan(content);
            content = removeSpan(content);

            //
            // 发送文本消息
            //
            JObject jSandMsg = new JObject();
            jSandMsg.Add("BaseRequest", new JObject());
            jSandMsg.Add("Msg", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jSandMsg["BaseRequest"]["Uin"] = uin;
            jSandMsg["BaseRequest"]["Sid"] = sid;
            jSandMsg["BaseRequest"]["Skey"] = skey;
            jSandMsg["BaseRequest"]["DeviceID"] = mDeviceID;
            // Type 1 is fixed here instead of the message's own Type. Scene 2 is used for group
            // sends.
            jSandMsg["Msg"]["Type"] = 1;
            jSandMsg["Msg"]["Content"] = content;

            jSandMsg["Msg"]["FromUserName"] = msg.From;
            jSandMsg["Msg"]["ToUserName"] = msg.To;
            jSandMsg["Msg"]["LocalID"] = r;
            jSandMsg["Msg"]["ClientMsgId"] = r;
 
            jSandMsg["Scene"] = 2;

            String param = jSandMsg.ToString(Formatting.None, null);

            String url = _sendmsg_url + sid + "&lang=en_GB&pass_ticket=" + passTicket;
            byte[] buf = null;
            buf = post(url, param);

            if (buf == null || buf.Length == 0)
            {
                return -1;
            }

            String json = System.Text.Encoding.UTF8.GetString(buf);

            jSandMsg = JsonConvert.DeserializeObject<JObject>(json);

            try
            {
                msg.MsgId = JOUtil.get<String>(jSandMsg, "MsgID");
                ret = jSandMsg["BaseResponse"]["Ret"].Value<int>();
            }
            catch (Exception e)
            {
                onLogMessage("send iamge message:" + e.Message);
                return -1;
            }

            if (ret == 0)
            {
                return 0;
            }

            return ret;
        }

        /// <summary>
        /// Sends the first document through sendDocumentMsg, which may upload, and then reuses its
        /// MediaId for the others. It returns the number sent.
        /// </summary>
        private int groupSendDocMessage(List<WXMsg> msgLst, List<int> sndOkLst, List<int> failedIDList)
        {
            int ret = 0;
            String mediaId = "";
            for (int n = 0; n < msgLst.Count; n++)
            {
                int rcontact_id = msgLst[n].Rcontact_id;
                if (rcontact_id > 0)
                {
                    failedIDList.Add(rcontact_id);
                }
            }

            for (int n = 0; n < msgLst.Count; n++)
            {
                WXMsgDoc msg = (WXMsgDoc)msgLst[n];

                msg.Time = DateTime.Now;

                if (n == 0)
                {
                    // A failed first send stops the loop, so every id stays in failedIDList.
                    if (sendDocumentMsg(msg) != 0)
                    {
                        break;
                    }
                    mediaId = msg.MediaId;
                    ret++;
                    if (msgLst[n].Rcontact_id > 0)
                    {
                        failedIDList.Remove(msgLst[n].Rcontact_id);
                        sndOkLst.Add(msgLst[n].Rcontact_id);
                    }
                    continue;
                }
                else
                {
                    // Later recipients get the first message's MediaId and no upload.
                    msg.MediaId = mediaId;
                    if (groupSendDocMsg(msg) == 0)
                    {
                        ret++;
                        if (msgLst[n].Rcontact_id > 0)
                        {
                            failedIDList.Remove(msgLst[n].Rcontact_id);
                            sndOkLst.Add(msgLst[n].Rcontact_id);
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends a document app message for a MediaId that is already known, building the same XML
        /// as sendDocumentMsg but with Scene 2. It returns the server Ret or -1.
        /// </summary>
        private int groupSendDocMsg(WXMsgDoc msg)
        {
            if (msg == null)
            {
                return 0;
            }

            String fileName = null;
            int n = 0;
            int ret = 0;

            // The XML length is always the message's FileSize, because nothing is uploaded here.
            int start = msg.FileSize;
            if (msg.FileName != null)
            {
                n = msg.FileName.LastIndexOf("\\");
                // For example, "D:\f\r.xlsx" leaves "r.xlsx". The message's FileName is
                // overwritten with that bare name.
                fileName = msg.FileName.Substring(n + 1);
            }

            msg.FileName = fileName;

            String sfxFile = fileName;

            if (fileName != null && fileName.Length > 0)
            {
                n = sfxFile.LastIndexOf('.');
                if (n != -1)
                {
                    sfxFile = sfxFile.Substring(n + 1);
                }
            }

            String content = "<appmsg appid='wxeb7ec651dd0aefa9' sdkver=''><title>" + fileName + "</title><des></des><action></action><type>6</type>"
                + "<content></content><url></url><lowurl></lowurl><appattach><totallen>" + (start) + "</totallen><attachid>" + msg.MediaId + "</attachid>"
                + "<fileext>" + sfxFile + "</fileext></appattach><extinfo></extinfo></appmsg>";

            JObject jMessage = new JObject();
            JArray jaPeng = new JArray();
            JObject jo = new JObject();

            jMessage.Add("BaseRequest", new JObject());

            long r = (long)(DateTime.Now.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds);

            jMessage["BaseRequest"]["Uin"] = uin;
            jMessage["BaseRequest"]["Sid"] = sid;
            jMessage["BaseRequest"]["Skey"] = skey;
            jMessage["BaseRequest"]["DeviceID"] = mDeviceID;

            jo["Type"] = 6;
            jo["Content"] = content;
            jo["FromUserName"] = msg.From;
            jo["ToUserName"] = msg.To;
            jo["LocalID"] = r.ToString();
            jo["ClientMsgId"] = r.ToString();

            jMessage.Add("Msg", jo);

            jMessage["Scene"] = 2;

            String param = "";

            if (sid != null && uin != null)
            {
                param = jMessage.ToString(Formatting.None);
                byte[] buf = post(_senddocument_url + "&lang=en_GB&pass_ticket=" + passTicket, param);

                if (buf == null || buf.Length == 0)
                {
                    return -1;
                }

                String json = System.Text.Encoding.UTF8.GetString(buf);

                jMessage = JsonConvert.DeserializeObject<JObject>(json);
                if (jMessage == null)
                {
                    return -1;
                }
                JObject obj = JOUtil.get<JObject>(jMessage, "BaseResponse");
                if (obj == null)
                {
                    return -1;
                }
                String mid = JOUtil.get<String>(jMessage, "MsgID");
                if (mid != null && mid.Length > 0)
                {
                    msg.MsgId = mid;
                }
                String localID = JOUtil.get<String>(jMessage, "LocalID");

                ret = JOUtil.get<int>(obj, "Ret");

                return ret;
            }
            return -1;
        }

        /// <summary>
        /// Replaces each emoji span with the character named by its hex key and copies all other
        /// text unchanged. A null input throws at Matches.
        /// </summary>
        private static String replaceSpan(String strText)
        {
            StringBuilder sb = new StringBuilder();

            // Matches spans such as <span class="emoji emoji1f600"></span>, capturing the word
            // characters after "emoji" as the key.
            String pattern = "<span class=\\\"emoji emoji(?<key>\\w+?)\\\"></span>";
            System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.Multiline;
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern, options);

            System.Text.RegularExpressions.MatchCollection matches = regex.Matches(strText);
            int nCur = 0;
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                if (match.Success)
                {
                    String allStr = match.Groups[0].Value;
                    String cvKey = match.Groups["key"].Value;

                    // Copies any plain text between the previous match and this one.
                    if (match.Groups[0].Index - nCur > 0)
                    {
                        String dString = strText.Substring(nCur, match.Groups[0].Index - nCur);
                        sb.Append(dString);
                    }
                    if( cvKey != null && cvKey.Length > 0)
                    {
                        String cod = ToUnicode(cvKey);
                        sb.Append(cod);
                    }
                    // The cursor moves past the whole span, so the span's markup is never copied.
                    nCur = match.Groups[0].Index + match.Groups[0].Value.Length;
                }
            }

            // Copies whatever follows the last span, or the whole string when there were no
            // matches.
            if (nCur < strText.Length)
            {
                sb.Append(strText.Substring(nCur));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Removes every remaining span element with its inner text. Null or whitespace-only input
        /// gives an empty string, and text with no "&lt;span" is returned unchanged.
        /// </summary>
        private static String removeSpan(String str)
        {
            String strText = "";
            if (str == null || str.Trim().Equals(""))
            {
                return strText;
            }

            if (str.IndexOf("<span") < 0)
            {
                return str;
            }

            // The non-greedy .*? ends each removal at the nearest "</span>", so two spans in a row
            // are removed separately with the text between them kept.
            strText = System.Text.RegularExpressions.Regex.Replace(str, "<span[^>]*?>.*?</span>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            return strText;
        }

        private static String replaceSpecialText(String text)
        {
            String new_s = text;

            // Backslashes are doubled before quotes are escaped. In the other order, the backslash
            // added before each quote would be doubled as well. Example: a"b becomes a\"b, and a\b
            // becomes a\\b. Line breaks and tabs become their JSON escapes, which a string may not
            // hold as they are.
            new_s = new_s.Replace("\\", "\\\\");

            new_s = new_s.Replace("\"", "\\\"");

            new_s = new_s.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");

            return new_s;
        }


        /// <summary>
        /// Turns a hex code point key into a string. Keys joined by "-" are converted token by
        /// token. A single key goes through Char.ConvertFromUtf32, which throws for values outside
        /// the Unicode range or in the surrogate range.
        /// </summary>
        internal static String ToUnicode(string codepoint) {  
            if (codepoint.Contains('-'))  
            {  
                var tokens = codepoint.Split('-');  
                var surrogates = new string[tokens.Length];  
                var decimals = new char[tokens.Length];  
                for (var i = 0; i < tokens.Length; i++) {  
                    var y = Convert.ToInt32(tokens[i], 16);  
                    // Code points above the BMP become a surrogate pair. For 0x1F600: 0xF600/0x400
                    // = 61 gives H = 0xD83D, and 0xF600 % 0x400 = 0x200 gives L = 0xDE00.
                    if (y >= 0x10000 && y <= 0x10FFFF) {
                        var H = (int)Math.Floor((Decimal)(y - 0x10000)/0x400) + 0xD800;
                        var L = ((y - 0x10000) % 0x400) + 0xDC00;
                        surrogates[i] = new string(new char[] { (char)H, (char)L }); 
                    } else
                    { 
                        decimals[i] = (char)y;
                    } 
                }  
                // If any token produced a surrogate pair, the pairs are joined. Otherwise the
                // tokens are joined as single characters, so "0023-20e3" gives "#" followed by
                // U+20E3.
                if (surrogates.Any(x => x != null))  
                    return String.Concat(surrogates);  
                else   
                    return new string(decimals);  
            }  
            else   
            {  
                // For example, "263a" gives the one-character string for U+263A. Non-hex input
                // makes Convert.ToInt32 throw.
                int y = Convert.ToInt32(codepoint, 16);  
                return Char.ConvertFromUtf32(y);  
            }  
        } 

    }
}
