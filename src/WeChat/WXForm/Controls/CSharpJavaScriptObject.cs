/*
 * Exposes a COM-visible object whose methods script in a hosted page calls to play audio and video
 * messages, open, copy and save files, copy text and images, and pass relay, favourite, revoke and
 * profile actions on to the owning chat box. Most methods first decode the URI-escaped path the
 * page sends and check that the file exists. They then either start a process through the shell or
 * fill the clipboard. Audio and video playback share mCurMsgId and mPlayer, and each call stops
 * the chat box's current item before it records the new id. Two static flags switch to another
 * launcher after the first failed Process.Start, and that switch then holds for every instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

using System.ComponentModel;  //取得 ComVisible 的命名
using System.Runtime.InteropServices;  //[ComVisible(true)]的命名空间
using System.Reflection;  //调用Invoke的命名空间
using System.Threading;  //启用新线程控制调用方时使用的命名空间
using System.Windows.Forms;
using com.solvetec.crm.util;
using com.solvetec.crm.cache;
using System.Diagnostics;
using com.solvetec.crm.utils;
using com.solvetec.crm.objs;

using System.Collections.Specialized;
using System.Drawing;

using fileutils;

namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// JS需要调用外部交互的C#对象
    /// </summary>
    [ComVisible(true)]
    public class CSharpJavaScriptObject:IWebKitScriptInteractor
    {
        /// <summary>
        /// Static, so shared by every instance. At 1, video opens with wmplayer.exe. playVideo sets
        /// it to 0 when that launch throws, and later calls then go through playVideoByMDP.
        /// </summary>
        private static int M_HAS_PLAYER = 1;
        /// <summary>
        /// Static as well. openImageByIE sets it to 0 when opening through the shell throws, and
        /// showImage then uses the rundll32 viewer from that point on.
        /// </summary>
        private static int SHOW_BY_IE = 1;
        /// <summary>
        /// Id of the last audio or video message passed to play or playVideo. It starts as an empty
        /// string and is updated even when no file is then found for the new id.
        /// </summary>
        public string curMsgId { 
            get{ return mCurMsgId; }
        }
        /// <summary>
        /// Null when the parameterless constructor is used; onSelectEmoji is the only member here
        /// that checks for that before reaching the chat box.
        /// </summary>
        private WChatBox mChatBox = null;

        public CSharpJavaScriptObject()
        {
            mPlayer = new com.solvetec.crm.utils.WXSoundPlayer();
        }

        public CSharpJavaScriptObject(WChatBox container)
        {
            mChatBox = container;
            mPlayer = new com.solvetec.crm.utils.WXSoundPlayer();
        }

        private string mCurMsgId = "";
        /// <summary>
        /// One player shared by play and voiceLength, so the reported length is that of the audio
        /// last started.
        /// </summary>
        private com.solvetec.crm.utils.WXSoundPlayer mPlayer = null;

        /// <summary>
        /// Taken from the player's lenght member, which belongs to the player itself.
        /// </summary>
        public int voiceLength
        {
            get
            {
                return mPlayer.lenght();
            }
        }

        /// <summary>
        /// Returns -1 when the same message is still playing or no file is on disk, and 0
        /// otherwise, including when mPlayer.play reports a negative result. A repeat click on a
        /// playing item is ignored, so it doesn't restart.
        /// </summary>
        public int play(string strAudioFileName)
        {
            if (mCurMsgId != null && mCurMsgId.Equals(strAudioFileName))
            {
                if (mPlayer.isPlaying()) return -1;
            }

            // Runs before mCurMsgId moves on, so the chat box is told to stop the previous id,
            // even when that id is the same one and has already ended.
            mChatBox.stop(mCurMsgId);
            mCurMsgId = strAudioFileName;
            // First tries to write the message's raw audio to a file. An empty result means no
            // audio message with this id was found, and the path is then derived from the id and
            // the MeUser account instead.
            string strFileName = getMediaAudioFileNameByMsgId(strAudioFileName);
            if (strFileName == null || strFileName.Length == 0)
            {
                strFileName = com.solvetec.crm.utils.WXMediaUtil.genAudioFilePath(mCurMsgId, mChatBox.MeUser);
            }
            
            // A derived path that doesn't exist yet gives -1, with mCurMsgId already changed to
            // the new id.
            if (strFileName == null || strFileName.Trim().Equals("")
                || !System.IO.File.Exists(strFileName))
            {
                return -1;
            }
            if (mPlayer.play(strFileName) < 0)
            {
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// Starts mdp.exe from the configured root dir with the path in quotes. It runs on a new
        /// thread, so this method returns 0 at once and never sees a failure inside the thread.
        /// </summary>
        private int playVideoByMDP(string strFileName)
        {            
            Thread thread = new Thread(delegate()
            {
                Process proc = new Process();
                string strPath = WXConfig.CURRENT_ROOT_DIR + "\\mdp.exe";
                proc.StartInfo.FileName = strPath;
                proc.StartInfo.Arguments = "\"" + strFileName + "\"";
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc.Start();		                
            });
            thread.Start();
            return 0;
        }

        /// <summary>
        /// Follows the same order as play: ignore a repeat while mPlayer reports playing, stop the
        /// old id, record the new one, resolve the file from the message or from the id, and return
        /// -1 when it is not on disk.
        /// </summary>
        public int playVideo(string strMsgId)
        {
            Console.WriteLine("charp play mp4: " + strMsgId);
            if (mCurMsgId != null && mCurMsgId.Equals(strMsgId))
            {
                if (mPlayer.isPlaying()) return -1;
            }
            mChatBox.stop(mCurMsgId);
            mCurMsgId = strMsgId;
            string strFileName = getMediaVideoFileNameByMsgId(strMsgId);
            if (strFileName == null || strFileName.Length == 0)
            {
                strFileName = com.solvetec.crm.utils.WXMediaUtil.genVideoFilePath(strMsgId, mChatBox.MeUser);
            }
            
            if (strFileName == null || strFileName.Trim().Equals("")
                || !System.IO.File.Exists(strFileName))
            {
                return -1;
            }
            try
            {
                // Once a wmplayer.exe launch has thrown, this branch is taken on every later call,
                // for all instances.
                if(M_HAS_PLAYER == 0)
                {
                    playVideoByMDP(strFileName);
                    return 0;
                }
                // The quotes keep a path with spaces together as a single argument.
                System.Diagnostics.Process.Start("wmplayer.exe", "\"" + strFileName + "\"");
            }
            catch (Exception )
            {
                Console.WriteLine("playVideo =>ERROR");
                // This call still returns 0 without showing the video; only later calls use
                // playVideoByMDP.
                M_HAS_PLAYER = 0;
            }
            return 0;
        }

        /// <summary>
        /// Scans the friend's messages in list order. The first message with a matching id decides
        /// the result: if it is not audio, the scan stops with an empty string and later duplicates
        /// are not checked. No friend, no messages and no match also give an empty string.
        /// </summary>
        public string getMediaAudioFileNameByMsgId(string strMsgId)
        {
            if (mChatBox.FriendUser == null || mChatBox.FriendUser.msg.Count == 0) return "";

            foreach (WXMsg wm in mChatBox.FriendUser.msg)
            {

                if (wm.MsgId == null || !wm.MsgId.Equals(strMsgId))
                {
                    continue;
                }

                if (wm.Type != com.solvetec.crm.objs.WXMsgDefine.WX_M_AUDIO)
                {
                    return "";
                }

                // The type code has already been checked, so the cast is expected to yield an
                // audio message.
                WXMsgAudio wa = wm as WXMsgAudio;
                return genAudioFile(wa);
            }
            return "";
        }

        /// <summary>
        /// Saves the message's raw audio as a file for the account and returns whatever path the
        /// media util gives back.
        /// </summary>
        private string genAudioFile(WXMsgAudio wa)
        {
            string strFileName = com.solvetec.crm.utils.WXMediaUtil.saveAudioRawData2File(wa, mChatBox.MeUser);
            return strFileName;
        }

        /// <summary>
        /// Video counterpart of getMediaAudioFileNameByMsgId. The first matching id decides the
        /// result, and a message of any other type gives an empty string.
        /// </summary>
        public string getMediaVideoFileNameByMsgId(string strMsgId)
        {
            if (mChatBox.FriendUser == null || mChatBox.FriendUser.msg.Count == 0) return "";

            foreach (WXMsg wm in mChatBox.FriendUser.msg)
            {

                if (wm.MsgId == null || !wm.MsgId.Equals(strMsgId))
                {
                    continue;
                }

                if (wm.Type != com.solvetec.crm.objs.WXMsgDefine.WX_M_VIDEO)
                {
                    return "";
                }

                WXMsgVideo wa = wm as WXMsgVideo;
                return genVideoFile(wa);
            }
            return "";
        }

        private string genVideoFile(WXMsgVideo wa)
        {
            string strFileName = com.solvetec.crm.utils.WXMediaUtil.saveVideoPlayData(wa, mChatBox.MeUser);
            return strFileName;
        }

        /// <summary>
        /// Hands the string to the shell, so a URL opens in its default handler and a file opens in
        /// its associated program. Returns 0 on success and -1 if Process.Start throws.
        /// </summary>
        public static int openNewUrl(string url)
        {
            int nRet = 0;
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception )
            {
                nRet = -1;
            }
            finally
            {
            }
            return nRet;
        }

        // 选择表情后
        public void onSelectEmoji(string strFaceType, string strClassName, string strTitle)
        {
            if (mChatBox == null) return;
            mChatBox.onSelectEmoji(strFaceType, strClassName, strTitle);
        }

        /// <summary>
        /// 打开文件，失败时打开所在文件夹
        /// </summary>
        /// <param name="strFileName"></param>
        public void openFile(string msgId, string strFileName)
        {
            if (mChatBox.FriendUser == null) return;
            if (strFileName == null || strFileName.Length == 0) return;

            string strRealFileName = strFileName;
            // The page sends paths URI-escaped, for example %20 for a space, so the path is
            // decoded before any file checks.
            strRealFileName = System.Uri.UnescapeDataString(strRealFileName);

            // A file outside this account's media folder is not opened as given; the document
            // folder is searched by the message id instead.
            if (!System.IO.File.Exists(strRealFileName) || !inMediaDir(strRealFileName))
            {
                // The fallback name is the message id joined to the extension of the name as sent,
                // placed under the document subfolder of the account's image dir. For example, if
                // getFileExt gives .pdf for report.pdf and the id is 123, the lookup is for
                // document\123.pdf.
                strRealFileName = WXMediaUtil.getImageDir(mChatBox.MeUser);
                String strExt = WXMediaUtil.getFileExt(strFileName); 
                // When no extension is found, the whole name as sent is appended to the id
                // instead.
                if (strExt == null ||  strExt == "") strExt = strFileName;
                strRealFileName = getDocumentFilePath(strRealFileName, msgId + strExt);
                // Null means the combined name resolved outside the document folder or could not
                // be resolved at all.
                if (strRealFileName == null) return;
            }
            // If the file is missing or the shell open fails, Explorer is started with /select to
            // show the folder with the file highlighted. Any failure there is ignored.
            if (System.IO.File.Exists(strRealFileName) && openNewUrl(strRealFileName) == 0) 
            { 
                return; 
            }
            try
            {
                System.Diagnostics.Process.Start("Explorer.exe", "/select,\"" + strRealFileName + "\"");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Whether the file lies in this account's media folder.
        /// </summary>
        private bool inMediaDir(string strFileName)
        {
            try
            {
                // Both sides go through GetFullPath, so parts such as ..\ are resolved before the
                // prefix test, which ignores case. Any exception from a bad path counts as outside
                // the folder.
                return System.IO.Path.GetFullPath(strFileName).StartsWith(System.IO.Path.GetFullPath(WXMediaUtil.getImageDir(mChatBox.MeUser)), StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the full path of strName inside strDir's document subfolder, or null if it
        /// resolves outside that folder or throws. strDir is joined as plain text, so it needs a
        /// trailing separator. Example: strDir C:\m\ with name ..\x.txt resolves to C:\m\x.txt,
        /// which doesn't start with C:\m\document\, so the result is null.
        /// </summary>
        private static string getDocumentFilePath(string strDir, string strName)
        {
            try
            {
                string strBase = System.IO.Path.GetFullPath(strDir + "document\\");
                string strPath = System.IO.Path.GetFullPath(strBase + strName);
                if (strPath.StartsWith(strBase, StringComparison.OrdinalIgnoreCase)) return strPath;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// 拷贝文字
        /// </summary>
        /// <param name="msg"></param>
        public void copyWords(string msg)
        {
            // The page sends text URI-escaped, and decoding it first puts readable text on the
            // clipboard.
            msg = System.Uri.UnescapeDataString(msg);
            Clipboard.SetDataObject(msg);
        }

        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="strFilePath"></param>
        public void copyFile(string strShowName, string strFilePath)
        {
            if (strFilePath == null || strFilePath.Length == 0) return;
            //获得真是的文件名，将转义字符替换为原来的字符
            string strFileName = System.Uri.UnescapeDataString(strFilePath);
            // The target name is built from three parts: the source's directory up to and
            // including the last backslash, the file-name part of strShowName, and the source's
            // extension. For example, C:\m\a1.jpg with show name photo gives C:\m\photo.jpg.
            string strDir = strFileName.Substring(0, strFileName.LastIndexOf('\\') + 1);
            string ext = System.IO.Path.GetExtension(strFileName);
            strFileName = strDir + System.IO.Path.GetFileName(strShowName) + ext;

            string[] arr = new string[1];
            StringCollection sc = new StringCollection();

            // This is the same decoded source path, kept separately because strFileName has
            // already been rewritten.
            string tmpName = System.Uri.UnescapeDataString(strFilePath);
            // Files are made or copied only in this account's media folder. Any other file goes to
            // the clipboard as it is.
            bool bInMediaDir = inMediaDir(tmpName);
            // A missing file in the media folder is created empty, so there is still something to
            // place on the clipboard. A missing file anywhere else ends the call.
            if (!File.Exists(tmpName))
            {
                if (!bInMediaDir) return;
                FileStream fs = new FileStream(tmpName, FileMode.Create, FileAccess.Write);
                fs.Close();
            }
            
            // A copy under the show name is made only when the source path doesn't already contain
            // that name. File.Copy overwrites any file of the same name.
            if (bInMediaDir && tmpName.IndexOf(strShowName) < 0)
            {
                File.Copy(tmpName, strFileName,true);
                arr[0] = strFileName;
            }
            else
                arr[0] = tmpName;
            sc.AddRange(arr);
            // The clipboard receives a one-entry file drop list, so pasting in Explorer copies the
            // file.
            Clipboard.SetFileDropList(sc);
        }

        /// <summary>
        /// 拷贝PNG
        /// </summary>
        /// <param name="FileName"></param>
        public void copyImage(string FileName)
        {
            if (FileName == null || FileName.Length == 0) return;
            //获得真是的文件名，将转义字符替换为原来的字符
            string strFileName = System.Uri.UnescapeDataString(FileName);
            // Loaded through FileUtils.FromFile; a null result returns early and leaves the
            // clipboard as it was.
            Image img = fileutils.FileUtils.FromFile(strFileName);

            if (img == null) return;
            Clipboard.SetImage(img);
            
        }

        /// <summary>
        /// 拷贝Gif图
        /// </summary>
        /// <param name="FileName"></param>
        public void copyGif(string FileName)
        {
            if (FileName == null || FileName.Length == 0) return;
            //获得真是的文件名，将转义字符替换为原来的字符
            string strFileName = System.Uri.UnescapeDataString(FileName);
            if (!File.Exists (strFileName))
            {
                return;
            }
            // Reuses copyFile with the current tick count as the show name. A source in the media
            // folder is therefore copied under a fresh name in its own folder, while any other
            // file is placed as is. The still-escaped name is passed because copyFile decodes it
            // itself.
            copyFile(System.DateTime.Now.Ticks.ToString(), FileName);
        }

        public void relayImg(string strFileName)
        {
            mChatBox.relayImage(strFileName);
        }

        public void showImage(string FileName)
        {
                //转义特殊字符
                string strFileName = System.Uri.UnescapeDataString(FileName);
                // Only a picture is handed to the shell, which would run any other file.
                if (!System.IO.File.Exists(strFileName) || !WChatBox.isImageFile(strFileName)) return;
                // SHOW_BY_IE starts at 1 and drops to 0 after the first shell failure. After that,
                // images open in the rundll32 full-screen viewer.
                if (SHOW_BY_IE == 1)
                {
                    openImageByIE(strFileName);
                }
                else 
                    openImageByRunal(strFileName);
        }

        private void openImageByIE(string strFileName)
        {
            try
            {                
                System.Diagnostics.Process.Start(strFileName);               
            }
            catch (Exception)
            {                
                SHOW_BY_IE = 0;
            }
        }
        private void openImageByRunal(string strFileName)
        {
            try
            {
                // A failure here is swallowed and nothing is shown.
                System.Diagnostics.Process.Start("rundll32.exe", string.Format("{0} \"{1}\"", "shimgvw.dll,ImageView_Fullscreen", strFileName));
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// 转发一条消息
        /// </summary>
        /// <param name="msgText"></param>
        public void relay(string msgText)
        {
            // Like the other relay, favourite and menu handlers below, this only passes the page's
            // argument on to the chat box.
            mChatBox.relayText(msgText);
        }


        // 收藏消息
        public void collectNum(string strMsgList)
        { 
            mChatBox.collectNum(strMsgList);
        }

        // 收藏消息
        public void favouriteCommand(JObject j)
        { 
            mChatBox.favouriteCommand(j);
        }

        /// <summary>
        /// 转发一条链接消息
        /// </summary>
        /// <param name="strFileName"></param>
        public void relayShareLink(string strFileName,string Name)
        {
            mChatBox.relayShareLink(strFileName, Name);
        }

        /// <summary>
        /// 撤回一条消息
        /// </summary>
        /// <param name="j"></param>
        public void revokeMsg(JObject j)
        {
            mChatBox.revokeMsg(j);
        }

        /// <summary>
        /// 转发一条视频
        /// </summary>
        /// <param name="j"></param>
        public void relayVideo(JObject j)
        {
            if (j == null) return;
            // Fields are filled from the page's JSON. A missing or blank msgId ends the call
            // without relaying anything.
            WXMsgVideo messsage = new WXMsgVideo();

            try
            {
                messsage.MsgId = JOUtil.get<string>(j, "msgId");
                if (messsage.MsgId == null ||
                    messsage.MsgId.Trim().Equals(""))
                {
                    return;
                }

                messsage.orgImageFileName = JOUtil.get<string>(j, "orgImageFileName");
                messsage.commonFileName = JOUtil.get<string>(j, "commonFileName");

                int nPos = messsage.commonFileName.IndexOf("file:///");
                if (nPos >= 0)
                {
                    messsage.commonFileName = messsage.commonFileName.Substring(nPos + 8);
                    messsage.commonFileName = messsage.commonFileName.Replace('/', '\\');
                }
                messsage.FileName = messsage.commonFileName;

                messsage.Content = JOUtil.get<string>(j, "content");
                messsage.ImgHeight = JOUtil.get<int>(j, "imgHeight");
                messsage.ImgWidth = JOUtil.get<int>(j, "imgWidth");
            }
            catch (Exception) { }

            // An exception while reading fields is swallowed and the partly filled message is
            // still relayed. Only the blank-id case returns early.
            mChatBox.relayVideoMsg(messsage);
        }

        /// <summary>
        /// 打开分享的名片
        /// </summary>
        /// <param name="msgid"></param>
        public void openShardCard(string msgid)
        {
            mChatBox.openShardCard(msgid);
        }

        /// <summary>
        /// 打开个人聊天窗口
        /// </summary>
        /// <param name="strFriendUserName"></param>
        public void openPrivateChate(string strFriendUserName)
        {           
            mChatBox.openPrivateChate(strFriendUserName);
        }

        // 转发位置
        public void relayPosition(JObject j)
        {
            mChatBox.relayPosition(j);
        }
        // 复制位置名称
        public void copyPostion(JObject j)
        {
            mChatBox.copyPostion(j);
        }

        // 头像点击事件，用于显示用户个人信息
        public void showUserInfo(string strFriendUserName)
        {
            mChatBox.showUserInfo(strFriendUserName);
        }

        /// <summary>
        /// 文件另存为
        /// </summary>
        /// <param name="fileName"></param>
        public void saveFile(string msgId, string fileName)
        {
            if (mChatBox.FriendUser == null) return;
            if (fileName == null || fileName.Length == 0) return;

            string strRealFileName = fileName;
            strRealFileName = System.Uri.UnescapeDataString(strRealFileName);

            // The lookup works as in openFile, except that an existing path is used as given, with
            // no media-folder test.
            if (!System.IO.File.Exists(strRealFileName))
            {
                strRealFileName = WXMediaUtil.getImageDir(mChatBox.MeUser);
                String strExt = WXMediaUtil.getFileExt(fileName);
                if (strExt == null || strExt == "") strExt = fileName;
                strRealFileName = getDocumentFilePath(strRealFileName, msgId + strExt);
                if (strRealFileName == null) return;
            }

            if (System.IO.File.Exists(strRealFileName))
            {
                string sFileName = System.IO.Path.GetFileName(strRealFileName);

                FolderBrowserDialog folder = new FolderBrowserDialog();
                folder.Description = "请选择文件路径";
                if (folder.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The copy keeps the source file name in the chosen folder. File.Copy without
                // overwrite throws if that name already exists there; this is swallowed, and
                // Explorer still opens with that path selected.
                string sFolder = folder.SelectedPath + "\\" + sFileName;
                try
                {
                    System.IO.File.Copy(strRealFileName, sFolder);
                }
                catch (Exception e_)
                {

                }
                try
                {
                    System.Diagnostics.Process.Start("Explorer.exe", "/select,\"" + sFolder + "\"");
                }
                catch (Exception e_)
                {
                }
            }
        }



        // 保存地址
        public void saveAddr(string content)
        {
            // Passes the page's content straight to the chat box, with no decoding here.
            mChatBox.saveAddr(content);
        }

    }
}
