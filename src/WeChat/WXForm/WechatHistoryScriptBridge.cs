/*
 * Gives the history page's script a COM-visible object that plays a message's audio or video,
 * opens images, copies text and maps message IDs to media files. Each path is the configured media
 * root, then the owner uin and a backslash, then a subfolder and a name built from the message ID.
 * The instance lookups take the uin from the owning history form, while the static helpers take it
 * as an argument and write bytes to the same paths. The play methods share the current message ID
 * and one sound player, and they ask the form to stop the current item before starting another.
 */
using System;


namespace Wechat.WXForm
{
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    internal class WechatHistoryScriptBridge : Wechat.WXForm.Controls.IWebKitScriptInteractor
    {
        /// <summary>
        /// The last ID passed to play or playVideo, or "" before any call.
        /// </summary>
        public String curMsgId
        {
            get { return this.mCurMsgId; }
        }

        public int voiceLength
        {
            get { return mPlayer.lenght(); }
        }

        private WeChatHistoryListForm mChatBox = null;

        private String mCurMsgId = "";

        private com.solvetec.crm.utils.WXSoundPlayer mPlayer = null;

        /// <summary>
        /// Leaves mChatBox null, so play, playVideo and the path lookups need the constructor that
        /// takes the form.
        /// </summary>
        public WechatHistoryScriptBridge()
        {
            this.mPlayer = new com.solvetec.crm.utils.WXSoundPlayer();
            mChatBox = null;
        }

        public WechatHistoryScriptBridge(WeChatHistoryListForm container)
        {
            this.mChatBox = container;
            this.mPlayer = new com.solvetec.crm.utils.WXSoundPlayer();
        }

        /// <summary>
        /// The page sends a percent-escaped path, which is decoded first. Nothing happens if the
        /// file is missing; otherwise the file opens full screen in the Windows image viewer
        /// through rundll32.
        /// </summary>
        public void showImage(string strImageFileID)
        {
            System.Console.WriteLine("showImage");

            string strFileName = System.Uri.UnescapeDataString(strImageFileID);
            if (!System.IO.File.Exists(strFileName)) return;
            System.Diagnostics.Process.Start("rundll32.exe", string.Format("{0} {1}", @"shimgvw.dll,ImageView_Fullscreen", strFileName));
        }

        /// <summary>
        /// A repeat request for the item that is still playing returns -1, so a second click does
        /// not restart it. The ID is stored before the file lookup, so curMsgId changes even when
        /// the lookup fails.
        /// </summary>
        public int play(string strMsgId)
        {

            System.Console.WriteLine("charp play mp3: " + strMsgId);

            if (mCurMsgId != null && this.mCurMsgId.Equals(strMsgId))
            {
                if (this.mPlayer.isPlaying()) return -1;
            }

            this.mChatBox.stop(mCurMsgId);

            this.mCurMsgId = strMsgId;

            string mpFile = getMediaAudioFileNameByMsgId(strMsgId);
            if (mpFile == null || mpFile.Length == 0) return -1;

            if (this.mPlayer.play(mpFile) < 0)
            {
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Uses the same repeat guard as play. An ID with characters that are invalid in file
        /// names, such as a backslash or colon, returns -1 before any path is built. A failure to
        /// start the player process is only logged, and the method still returns 0.
        /// </summary>
        public int playVideo(string strMsgId)
        {
            if (mCurMsgId != null && this.mCurMsgId.Equals(strMsgId))
            {
                if (this.mPlayer.isPlaying()) return -1;
            }

            this.mChatBox.stop(mCurMsgId);

            this.mCurMsgId = strMsgId;

            if (strMsgId == null || strMsgId.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0) return -1;

            String fileName = getMediaVideoFileNameByMsgId(strMsgId);

            if (fileName == null || fileName.Length == 0) return -1;

            try
            {
                System.Diagnostics.Process.Start("wmplayer.exe", "\"" + fileName + "\"");

            }
            catch (Exception e)
            {
                System.Console.WriteLine("playVideo =>ERROR");
            }
            return 0;
        }




        #region file op

        /// <summary>
        /// Passes the string to the shell through Process.Start and ignores any failure.
        /// </summary>
        public static void openNewUrl(string url)
        {
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (System.Exception ee)
            {
            }
        }

        /// <summary>
        /// For uin "u1" and ID "m9" the result is MEDIA_ROOT_DIR + "u1\\video\\m9.mp4". The file is
        /// not checked for existence here.
        /// </summary>
        public String getMediaVideoFileNameByMsgId(String strMsgId)
        {
            String strDir = getImageDir(this.mChatBox.owner_uin);
            strDir += "video\\" + strMsgId + ".mp4";
            return strDir;
        }

        public String getMediaAudioFileNameByMsgId(String strMsgId)
        {
            String strDir = getImageDir(this.mChatBox.owner_uin);
            strDir += "media\\" + strMsgId + ".mp3";
            return strDir;
        }

        /// <summary>
        /// 根据消息ID，获取高清图的路径
        /// </summary>
        /// <param name="strMsgId"></param>
        /// <returns></returns>
        public String getBigImageFileNameByMsgId(String strMsgId)
        {
            String strDir = getImageDir(this.mChatBox.owner_uin);
            strDir += "image\\";
            strDir = strDir + "B_" + strMsgId + ".jpg";
            return strDir;
        }

        /// <summary>
        /// An existing file is returned as it is, and nothing is written over it. Data that is null
        /// or under 100 bytes returns "" and writes nothing. WriteAllBytes throws if the folder is
        /// missing, and genUserMediaDir creates it.
        /// </summary>
        private static string genFileByData(String strFileName, byte[] data)
        {
            if (System.IO.File.Exists(strFileName)) return strFileName;

            if (data == null || data.Length < 100)
            {
                return "";
            }

            System.IO.File.WriteAllBytes(strFileName, data);

            return strFileName;
        }

        /// <summary>
        /// Uses the same B_ name as getBigImageFileNameByMsgId, so the lookup finds the file
        /// written here.
        /// </summary>
        public static string genBigImageFile(string msgId, string strOwnerUin, byte[] orgImgData)
        {
            String strDir = getImageDir(strOwnerUin);
            strDir += "image\\";
            strDir = strDir + "B_" + msgId + ".jpg";

            return genFileByData(strDir, orgImgData);
        }

        /// <summary>
        /// GIFs share the image folder but use an A_ prefix, so they never clash with the B_ JPEGs.
        /// </summary>
        public static string genGifFile(string msgId, string strOwnerUin, byte[] orgImgData)
        {
            String strDir = getImageDir(strOwnerUin);
            strDir += "image\\";


            strDir = strDir + "A_" + msgId + ".gif";

            return genFileByData(strDir, orgImgData);
        }

        public static string saveAudioRawData2File(string msgId, string strOwnerUin, byte[] orgImgData)
        {
            String strDir = getImageDir(strOwnerUin);
            strDir = strDir + "media\\" + msgId + ".mp3";

            return genFileByData(strDir, orgImgData);
        }

        /// <summary>
        /// A null or empty uin gives the bare root. Otherwise the uin and a backslash are appended
        /// directly to MEDIA_ROOT_DIR, with no separator added between them.
        /// </summary>
        private static string getImageDir(string strOwnerUin)
        {
            if (strOwnerUin == null || strOwnerUin.Length == 0) return com.solvetec.crm.utils.WXConfig.MEDIA_ROOT_DIR;

            String strDir = com.solvetec.crm.utils.WXConfig.MEDIA_ROOT_DIR;

            string uin = strOwnerUin;
            var rr = strDir + uin + "\\" ;

            return rr;
        }

        #endregion

        #region copy

        /// <summary>
        /// 复制文字
        /// </summary>
        /// <param name="msg"></param>
        public void copyWords(string msg)
        {
            // The page sends the text percent-escaped. Clipboard calls need an STA thread.
            String strMsg = System.Uri.UnescapeDataString(msg);
            System.Windows.Forms.Clipboard.SetDataObject(strMsg);
        }
        #endregion
        /// <summary>
        /// Creates the owner folder and its header, image, media, video and document subfolders.
        /// Each folder is only created when missing.
        /// </summary>
        private static void genUserMediaDir(string strOwnerUin)
        {
            String strDir = getImageDir(strOwnerUin);
            if (!System.IO.Directory.Exists(strDir))
            {
                System.IO.Directory.CreateDirectory(strDir);
            }

            String hDir = strDir + "header";
            if (!System.IO.Directory.Exists(hDir))
            {
                System.IO.Directory.CreateDirectory(hDir);
            }

            String iDir = strDir + "image";
            if (!System.IO.Directory.Exists(iDir))
            {
                System.IO.Directory.CreateDirectory(iDir);
            }

            String mDir = strDir + "media";
            if (!System.IO.Directory.Exists(mDir))
            {
                System.IO.Directory.CreateDirectory(mDir);
            }

            String vDir = strDir + "video";
            if (!System.IO.Directory.Exists(vDir))
            {
                System.IO.Directory.CreateDirectory(vDir);
            }

            String fDir = strDir + "document";
            if (!System.IO.Directory.Exists(fDir))
            {
                System.IO.Directory.CreateDirectory(fDir);
            }
        }

        public void onSelectEmoji(string strFaceType, string strClassName, string strTitle)
        {
            
        }

        public void relay(string msgText)
        {
        }

        public void relayImg(string FileName)
        {
        }

        public void copyGif(string FileName)
        {
        }

        public void copyImage(string FileName)
        {
        }

        public void copyFile(string Id, string FileName)
        {
        }

        public void relayShareLink(string p1, string p2)
        {
        }

        public void favouriteCommand(Newtonsoft.Json.Linq.JObject j)
        {
        }

        public void collectNum(string p)
        {
        }

        public void openFile(string p1, string p2)
        {
        }

        public void revokeMsg(Newtonsoft.Json.Linq.JObject j)
        {
        }

        public void relayVideo(Newtonsoft.Json.Linq.JObject j)
        {
        }

        public void openShardCard(string msgid)
        {
        }

        public void openPrivateChate(string strFriendUserName)
        {
        }

        public void relayPosition(Newtonsoft.Json.Linq.JObject j)
        {
        }

        public void copyPostion(Newtonsoft.Json.Linq.JObject p)
        {
        }

        public void showUserInfo(string strFriendUserName)
        {
        }

        public void saveFile(string msgId, string fileName)
        {
        }

        public void saveAddr(string content)
        {
        }
    }
}
