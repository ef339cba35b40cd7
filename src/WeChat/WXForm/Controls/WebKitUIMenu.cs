/*
 * Turns menu commands posted from a WebKit chat page into calls on an IWebKitScriptInteractor.
 * processCommand reads the integer "cmd" field and picks one branch. Most branches parse the "obj"
 * field, which holds a JSON string, through objParamByCommand. Other branches pass "obj" on as a
 * plain string, or hand over the whole command. Copy and relay then branch again on the message's
 * "type" field, compared against WXMsgDefine constants. File actions choose between
 * "commonFileName" and "orgImageFileName" by the "isWXDocument" flag.
 */
using System;
using System.Collections.Generic;
using Wechat.WXForm.Controls;
using com.solvetec.crm.cache;
using com.solvetec.crm.dao;
using com.solvetec.crm.objs;
using com.solvetec.crm.utils;
using Newtonsoft.Json.Linq;
using Wechat.WXForm.Controls;
using com.solvetec.crm.util;
using Newtonsoft.Json;
namespace Wechat.WXForm.Controls
{
    class WebKitUIMenu
    {
        /// <summary>
        /// These are the values matched against the "cmd" field. Code 13 (emoji selection) has no
        /// constant and is tested as a literal in processCommand.
        /// </summary>
        private const int CHATMSG_PLAY = 1;
        private const int CHATMSG_SHOW_IMAGE = 2;
        private const int CHATMSG_COPY = 3;
        private const int CHATMSG_RELAY = 4;
        private const int CHATMSG_FAVOURITE = 5;
        private const int CHATMSG_SAVE_PHONE_TO_CUSTOME = 7;
        private const int CHATMSG_FILE_OPEM = 10;
        private const int CHATMSG_SHOW_VIDEO = 11;
        private const int CHATMSG_OPEN_NEW_BROWSER = 12;
        private const int CHATMSG_REVOKE = 14;
        private const int CHATMSG_SHOW_SHARCARD = 15;
        private const int CHATMSG_TELECOPY = 16;
        private const int CHATMSG_SHOW_PRIVATE_CATE = 17;
        private const int CHATMSG_OPEN_CARD = 20;
        private const int CHATMSG_SAVE_FILE = 21;
        private const int CHATMSG_SAVE_ADDR = 22;

