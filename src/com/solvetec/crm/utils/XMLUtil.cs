/*
 * Parses an HTML-escaped string as XML and reads element text from it by name. load decodes the
 * input, may strip a leading "@...:<br/>" prefix, and sets mDocs and, only when parsing succeeds,
 * mDocsXML. get uses the XML lookup when a parsed document exists and falls back to plain string
 * splitting on the decoded text otherwise.
 */
using System;
using System.Xml;
using System.Web;

using logutils;

namespace com.solvetec.crm.utils
{
    public class XMLUtil
    {
        /// <summary>
        /// Assigned only on a successful parse, so a later failed load keeps the earlier document
        /// while mDocs changes.
        /// </summary>
        private XmlDocument mDocsXML;

        private String mDocs;

        public XMLUtil(String strEncodeXML)
        {
            load(strEncodeXML);
        }

        public XMLUtil()
        {
        }

        /// <summary>
        /// Returns 0 on every path; whether parsing worked shows only through xmlDoc.
        /// </summary>
        public Int32 load(String strEncodeXML)
        {
            if (strEncodeXML == null || strEncodeXML.Length == 0)
            {
                return 0;
            }

            mDocs = HttpUtility.HtmlDecode(strEncodeXML);

            XmlDocument lDocsXML = new XmlDocument();
            // Null resolver stops external DTDs and entities from being fetched while parsing.
            lDocsXML.XmlResolver = null;
            try
            {
                String strDoc = mDocs;
                // For "@name:<br/><a>1</a>" everything up to and including ":<br/>" is dropped,
                // leaving "<a>1</a>".
                if (strDoc.StartsWith("@"))
                {
                    string split = ":<br/>";
                    int index = strDoc.IndexOf(split);
                    if (index > 0)
                    {
                        strDoc = strDoc.Substring(index + split.Length);
                    }
                }
                lDocsXML.LoadXml(strDoc);
                mDocsXML = lDocsXML;
            }
            catch (Exception)
            {
                lDocsXML = null;
                return 0;
            }

            return 0;
        }

        public String get(String strNodeName)
        {
            if (mDocsXML == null)
            {
                return getRawString(strNodeName);
            }

            return getXML(strNodeName);
        }

        public String getRawString(String strNodeName)
        {
            if (mDocs == null || strNodeName == null || strNodeName.Length == 0)
            {
                return "";
            }

            // For "x<id>5</id>" and "id" the split gives ["x","5</id>"] and the result is "5";
            // only the first occurrence counts.
            String[] strHead = mDocs.Split(new string[] { "<" + strNodeName + ">" }, StringSplitOptions.None);
            if (strHead.Length == 1)
            {
                // Tag absent: the whole decoded text is returned, not "".
                return mDocs;
            }

            if (strHead.Length > 1)
            {
                String strTail = "</" + strNodeName + ">";
                int index = strHead[1].IndexOf(strTail);
                // An empty element gives index 0 and falls through to "".
                if (index > 0)
                {
                    string strValue = strHead[1].Substring(0, index);
                    if (strValue != null && strValue.Length > 0)
                    {
                        // A second decode, so doubly escaped entities in the value are unescaped.
                        strValue = HttpUtility.HtmlDecode(strValue);
                        return strValue;
                    }
                }
            }
            return "";
        }      

        /// <summary>
        /// strNodeName is an XPath expression evaluated relative to each child of the root and then
        /// each grandchild, so for &lt;r&gt;&lt;a&gt;&lt;id&gt;5&lt;/id&gt;&lt;/a&gt;&lt;/r&gt;
        /// "id" yields "5"; a malformed expression throws, is logged, and gives "".
        /// </summary>
        public String getXML(String strNodeName)
        {
            if (mDocsXML == null || strNodeName == null || strNodeName.Length == 0)
            {
                return "";
            }

            try
            {
                XmlElement rootElemnt = mDocsXML.DocumentElement;

                XmlNodeList nodelist = rootElemnt.ChildNodes;
                foreach (XmlNode childNode in nodelist)
                {
                    XmlNode node = childNode.SelectSingleNode(strNodeName);
                    if (node != null)
                    {
                        String value = node.InnerText;
                        return value;
                    }

                    foreach (XmlNode xn in childNode.ChildNodes)
                    {
                        XmlNode xn2 = xn.SelectSingleNode(strNodeName);
                        if (xn2 != null)
                        {
                            string value = xn2.InnerText;
                            return value;
                        }
                    }                    
                }
            }
            catch (Exception e)
            {
                AppLog.log("XMLUtil::get(string strNodeName) = > " + strNodeName + " : " + e.Message, e);
            }
            return "";
        }


        /// <summary>
        /// Null until a load parses successfully.
        /// </summary>
        public XmlDocument xmlDoc
        {
            get { return mDocsXML; }
        }



    }
}
