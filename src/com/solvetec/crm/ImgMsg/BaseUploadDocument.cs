using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.objs;
using com.solvetec.crm.threads;
using com.solvetec.crm.utils;
using com.solvetec.crm.WeixinApp;

namespace com.solvetec.crm.ImgMsg
{
    /// <summary>
    /// Queued job that copies the file of a media message (image, emoticon, voice, video, document)
    /// to the CRM file server at host (WXConfig's upload path). The file is recorded in
    /// weixin_document first; the server keeps it under that id, which the history and favourites
    /// read back through readweixin.php?id=. A failed upload drops the record again.
    /// </summary>
    public class BaseUploadDocument : IThreadMessage
    {
        private WXMsg mMsg;
        private WXAccountService mAccountService;
        private String mHost;

        public BaseUploadDocument(WXMsg msg, WXAccountService was, String host)
        {
            mMsg = msg;
            mAccountService = was;
            mHost = host;
        }

        public void run()
        {
            upload(mAccountService, mHost, mMsg, mMsg == null ? null : mMsg.MsgId);
        }

        public void clean()
        {
            mMsg = null;
            mAccountService = null;
        }

        /// <summary>
        /// The local file that holds the message's media, or null.
        /// </summary>
        internal static String mediaFile(WXMsg msg)
        {
            WXMsgImage m = msg as WXMsgImage;
            if (m == null)
            {
                return null;
            }
            String[] names = new String[] { m.orgImageFileName, m.commonFileName };
            if (msg.Type == WXMsgDefine.WX_M_AUTOMATION || msg.Type == WXMsgDefine.WX_M_AUDIO)
            {
                names = new String[] { m.commonFileName, m.orgImageFileName };
            }
            foreach (String name in names)
            {
                if (name != null && name.Length > 0 && File.Exists(name))
                {
                    return name;
                }
            }
            return null;
        }

        /// <summary>
        /// 0 when the file of msg is on the file server under a weixin_document record for msgId.
        /// </summary>
        internal static int upload(WXAccountService was, String host, WXMsg msg, String msgId)
        {
            if (was == null || msg == null || msgId == null || msgId.Length == 0 || host == null || host.Length == 0)
            {
                return -1;
            }
            String fileName = mediaFile(msg);
            if (fileName == null)
            {
                return -1;
            }
            byte[] data = File.ReadAllBytes(fileName);
            String name = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

            WeixinDocumentInfo doc = new WeixinDocumentInfo();
            doc.uin = msg.UIN;
            doc.msg_id = msgId;
            doc.server_ip = host;
            doc.file_name = name;
            doc.file_size = data.Length;
            WeixinDocumentDB db = new WeixinDocumentDB();
            int id = db.add(doc);
            if (id <= 0)
            {
                return -1;
            }

            String path = WXConfig.HTTP_UP_IMG.Substring(WXConfig.HTTP_HOST.Length);
            HttpWebRequest request = was.create("http://" + host + path, was.cookies, "POST", null);
            String boundary = Guid.NewGuid().ToString().Replace("-", "");
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            Dictionary<String, String> fields = new Dictionary<String, String>();
            fields.Add("id", id.ToString());
            fields.Add("uin", msg.UIN);
            fields.Add("msg_id", msgId);
            fields.Add("msg_type", msg.Type.ToString());
            byte[] ret = null;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (KeyValuePair<String, String> f in fields)
                    {
                        sb.Append("--" + boundary + "\r\n");
                        sb.Append("Content-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n");
                        sb.Append(f.Value + "\r\n");
                    }
                    sb.Append("--" + boundary + "\r\n");
                    sb.Append("Content-Disposition: form-data; name=\"file\"; filename=\"" + name + "\"\r\n");
                    sb.Append("Content-Type: application/octet-stream\r\n\r\n");
                    byte[] head = Encoding.UTF8.GetBytes(sb.ToString());
                    ms.Write(head, 0, head.Length);
                    ms.Write(data, 0, data.Length);
                    byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                    ms.Write(tail, 0, tail.Length);
                    using (Stream s = request.GetRequestStream())
                    {
                        ms.WriteTo(s);
                    }
                }
                ret = was.readResponseByRequest(request);
            }
            catch (Exception e)
            {
                was.onLogMessage("upload document " + name, e);
            }
            if (ret == null)
            {
                db.delete(id);
                return -1;
            }
            return 0;
        }
    }
}