        private IWebKitScriptInteractor mScriptObj = null;
        public WebKitUIMenu(IWebKitScriptInteractor js)
        {
            mScriptObj = js;
        }
        /// <summary>
        /// Reads "obj" as a string and parses it into a JObject. If parsing throws, the exception
        /// is discarded and null is returned, so callers receive null when "obj" is not valid JSON.
        /// </summary>
        JObject objParamByCommand(JObject jo)
        {
            string strParamObject = JOUtil.get<string>(jo, "obj");
            JObject jobjParam = null;
            try
            {
                jobjParam = JsonConvert.DeserializeObject<JObject>(strParamObject);
                return jobjParam;
            }
            catch (Exception)
            {

            }
            return null;
        }
        public void processCommand(JObject jo) {
            int nCmdType = -1;
            nCmdType = JOUtil.get<int>(jo, "cmd");
            JObject jobjParam;
            // The emoji command expects "obj" to already be a JSON object rather than a string, so
            // it reads the token directly instead of going through objParamByCommand.
            if (nCmdType == 13)
            {
                JObject jobj = jo ["obj"].Value<JObject>();
                mScriptObj.onSelectEmoji(JOUtil.get<string>(jobj, "faceType"), JOUtil.get<string>(jobj, "className"),
                    JOUtil.get<string>(jobj, "title"));
            }
            else if (nCmdType == CHATMSG_PLAY)
            {
                // jobjParam may be null here when "obj" failed to parse, and it goes on to
                // JOUtil.get without a check, as in the other parsing branches.
                jobjParam = objParamByCommand(jo);
                mScriptObj.play(JOUtil.get<string>(jobjParam, "msgId"));
            }
            else if (nCmdType == CHATMSG_SHOW_IMAGE)
            {
                jobjParam = objParamByCommand(jo);
                mScriptObj.showImage(JOUtil.get<string>(jobjParam, "orgImageFileName"));
            }
            else if (nCmdType == CHATMSG_COPY)
            {
                
                jobjParam = this.objParamByCommand(jo);
                this.copyCommond(jobjParam);
            }
            else if (nCmdType == CHATMSG_RELAY)
            {
                jobjParam = this.objParamByCommand(jo);
                this.relayCommand(jobjParam);
            }
            else if (nCmdType == CHATMSG_FAVOURITE)
            {
                jobjParam = this.objParamByCommand(jo);
                this.favouriteCommand(jobjParam);
            }
            else if (nCmdType == CHATMSG_SAVE_PHONE_TO_CUSTOME)
            {
                jobjParam = this.objParamByCommand(jo);
                this.savePhoneToCustomeCommand(jobjParam);
            }
            else if (nCmdType == CHATMSG_FILE_OPEM)
            {
                jobjParam = this.objParamByCommand(jo);
                // An isWXDocument value of 1 uses commonFileName as the file to open; any other
                // value uses orgImageFileName. The save, relay and copy share-link branches follow
                // the same rule.
                if (JOUtil.get<int>(jobjParam, "isWXDocument") == 1)
                {
                    mScriptObj.openFile(JOUtil.get<string>(jobjParam, "msgId"),
                        JOUtil.get<string>(jobjParam, "commonFileName"));
                }
                else
                {
                    mScriptObj.openFile(JOUtil.get<string>(jobjParam, "msgId"),
                        JOUtil.get<string>(jobjParam, "orgImageFileName"));
                }
            }
            else if (nCmdType == CHATMSG_SHOW_VIDEO)
            {
                jobjParam = this.objParamByCommand(jo);
                mScriptObj.playVideo(JOUtil.get<string>(jobjParam, "msgId"));
            }
            else if (nCmdType == CHATMSG_OPEN_NEW_BROWSER)
            {
                // The new-browser, share-card, private-chat and open-card commands take "obj" as a
                // plain string and do not parse it.
                CSharpJavaScriptObject.openNewUrl(JOUtil.get<string>(jo, "obj"));
            }
            else if (nCmdType == CHATMSG_REVOKE)
            {
                // Revoke hands the entire command object to the interactor, not the parsed "obj".
                mScriptObj.revokeMsg(jo);
            }
            else if (nCmdType == CHATMSG_SHOW_SHARCARD)
            {
                string strCard = JOUtil.get<string>(jo, "obj");
                mScriptObj.openShardCard(strCard);
            }
            else if (nCmdType == CHATMSG_TELECOPY)
            {
                jobjParam = this.objParamByCommand(jo);
                string strContent = JOUtil.get<string>(jobjParam, "orgMsg");
                // Only the first number that Tools.foundTelephone returns is copied. If the check
                // passes but the list is null or empty, the method returns without copying
                // anything.
                if (Tools.hasTelephone(strContent))
                {
                    List<string> lstTel= Tools.foundTelephone(strContent);
                    if (null == lstTel || lstTel.Count == 0) return;
                    strContent = lstTel[0];
                    EncryptPhoneCopyTool.copy(strContent);
                }
            }
            else if (nCmdType == CHATMSG_SHOW_PRIVATE_CATE)
            {
                string strPrivateChat = JOUtil.get<string>(jo, "obj");
                this.mScriptObj.openPrivateChate(strPrivateChat);
            }else if (nCmdType == CHATMSG_OPEN_CARD)
            {
                string strUserInfo = JOUtil.get<string>(jo, "obj");
                this.mScriptObj.showUserInfo(strUserInfo);
            }
            else if (CHATMSG_SAVE_FILE == nCmdType)
            {
                jobjParam = this.objParamByCommand(jo);
                if (JOUtil.get<int>(jobjParam, "isWXDocument") == 1)
                {
                    mScriptObj.saveFile(JOUtil.get<string>(jobjParam, "msgId"),
                        JOUtil.get<string>(jobjParam, "commonFileName"));
                }
                else
                {
                    mScriptObj.saveFile(JOUtil.get<string>(jobjParam, "msgId"),
                        JOUtil.get<string>(jobjParam, "orgImageFileName"));
                }
            }
            else if (nCmdType == CHATMSG_SAVE_ADDR)
            {
                // The address is taken from the message's original text in "orgMsg".
                jobjParam = objParamByCommand(jo);
                string str = JOUtil.get<string>(jobjParam, "orgMsg");
                mScriptObj.saveAddr(str);
            }

            
        }
        void favouriteCommand(JObject j) {
           mScriptObj.favouriteCommand(j); 
        }
        void savePhoneToCustomeCommand(JObject j) {
            mScriptObj.collectNum(JOUtil.get<string>(j, "orgMsg"));
        }
        void relayCommand(JObject j) {
            // Image and WX_M_AUTOMATION messages are relayed the same way, by orgImageFileName.
            // Any type not listed in this chain is silently ignored.
            int nMsgType = JOUtil.get<int>(j, "type");
            if (nMsgType == WXMsgDefine.WX_M_IMAGE || nMsgType == WXMsgDefine.WX_M_AUTOMATION )
            {
                mScriptObj.relayImg(JOUtil.get<string>(j, "orgImageFileName"));
            }
            else if (nMsgType == WXMsgDefine.WX_M_SHARE_LINK)
            {
                // relayShareLink takes the stored path first and the display name "fileName"
                // second.
                if (JOUtil.get<int>(j, "isWXDocument") == 1)
                {
                    mScriptObj.relayShareLink(JOUtil.get<string>(j, "commonFileName")
                        , JOUtil.get<string>(j, "fileName"));
                }
                else
                {
                    mScriptObj.relayShareLink(JOUtil.get<string>(j, "orgImageFileName"),
                        JOUtil.get<string>(j, "fileName"));
                }
            }
            else if (nMsgType == WXMsgDefine.WX_M_TEXXT)
            {
                mScriptObj.relay(JOUtil.get<string>(j, "orgMsg"));
            }
            else if (nMsgType == WXMsgDefine.WX_M_VIDEO)
            {
                // Video and position relays pass the whole parsed object, so the interactor picks
                // its own fields.
                mScriptObj.relayVideo(j);
            }else if (nMsgType == WXMsgDefine.WX_M_POSITION)
            {
                mScriptObj.relayPosition(j);
            }
        }

