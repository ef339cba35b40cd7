/*
 * Declares the actions a chat message view can hand to its host: playing video and audio, picking
 * emoji, and copying, saving, opening and relaying messages, files, links and positions, plus
 * favourite and revoke commands. Message and file references travel as strings, while richer
 * requests arrive as JObject.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Wechat.WXForm.Controls
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly.
    /// </summary>
    interface IWebKitScriptInteractor
    {
        int playVideo(string strMsgId);

        int play(string strAudioFileName);

        void onSelectEmoji(string strFaceType, string strClassName, string strTitle);

		void relay(string msgText);

        void showImage(string msgId);

		void relayImg(string FileName);

		void copyGif(string FileName);

		void copyImage(string FileName);

        void copyFile(string Id, string FileName);

        void copyWords(string p);

        void relayShareLink(string p1, string p2);

        void favouriteCommand(JObject j);

        void collectNum(string p);

        void revokeMsg(JObject j);

        void openFile(string p1, string p2);

        void relayVideo(JObject j);

        void openShardCard(string msgid);

        void openPrivateChate(string strFriendUserName);

        void relayPosition(JObject j);

        void copyPostion(JObject p);

        void showUserInfo(string strFriendUserName);

        void saveFile(string msgId, string fileName);

        void saveAddr(string content);
    }
}
