/*
 * Image message that adds media fields read from the JSON and holds the downloaded bytes. Callers
 * fill rawData; the protected covertRaw2String turns it into a base64 data URI stored in mHtmlData
 * and Msg, and htmlData exposes that string. Audio, sticker and verification messages derive from
 * this class, so each of their JSON constructors also reads these image fields.
 */
using com.solvetec.crm.utils;
using Newtonsoft.Json.Linq;
using System.IO;

namespace com.solvetec.crm.objs
{
    public class WXMsgImage:WXMsg
    {
        /// <summary>
        /// Bytes set through rawData; they are the source for the data URI.
        /// </summary>
        private byte[] mRawData;
        /// <summary>
        /// Protected so the sticker override can write its GIF URI here; null until a conversion
        /// runs.
        /// </summary>
        protected string mHtmlData = null;
        /// <summary>
        /// Separate byte store exposed as orgRawData and cleared by clean.
        /// </summary>
        private byte[] mOrgRawData;

        public WXMsgImage() : base()
        {
            mType = WXMsgDefine.WX_M_IMAGE;
        }

        //状态、图片状态、文件大小、语音长度、播放长度 是否为整数
        public WXMsgImage(JObject rawJson) : base(rawJson)
        {
            // Set here, then set again by each derived constructor that runs afterwards.
            mType = WXMsgDefine.WX_M_IMAGE;
            this.Status = rawJson.get<int>("Status");
            this.ImgStatus = rawJson.get<int>("ImgStatus");
            this.FileSize = rawJson.get<int>("FileSize");
            this.VoiceLength = rawJson.get<int>("VoiceLength");
            this.PlayLength = rawJson.get<int>("PlayLength");
            this.ImgHeight = rawJson.get<int>("ImgHeight");
            this.ImgWidth = rawJson.get<int>("ImgWidth");
            this.ImgStatus = rawJson.get<int>("ImgStatus");
            this.NewMsgId = rawJson.get<string>("NewMsgId");
            this.Ticket = rawJson.get<string>("Ticket");

            this.StatusNotifyUserName = rawJson.get<string>("StatusNotifyUserName");
            this.Url = rawJson.get<string>("Url");
            this.MediaId = rawJson.get<string>("MediaId");
            this.FileName = rawJson.get<string>("FileName");
            this.CreateTime = rawJson.get<string>("CreateTime");
            this.VoiceLength = rawJson.get<int>("VoiceLength");

            this.commonFileName = rawJson.get<string>("commonFileName");
            this.orgImageFileName = rawJson.get<string>("orgImageFileName");
        }

        public int Status { get; set; }
        public int ImgStatus { get; set; }
        public int FileSize { get; set; }
        public int VoiceLength { get; set; }
        public int PlayLength { get; set; }
        public string CreateTime { get; set; }
        public string FileName { get; set; }
        public string MediaId { get; set; }
        public string Url { get; set; }
        public string StatusNotifyUserName { get; set; }
        public int ImgHeight { get; set; }
        public int ImgWidth { get; set; }
        public string Ticket { get; set; }
        public string NewMsgId { get; set; } 

        public byte[] rawData
        {
            get
            {
                return mRawData;
            }
            set
            {
                mRawData = value;
            }
        }

        public string htmlData
        {
            get
            {
                return mHtmlData;
            }
        }

        /// <summary>
        /// Produces a data URI for image messages only, so a derived instance with a changed mType
        /// does nothing here unless it overrides. E.g. bytes FF D8 encode to /9g=, giving
        /// data:img/jpg;base64,/9g=.
        /// </summary>
        protected virtual void covertRaw2String()
        {
            if (Type != WXMsgDefine.WX_M_IMAGE)
                return;
            if (mRawData == null || mRawData.Length == 0)
                return;
            // The MemoryStream copy holds the same bytes as mRawData; afterwards Msg is replaced
            // by the URI.
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(mRawData, 0, mRawData.Length);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                mHtmlData = "data:img/jpg;base64," + System.Convert.ToBase64String(ms.ToArray());
                ms.Close();
                this.Msg = mHtmlData;
            }

        }

        public byte[] orgRawData
        {
            get
            {
                return mOrgRawData;
            }
            set
            {
                mOrgRawData = value;
            }
        }

        public string commonFileName
        {
            get;
            set;
        }
        public string orgImageFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Clears the image fields after the base fields; byte arrays are released by reference,
        /// not zeroed.
        /// </summary>
        protected override void clean()
        {
            base.clean();
            orgImageFileName = null;
            commonFileName = null;
            mOrgRawData = null;
            mRawData = null;
            mHtmlData = null;
            NewMsgId = null;
            StatusNotifyUserName = null;
            Ticket = null;
            Url = null;
            MediaId = null;
            FileName = null;
            CreateTime = null;
        }


    }
}
