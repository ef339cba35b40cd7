using System;
using System.Drawing;
using System.IO;
using com.solvetec.crm.objs;

namespace com.solvetec.crm.utils
{
    /// <summary>
    /// Media files of the WeChat accounts. Each account keeps them under
    /// WXConfig.MEDIA_ROOT_DIR + uin + "\" in header, image, media, video and document:
    /// image\S_msgId.jpg (thumbnail), image\B_msgId.jpg (full image), image\A_msgId.gif (emoticon),
    /// media\msgId.mp3, video\msgId.jpg (thumbnail), video\msgId.mp4, document\msgId + extension,
    /// header\key.jpg (contact and member avatars).
    /// The save methods write the bytes they are given (when there are any and the file is not
    /// there yet) and return the file name either way.
    /// </summary>
    public class WXMediaUtil
    {
        private static String[] SUB_DIRS = new String[] { "header", "image", "media", "video", "document" };

        /// <summary>
        /// The account's media folder, ending with "\".
        /// </summary>
        public static String getImageDir(WXUser me)
        {
            if (me == null || me.Uin == null || me.Uin.Length == 0)
            {
                return WXConfig.MEDIA_ROOT_DIR;
            }
            return WXConfig.MEDIA_ROOT_DIR + me.Uin + "\\";
        }

        public static void genUserMediaDir(WXUser me)
        {
            String dir = getImageDir(me);
            foreach (String sub in SUB_DIRS)
            {
                try
                {
                    Directory.CreateDirectory(dir + sub);
                }
                catch (Exception e)
                {
                    logutils.AppLog.log("genUserMediaDir(" + dir + sub + ")", e);
                }
            }
        }

        /// <summary>
        /// The image in the bytes, or null for no bytes or bytes that are no image. With saveAs the
        /// bytes are also written to that file.
        /// </summary>
        public static Image fromBytes(byte[] data, String saveAs)
        {
            if (data == null || data.Length == 0)
            {
                return null;
            }
            if (saveAs != null && saveAs.Length > 0)
            {
                writeFile(saveAs, data);
            }
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                using (Image img = Image.FromStream(ms))
                {
                    return new Bitmap(img);
                }
            }
            catch (Exception e)
            {
                logutils.AppLog.log("fromBytes", e);
            }
            return null;
        }

        /// <summary>
        /// Loads the image without keeping the file open; null when it is missing or no image.
        /// </summary>
        public static Image FromFile(String fileName)
        {
            if (fileName == null || fileName.Length == 0 || !File.Exists(fileName))
            {
                return null;
            }
            return fromBytes(File.ReadAllBytes(fileName), null);
        }

        private static void writeFile(String fileName, byte[] data)
        {
            if (data == null || data.Length == 0 || File.Exists(fileName))
            {
                return;
            }
            try
            {
                int n = fileName.LastIndexOfAny(new char[] { '\\', '/' });
                if (n > 0)
                {
                    Directory.CreateDirectory(fileName.Substring(0, n));
                }
                File.WriteAllBytes(fileName, data);
            }
            catch (Exception e)
            {
                logutils.AppLog.log("writeFile(" + fileName + ")", e);
            }
        }

        private static String saveFile(String fileName, byte[] data)
        {
            writeFile(fileName, data);
            return fileName;
        }

        public static String saveSmallImage2File(WXMsgImage msg, WXUser me)
        {
            return saveFile(getImageDir(me) + "image\\S_" + msg.MsgId + ".jpg", msg.rawData);
        }

        public static String saveBigImage2File(WXMsgImage msg, WXUser me)
        {
            return saveFile(getImageDir(me) + "image\\B_" + msg.MsgId + ".jpg", msg.orgRawData);
        }

        /// <summary>
        /// The full image already on disk, or "" when it has not been fetched yet.
        /// </summary>
        public static String loadBigImage(WXMsgImage msg, WXUser me)
        {
            String fileName = getImageDir(me) + "image\\B_" + msg.MsgId + ".jpg";
            if (File.Exists(fileName))
            {
                return fileName;
            }
            return "";
        }

        public static String saveAutomationRawData2File(WXMsgImage msg, WXUser me)
        {
            return saveFile(getImageDir(me) + "image\\A_" + msg.MsgId + ".gif", msg.rawData);
        }

        public static String genAudioFilePath(String msgId, WXUser me)
        {
            return getImageDir(me) + "media\\" + msgId + ".mp3";
        }

        public static String saveAudioRawData2File(WXMsgImage msg, WXUser me)
        {
            return saveFile(genAudioFilePath(msg.MsgId, me), msg.rawData);
        }

