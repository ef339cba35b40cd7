/*
 * Holds the two JSON sync-key objects used by the sync client and turns the check key into the
 * query-string form that synccheck requests need. setSyncKey stores its own re-parsed copy of each
 * accepted key. On the first accepted key it also seeds the check key from the same object, so
 * getSyncCheckKey has data before setSyncCheckKey is ever called. Both setters ignore a key whose
 * Count is 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using com.solvetec.crm.utils;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace com.solvetec.crm.WeixinApp
{

    class WXSyncKeys
    {
        /// <summary>
        /// Copy of the last accepted sync key; getSyncKey serializes the whole object.
        /// </summary>
        private JObject mSyncKey;
        /// <summary>
        /// Copy of the key used for synccheck; getSyncCheckKey reads only its List array.
        /// </summary>
        private JObject mSyncCheckKey;

        public void setSyncKey(JObject jSyncKey)
        {
            int count = jSyncKey.get<int>("Count");
            if (jSyncKey == null || count == 0)
            {
                logutils.AppLog.log("setSyncKey=>NULL");
                return;
            }
            if (mSyncKey == null)
            {
            }
            else
            {
                if(mSyncKey.Equals(jSyncKey))
                {
                    return; //不更新
                }
            }
            // Serializing and re-parsing gives a new JObject, so later changes to the caller's
            // object do not reach this field.
            mSyncKey = JsonConvert.DeserializeObject<JObject>(jSyncKey.ToString(Formatting.None));
            // Only the first accepted sync key seeds the check key; after that the check key
            // changes only through setSyncCheckKey.
            if (mSyncCheckKey == null)
            {
                setSyncCheckKey(jSyncKey); //初始化时调用
            }
        }

        public void setSyncCheckKey(JObject jSyncKey)
        {
            int count = jSyncKey.get<int>("Count");
            if (jSyncKey == null || count == 0)
            {
                logutils.AppLog.log("setSyncCheckKey=>NULL");
                return;
            }
            if (mSyncCheckKey == null)
            {
            }
            else
            {
                if (mSyncCheckKey.Equals(jSyncKey))
                {
                    return; //不更新
                }
            }
            mSyncCheckKey = JsonConvert.DeserializeObject<JObject>(jSyncKey.ToString(Formatting.None));
        }

        public string getSyncKey()
        {
            // Returns null when no key is held or it has no properties, whereas getSyncCheckKey
            // returns an empty string in the same case.
            if(mSyncKey ==null || mSyncKey.Count ==0)
            {
                return null;
            }
            return mSyncKey.ToString(Formatting.None);
        }

        public string getSyncCheckKey()
        {
            if (mSyncCheckKey == null || mSyncCheckKey.Count == 0)
            {
                return "";
            }
            string s = "";
            StringBuilder sb = new StringBuilder();
            JArray keys = mSyncCheckKey.get<JArray>("List");
            if (keys == null || keys.Count == 0)
            {
                return "";
            }
            // Each List entry becomes Key_Val followed by the URL-encoded pipe %7C; e.g. entries
            // {Key:1,Val:5} and {Key:2,Val:9} give 1_5%7C2_9%7C before the trim below.
            foreach (JObject o in keys)
            {
                sb.Append(o["Key"].ToString());
                sb.Append("_");
                sb.Append(o["Val"].ToString());
                sb.Append("%7C");
            }
            s = sb.ToString();

            // Drops the final %7C, so the example above becomes 1_5%7C2_9.
            if (s.EndsWith("%7C"))
            {
                s = s.Substring(0, s.Length - 3);
            }
            sb.Clear();
            sb = null;
            return s;
        }

    }
}
