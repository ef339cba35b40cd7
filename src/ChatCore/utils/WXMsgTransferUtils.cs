/*
 * Turns stored history-message records (WeixinMessageInfo) into typed WXMsg objects. inf2Msg picks
 * a WXMsg subclass from msg_type, copies that type's media fields, and then copies the fields
 * every message shares. An msg_type that matches no branch yields null. The two-argument
 * refineHistoryMessage runs that conversion and then hands the result to
 * WXMediaUtil.restoreSaveFileName for the given user, so callers get a message whose saved-file
 * details have already been processed.
 */
using System;

using com.solvetec.crm.utils;
using com.solvetec.crm.bean;
using com.solvetec.crm.objs;

namespace ChatCore.utils
{
    class WXMsgTransferUtils
    {
        /// <summary>
        /// Returns null when info is null or its msg_type is not handled; otherwise the message has
        /// already gone through restoreSaveFileName with me.
        /// </summary>
        public static WXMsg refineHistoryMessage(WeixinMessageInfo info, WXUser me)
        {
            WXMsg msg = inf2Msg(info);
            if (msg == null)
            {
                return null;
            }
            refineHistoryMessage(msg, me);
            return msg;
        }
        public static WXMsg inf2Msg(WeixinMessageInfo info)
        {
            WXMsg msg = null;
            if (info == null)
            {
                return null;
            }

            // Each branch creates one subclass and fills only the fields that subclass defines;
            // the shared fields are filled after the chain, so every branch relies on the block at
            // the end.
            if (info.msg_type == WXMsgDefine.WX_M_IMAGE)
            {
                // 图像消息
                msg = new WXMsgImage();
                WXMsgImage msgImg = msg as WXMsgImage;
                msgImg.MediaId = info.media_id;
                msgImg.FileName = info.file_name;
                // A size of zero or below is stored as 0; only a positive size is converted to
                // int.
                if (info.file_size <= 0)
                    msgImg.FileSize = 0;
                else
                {
                    try
                    {
                        msgImg.FileSize = (int)info.file_size;
                    }
                    catch (Exception)
                    {
                    }
                }
                msgImg.ImgStatus = info.img_status;
                msgImg.Status = info.status;
                msgImg.Url = info.url;
                msgImg.ImgHeight = info.img_height;
                msgImg.ImgWidth = info.img_width;
            }
            else if (info.msg_type == WXMsgDefine.WX_M_AUDIO)
            {
                //音频消息
                msg = new WXMsgAudio();

                WXMsgAudio msgAudio = msg as WXMsgAudio;
                // Audio converts play_length and voice_length to int, while the automation,
                // document and video branches assign play_length directly.
                msgAudio.PlayLength = (int)info.play_length;
                msgAudio.VoiceLength = (int)info.voice_length;
                if (info.file_size <= 0)
                    msgAudio.FileSize = 0;
                else
                {
                    try
                    {
                        msgAudio.FileSize = (int)info.file_size;
                    }
                    catch (Exception)
                    {
                    }
                }

                msgAudio.FileName = info.file_name;

                msgAudio.MediaId = info.media_id;
                msgAudio.Status = info.status;
                msgAudio.Url = info.url;
            }
            else if (info.msg_type == WXMsgDefine.WX_M_AUTOMATION)
            {
                //卡通消息(动态图片)
                msg = new WXMsgAutomation();
                WXMsgAutomation msgAuto = msg as WXMsgAutomation;
                msgAuto.FileName = info.file_name;

                if (info.file_size <= 0)
                    msgAuto.FileSize = 0;
                else
                {
                    try
                    {
                        msgAuto.FileSize = (int)info.file_size;
                    }
                    catch (Exception)
                    {
                    }
                }

                msgAuto.Status = info.status;
                msgAuto.PlayLength = info.play_length;
                msgAuto.Url = info.url;
                msgAuto.MediaId = info.media_id;
                msgAuto.ImgHeight = info.img_height;
                msgAuto.ImgWidth = info.img_width;
            }
            else if (info.msg_type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                // 应用链接消息
                msg = new WXMsgDoc();
                // Share-link records always become WXMsgDoc here, even though the JSON path in
                // WXMsgUtil can turn a share link into an image.
                WXMsgDoc msgDoc = msg as WXMsgDoc;

                msgDoc.FileName = info.file_name;
                if (info.file_size <= 0)
                    msgDoc.FileSize = 0;
                else
                {
                    try
                    {
                        msgDoc.FileSize = (int)info.file_size;
                    }
                    catch (Exception)
                    {
                    }
                }

                msgDoc.Status = info.status;
                msgDoc.PlayLength = info.play_length;
                msgDoc.Url = info.url;
                msgDoc.MediaId = info.media_id;
                msgDoc.ImgHeight = info.img_height;
                msgDoc.ImgWidth = info.img_width;
                msgDoc.AppMsgType = info.app_msg_type;

                // For documents this overwrites info.content on the caller's object before the
                // shared block copies content into Msg and Content, so the label replaces the
                // stored text; directs 0 gives the send label and any other value the receive
                // label.
                if (msgDoc.AppMsgType == WXMsgDefine.WX_APP_MSG_DOCUMENT)
                {
                    if (info.directs == 0)
                    {
                        info.content = "发送文件  ：" + msgDoc.FileName;
                    }
                    else
                    {
                        info.content = "接收文件  ：" + msgDoc.FileName;
                    }
                }
            }
            else if (info.msg_type == WXMsgDefine.WX_M_VIDEO)
            {
                // 视频消息
                msg = new WXMsgVideo();
                WXMsgVideo msgVideo = (WXMsgVideo)msg;
                msgVideo.VoiceLength = (int)info.voice_length;
                msgVideo.PlayLength = info.play_length;
                msgVideo.ImgHeight = info.img_height;
                msgVideo.ImgWidth = info.img_width;
                msgVideo.Status = info.status;
                msgVideo.ImgStatus = info.img_status;
                msgVideo.Url = info.url;
            }
            else if (info.msg_type == WXMsgDefine.WX_M_TEXXT)
            {
                // 文字信息
                msg = new WXMsg();
            }
            else if (info.msg_type == WXMsgDefine.WX_M_SYS)
            {
                //系统消息(红包,转账,系统提示信息)
                msg = new WXMsgSystem();
            }
            else if (info.msg_type == WXMsgDefine.WX_M_VERIFY)
            {
                //认证消息
                msg = new WXMsgVerify();
            }
            else if (info.msg_type == WXMsgDefine.WX_M_POSITION)
            {
                // 位置消息
                WXMsgLocation msgLoc = new WXMsgLocation();
                // createContent builds the location from the raw content; the shared block later
                // sets Msg again to the same info.content.
                msgLoc.Msg = info.content;
                msgLoc.Url = info.url;
                msgLoc.createContent(msgLoc.Msg);
                msg = msgLoc;
            }
            // Reached with null only when msg_type matched none of the branches above.
            if (msg == null)
            {
                return null;
            }

            // Shared fields are set on every subclass after the type-specific ones, so they win if
            // a subclass set the same property earlier.
            msg.Type = info.msg_type;
            msg.From = info.from_username;
            msg.Msg = info.content;
            msg.Content = info.content;
            msg.To = info.to_username;
            msg.UIN = info.uin;
            msg.Rcontact_id = info.rcontact_id;
            msg.User_id = info.user_id;

            msg.MsgId = info.msg_id;             // 微信的消息 ID
            msg.directs = info.directs;
            // group_id is narrowed to int here.
            msg.Group_id = (int)info.group_id;
            // create_time must be a string DateTime.Parse accepts; if it is not, the exception
            // leaves inf2Msg and both refineHistoryMessage overloads.
            msg.Time = DateTime.Parse(info.create_time);
            msg.from_group_member_uin = info.from_group_member_uin;
            msg.from_group_member_show_name = info.from_group_member_show_name;
            // db_id keeps the record's own id, separate from the message ID in MsgId.
            msg.db_id = info.id;

            return msg;
        }

        /// <summary>
        /// Overload for a message that already exists; it only delegates to
        /// WXMediaUtil.restoreSaveFileName for the given user.
        /// </summary>
        public static void refineHistoryMessage(WXMsg msg, WXUser me)
        {
             WXMediaUtil.restoreSaveFileName(msg, me);
        }

        public void downloadImageFromStorageServer(int nMsgId)
        {

        }
    }
}