        public static String genVideoFilePath(String msgId, WXUser me)
        {
            return getImageDir(me) + "video\\" + msgId + ".mp4";
        }

        public static String saveVideoImgData(WXMsgVideo msg, WXUser me)
        {
            return saveFile(getImageDir(me) + "video\\" + msg.MsgId + ".jpg", msg.orgRawData);
        }

        public static String saveVideoPlayData(WXMsgVideo msg, WXUser me)
        {
            return saveFile(genVideoFilePath(msg.MsgId, me), msg.rawData);
        }

        /// <summary>
        /// Where the document of the message is kept: document\msgId plus the extension of its
        /// file name.
        /// </summary>
        public static String saveDocumentFile(WXMsgDoc msg, WXUser me)
        {
            return getImageDir(me) + "document\\" + msg.MsgId + getFileExt(msg.FileName);
        }

        /// <summary>
        /// The extension with its dot: "a.pdf" gives ".pdf"; "" when there is none.
        /// </summary>
        public static String getFileExt(String fileName)
        {
            if (fileName == null)
            {
                return "";
            }
            int n = fileName.LastIndexOf('.');
            if (n < 0 || n < fileName.LastIndexOf('\\') || n < fileName.LastIndexOf('/'))
            {
                return "";
            }
            return fileName.Substring(n);
        }

        /// <summary>
        /// Avatars are keyed by alias, the stable name of a contact; a contact without one (a group)
        /// by its user name.
        /// </summary>
        private static String headerKey(WXUser u)
        {
            String key = u.Alias;
            if (key == null || key.Length == 0)
            {
                key = u.UserName;
            }
            if (key == null || key.Length == 0)
            {
                return null;
            }
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                key = key.Replace(c, '_');
            }
            return key.Replace('@', '_');
        }

        /// <summary>
        /// The avatar file of the contact when it is on disk, else null.
        /// </summary>
        public static String getExistHeaderImageFileName(WXUser u, WXUser me)
        {
            String fileName = loadHeaderImage(u, me);
            if (fileName.Length > 0 && File.Exists(fileName))
            {
                return fileName;
            }
            return null;
        }

        /// <summary>
        /// Where the avatar of the contact is kept, whether or not it has been fetched; "" when the
        /// contact has no name to key it by.
        /// </summary>
        public static String loadHeaderImage(WXUser u, WXUser me)
        {
            String key = headerKey(u);
            if (key == null)
            {
                return "";
            }
            return getImageDir(me) + "header\\" + key + ".jpg";
        }

        public static String loadGroupMemberHeaderFile(WeixinGroupMembersInfo info, WXUser me)
        {
            String key = info.uin;
            if (key == null || key.Length < 3)
            {
                key = info.user_name == null ? "" : info.user_name.Replace('@', '_');
            }
            return getImageDir(me) + "header\\M_" + key + ".jpg";
        }

        public static String saveHeaderImage2FileForGroupMember(WeixinGroupMembersInfo info, WXUser me)
        {
            return saveFile(loadGroupMemberHeaderFile(info, me), info.iconData);
        }

        /// <summary>
        /// Points a message read back from the history at the files its kind keeps under the
        /// account's folder.
        /// </summary>
        public static void restoreSaveFileName(WXMsg msg, WXUser me)
        {
            if (msg == null)
            {
                return;
            }
            WXMsgImage m = msg as WXMsgImage;
            if (m == null)
            {
                return;
            }
            String dir = getImageDir(me);
            if (msg.Type == WXMsgDefine.WX_M_IMAGE)
            {
                m.commonFileName = dir + "image\\S_" + msg.MsgId + ".jpg";
                m.orgImageFileName = dir + "image\\B_" + msg.MsgId + ".jpg";
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUTOMATION)
            {
                m.commonFileName = dir + "image\\A_" + msg.MsgId + ".gif";
                m.orgImageFileName = m.commonFileName;
            }
            else if (msg.Type == WXMsgDefine.WX_M_AUDIO)
            {
                m.commonFileName = genAudioFilePath(msg.MsgId, me);
                m.orgImageFileName = m.commonFileName;
            }
            else if (msg.Type == WXMsgDefine.WX_M_VIDEO)
            {
                m.commonFileName = dir + "video\\" + msg.MsgId + ".jpg";
                m.orgImageFileName = genVideoFilePath(msg.MsgId, me);
            }
            else if (msg.Type == WXMsgDefine.WX_M_SHARE_LINK)
            {
                WXMsgDoc doc = msg as WXMsgDoc;
                if (doc != null && doc.isWXDocument)
                {
                    m.commonFileName = saveDocumentFile(doc, me);
                    m.orgImageFileName = m.commonFileName;
                }
            }
        }
    }
}
