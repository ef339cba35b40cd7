/*
 * Represents a location message. Its XML text is parsed into point-of-interest name, label,
 * coordinates, scale and map type.
 */
using System;
using System.Xml;
using com.solvetec.crm.utils;
using Newtonsoft.Json.Linq;
namespace com.solvetec.crm.objs
{
    public class WXMsgLocation : WXMsgImage
    {
        //位置消息
        public WXMsgLocation() : base()
        {
            isFavourite = false;
            mType = WXMsgDefine.WX_M_POSITION;
            //状态设置为成功。
            sendingState = 1;
        }


        /// <summary>
        /// Both Msg and Content are replaced by OriContent before parsing, so the base
        /// constructor's Content is not what gets parsed.
        /// </summary>
        public WXMsgLocation(JObject jo) : base(jo)
        {

            mType = WXMsgDefine.WX_M_POSITION;
            sendingState = 1;
            //判断位置源。OriContent中。
            Msg = Content = JOUtil.get<string>(jo, "OriContent");
            initByContent(Msg);
        }

        /// <summary>
        /// If the XML cannot be loaded, the properties keep their previous values, which are null
        /// on a new object.
        /// </summary>
        private void initByContent(string strMsg)
        {
            XMLUtil xml = new XMLUtil(strMsg);
            XmlDocument doc = xml.xmlDoc;
            if (doc == null)
                return;

            poiname = getPropertyValue(doc, "poiname");
            label = getPropertyValue(doc, "label");
            x = getPropertyValue(doc, "x");
            y = getPropertyValue(doc, "y");
            scale = getPropertyValue(doc, "scale");
            maptype = getPropertyValue(doc, "maptype");
        }

        public String poiname { get; set; }
        public string label { get; set; }
        public string x { get; set; }

        public string y { get; set; }

        public string scale { get; set; }

        public string maptype { get; set; }

        /// <summary>
        /// Public entry for re-parsing outgoing content; it only fills the properties and does not
        /// store strMsg in Content or Msg.
        /// </summary>
        public void createContent(string strMsg)
        {
            initByContent(strMsg);
        }

        /// <summary>
        /// Looks for the first child of the root element named location, whatever the root is
        /// called, and scans again on each of the six calls. For &lt;msg&gt;&lt;location
        /// x="39.9"/&gt;&lt;/msg&gt;, x gives "39.9" and scale gives "" because GetAttribute
        /// returns empty for a missing attribute. A document with no location child also gives "".
        /// </summary>
        private string getPropertyValue(XmlDocument doc, string strPropertyName)
        {
            XmlElement root = doc.DocumentElement;
            XmlNodeList nl = root.ChildNodes;
            XmlElement xm = null;
            foreach (XmlNode n in nl)
            {
                if ((n.Name != null) && (n.Name.Equals("location")))
                {
                    xm = (XmlElement)n;
                    break;
                }
            }
            if (xm == null)
                return "";
            return xm.GetAttribute(strPropertyName);
        }
    }
}