        public void copyCommond(JObject j)
        {

            // Unlike relay, copy handles images and WX_M_AUTOMATION messages separately, calling
            // copyImage and copyGif respectively. Types not listed here are ignored.
            int nMsgType = JOUtil.get<int>(j, "type");
            if (nMsgType == WXMsgDefine.WX_M_IMAGE)
            {
                mScriptObj.copyImage(JOUtil.get<string>(j, "orgImageFileName"));
            }
            else if (nMsgType == WXMsgDefine.WX_M_SHARE_LINK)
            {
                if (JOUtil.get<int>(j, "isWXDocument") == 1)
                {
                    // copyFile takes the display name first and the path second, the reverse of
                    // relayShareLink's argument order.
                    mScriptObj.copyFile(JOUtil.get<string>(j, "fileName"), JOUtil.get<string>(j, "commonFileName"));
                }
                else
                {
                    mScriptObj.copyFile(JOUtil.get<string>(j, "fileName"), JOUtil.get<string>(j, "orgImageFileName"));
                }
            }
            else if (nMsgType == WXMsgDefine.WX_M_TEXXT)
            {
                String strContect=JOUtil.get<string>(j, "orgMsg");
                // When the text contains a phone number and the current user lacks privilege 1341,
                // each number found is replaced with its Tools.encryptTelephone form before the
                // text reaches the clipboard. Users holding the privilege copy the text unchanged.
                if(Tools.hasTelephone(strContect)){
                       CommonDataCache mCache = CommonDataCache.getInstance();
                       if (!mCache.hasPrivi(1341))
                        {
                             List<string> lstTelePhone=Tools.foundTelephone(strContect);
                             // String.Replace substitutes every occurrence at once. If a number
                             // appears twice, the first pass replaces both copies, and a later
                             // duplicate in the list finds nothing left to replace.
                             foreach(string str in lstTelePhone){
                                 strContect=strContect.Replace(str, Tools.encryptTelephone(str));
                             }
                        }
                }
                
                // The page marks line breaks as "<br/>". These are turned into Environment.NewLine
                // so that text pasted elsewhere keeps its lines; for example, "a<br/>b" becomes
                // "a\r\nb" on Windows.
                if (strContect.Contains("<br/>"))
                {
                    strContect = strContect.Replace("<br/>", System.Environment.NewLine);
                }
                mScriptObj.copyWords(strContect);
            }
            else if (nMsgType == WXMsgDefine.WX_M_AUTOMATION)
            {
                mScriptObj.copyGif(JOUtil.get<string>(j, "orgImageFileName"));
            }
            else if (nMsgType == WXMsgDefine.WX_M_POSITION)
            {
                this.mScriptObj.copyPostion(j);
            }
        }
        
    }
}
