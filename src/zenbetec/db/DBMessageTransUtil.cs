/*
 * Converts chat messages between the stored row form, WeixinMessageInfo, and the in-memory WXMsg
 * class family in both directions, and also loads a single row by message id and uin. Reading
 * picks a WXMsg subclass from msg_type, fills that subclass's media fields, and then copies the
 * fields shared by every type. Writing copies the shared fields first, then casts to the subclass
 * that Type names and copies its media fields. The create time is stored as a "yyyy-MM-dd
 * HH:mm:ss" string written by transfer2MsgInfo and parsed back by tranferMsgInfo2Msg.
 */
using System;
using com.solvetec.crm.bean;
using com.solvetec.crm.objs;
using ChatCore.utils;

namespace zenbetec.db
{
    /// <summary>
    /// Holds only static helpers and keeps no state between calls.
    /// </summary>
    class DBMessageTransUtil
    {
        /// <summary>
        /// Loads the row through the database accessor and hands it to WXMsgTransferUtils.inf2Msg,
        /// not to tranferMsgInfo2Msg in this class.
        /// </summary>
        public static WXMsg getMsgByUinMsgId(String msg_id, String uin)
        {
            // The accessor's get fills an object that is passed in, so the object has to exist
            // before the call.
            WeixinMessageInfo info = new WeixinMessageInfo();
            WeChatDB.IMsgAdd op = WeChatDB.WeChatDBApp.getMsgAdd();
            op.get(msg_id, uin, info);
            if (info == null)
                return null;
            return WXMsgTransferUtils.inf2Msg(info);
        }
        /**
         * 把信息数据库的对象转换成消息对象
         * @param info
         * @return
         */
        public static WXMsg tranferMsgInfo2Msg(WeixinMessageInfo info)
        {
            // Stays null unless a branch below matches msg_type, and for any other type code the
            // method returns null at the check after the chain.
            WXMsg msg = null;
            // Plain text needs no subclass, and the row content goes into both Content and Msg.
            if (info.msg_type == WXMsgDefine.WX_M_TEXXT)
            {
                msg = new WXMsg();
                msg.Content = info.content;
                msg.Msg = info.content;
            }
            else if (info.msg_type == WXMsgDefine.WX_M_IMAGE)
            {
                // Image rows copy only the image and file fields, with no play or voice lengths.
                msg = new WXMsgImage
                {
                    MediaId = info.media_id,
                    FileName = info.file_name,
                    FileSize = info.file_size,
                    ImgStatus = info.img_status,
                    Status = info.status,
                    Url = info.url,
                    ImgHeight = info.img_height,
                    ImgWidth = info.img_width
                };
            }
            else if (info.msg_type == WXMsgDefine.WX_M_AUTOMATION)
            {
                // Takes the same fields as an image plus PlayLength.
                msg = new WXMsgAutomation
                {
                    MediaId = info.media_id,
                    FileName = info.file_name,
                    FileSize = info.file_size,
                    ImgStatus = info.img_status,
                    Status = info.status,
                    Url = info.url,
                    ImgHeight = info.img_height,
                    ImgWidth = info.img_width,
                    PlayLength = info.play_length
                };
            }
            else if (info.msg_type == WXMsgDefine.WX_M_AUDIO)
            {
                // Takes the same fields as the automation case plus VoiceLength.
                msg = new WXMsgAudio
                {
                    MediaId = info.media_id,
                    FileName = info.file_name,
                    FileSize = info.file_size,
                    ImgStatus = info.img_status,
                    Status = info.status,
                    Url = info.url,
                    ImgHeight = info.img_height,
                    ImgWidth = info.img_width,
                    PlayLength = info.play_length,
                    VoiceLength = info.voice_length
                };
            }
            else if (info.msg_type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                // Built in a local variable so Msg can be set on it before it is assigned to msg,
                // and AppMsgType is kept so the document subtype can be told apart.
                WXMsgDoc wxMsg = new WXMsgDoc
                {
                    MediaId = info.media_id,
                    FileName = info.file_name,
                    FileSize = info.file_size,
                    ImgStatus = info.img_status,
                    Status = info.status,
                    Url = info.url,
                    ImgHeight = info.img_height,
                    ImgWidth = info.img_width,
                    PlayLength = info.play_length,
                    VoiceLength = info.voice_length,
                    AppMsgType = info.app_msg_type
                };
                if (info.app_msg_type == WXMsgDefine.WX_APP_MSG_DOCUMENT)
                {
                    // A directs value of 0 picks the send label, and any other value picks the
                    // receive label.
                    if (info.directs == 0)
                        wxMsg.Msg = "发送文件  ：" + info.file_name;
                    else
                        wxMsg.Msg = "接收文件  ：" + info.file_name;
                }
                msg = wxMsg;
            }
            else if (info.msg_type == WXMsgDefine.WX_M_VIDEO
                || info.msg_type == WXMsgDefine.WX_M_VIDEO_CHAT)
            {
                // Both video type codes produce a WXMsgVideo, and because Type is later set from
                // msg_type the two codes still differ after conversion.
                msg = new WXMsgVideo
                {
                    MediaId = info.media_id,
                    FileName = info.file_name,
                    FileSize = info.file_size,
                    ImgStatus = info.img_status,
                    Status = info.status,
                    Url = info.url,
                    ImgHeight = info.img_height,
                    ImgWidth = info.img_width,
                    PlayLength = info.play_length,
                    VoiceLength = info.voice_length
                };
            }
            else if (info.msg_type == WXMsgDefine.WX_M_POSITION)
            {
                // A location copies only media id, content and url, and createContent receives the
                // raw content after the initializer has already set Msg and Url.
                WXMsgLocation loc = new WXMsgLocation
                {
                    MediaId = info.media_id,
                    Msg = info.content,
                    Url = info.url
                };
                loc.createContent(info.content);
                msg = loc;
            }
            if (msg == null)
                return null;
            // These shared fields are set after the branch chain, so they apply to whichever
            // subclass was built.
            msg.clientId = 0;
            msg.directs = info.directs;
            msg.From = info.from_username;
            msg.To = info.to_username;
            // A null or empty create_time leaves Time as it is, and a string that DateTime.Parse
            // rejects is swallowed, so a bad time never stops the conversion.
            if (info.create_time != null && info.create_time.Length > 0)
            {
                try { msg.Time = DateTime.Parse(info.create_time); }
                catch (Exception) { }
            }
            msg.Rcontact_id = info.rcontact_id;
            msg.MsgId = info.msg_id;
            msg.Msg = info.content;
            msg.Group_id = info.group_id;
            msg.User_id = info.user_id;
            msg.UIN = info.uin;
            msg.from_group_member_show_name = info.from_group_member_show_name;
            msg.from_group_member_uin = info.from_group_member_uin;
            msg.Type = info.msg_type;
            // db_id takes the row's own id, which is a separate value from MsgId.
            msg.db_id = info.id;
            return msg;
        }
        /**
        * 把对象转换成数据库的对象,不管要不要入库，全部都转换
        */
        public static WeixinMessageInfo transfer2MsgInfo(WXMsg msg)
        {
            // The shared fields are copied before the type branch, so info.directs is already set
            // when the document branch below reads it.
            WeixinMessageInfo info = new WeixinMessageInfo();
            info.msg_type = msg.Type;
            info.from_username = msg.From;
            info.content = msg.Msg;
            info.to_username = msg.To;
            info.uin = msg.UIN;
            info.rcontact_id = msg.Rcontact_id;
            info.user_id = msg.User_id;
            info.msg_id = msg.MsgId;
            info.directs = msg.directs;
            info.group_id = msg.Group_id;
            info.from_group_member_uin = msg.from_group_member_uin;
            info.from_group_member_show_name = msg.from_group_member_show_name;
            // Uses a 24-hour clock and whole seconds, so 2:05:07.9 PM is written ending in
            // "14:05:07" and the fraction is lost when tranferMsgInfo2Msg parses it back.
            info.create_time = msg.Time.ToString("yyyy-MM-dd HH:mm:ss");
            // Each branch casts to the subclass that Type names, and messages of any other type
            // keep only the shared fields set above.
            if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                WXMsgImage o = msg as WXMsgImage;
                info.media_id = o.MediaId;
                info.file_name = o.FileName;
                info.file_size = o.FileSize;
                info.img_status = o.ImgStatus;
                info.status = o.Status;
                info.url = o.Url;
                info.img_height = o.ImgHeight;
                info.img_width = o.ImgWidth;
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUDIO)
            {
                // Audio copies lengths, file, media, status and url, but no image size or image
                // status.
                WXMsgAudio o = msg as WXMsgAudio;
                info.play_length = o.PlayLength;
                info.voice_length = o.VoiceLength;
                info.file_size = o.FileSize;
                info.file_name = o.FileName;
                info.media_id = o.MediaId;
                info.status = o.Status;
                info.url = o.Url;
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                // Automation copies image size and PlayLength but no VoiceLength.
                WXMsgAutomation o = msg as WXMsgAutomation;
                info.file_name = o.FileName;
                info.file_size = o.FileSize;
                info.img_status = o.ImgStatus;
                info.play_length = o.PlayLength;
                info.url = o.Url;
                info.media_id = o.MediaId;
                info.status = o.Status;
                info.img_height = o.ImgHeight;
                info.img_width = o.ImgWidth;
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                // Share links store AppMsgType so the reverse conversion can rebuild a WXMsgDoc
                // with the same subtype.
                WXMsgDoc o = msg as WXMsgDoc;
                info.file_name = o.FileName;
                info.file_size = o.FileSize;
                info.url = o.Url;
                info.media_id = o.MediaId;
                info.status = o.Status;
                info.app_msg_type = o.AppMsgType;
                // For documents the content copied from Msg above is replaced by a send or receive
                // label, chosen by the directs value that was already copied.
                if (o.AppMsgType == WXMsgDefine.WX_APP_MSG_DOCUMENT)
                {
                    if (info.directs == 0)
                        info.content = "发送文件  ：" + o.FileName;
                    else
                        info.content = "接收文件  ：" + o.FileName;
                }
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                // Unlike the as-casts above, this direct cast throws InvalidCastException if the
                // object is not a WXMsgVideo.
                WXMsgVideo o = (WXMsgVideo)msg;
                info.media_id = o.MediaId;
                info.file_name = o.FileName;
                info.file_size = o.FileSize;
                info.voice_length = o.VoiceLength;
                info.play_length = o.PlayLength;
                info.img_height = o.ImgHeight;
                info.img_width = o.ImgWidth;
                info.status = o.Status;
                info.img_status = o.ImgStatus;
                info.url = o.Url;
            }
            else if (msg.Type == WXMsgDefine.WX_M_POSITION)
            {
                // Position copies lengths, image size, statuses and url from the object, while its
                // text has already come from Msg in the shared copy.
                WXMsgLocation o = (WXMsgLocation)msg;
                info.voice_length = o.VoiceLength;
                info.play_length = o.PlayLength;
                info.img_height = o.ImgHeight;
                info.img_width = o.ImgWidth;
                info.status = o.Status;
                info.img_status = o.ImgStatus;
                info.url = o.Url;
            }
            // The row is returned whether or not it will be stored, and every type gets at least
            // the shared fields.
            return info;
        }
    }
}
