/*
 * Keeps client settings as string key/value pairs in a Hashtable. The pairs are loaded from
 * Config.cfg in the login instance's current directory when the object is built, and written back
 * only when writeConfig is called. Each file line is key=value. The typed properties convert
 * through the setValue overloads and the getters, so a missing key reads as an empty string or as
 * 0.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;


namespace com.solvetec.crm.util
{
    public class ClientConfig
    {

        Hashtable map = null;
        String fileName = null;

        public ClientConfig()
        {
            map = new Hashtable();

            // The path comes from the LoginServlet instance, so that instance has to be reachable
            // before a ClientConfig is constructed.
            fileName = LoginServlet.getInstance().CurrentDirectory+"\\Config.cfg";

            loadConfig();
        }

        public String host
        {
            get
            {
                return getString("host");
            }
            set
            {
                setValue("host", value);
            }
        }

        public int port
        {
            get
            {
                // A missing or non-numeric port reads as 0 rather than throwing.
                return getInt("port");
            }
            set
            {
                setValue("port", value);
            }
        }

        public String user
        {
            get
            {
                return getString("user");
            }
            set
            {
                setValue("user", value);
            }
        }

        public String telephone_ext
        {
            get { return getString("telephone_ext"); }
            set { setValue("telephone_ext", value); }
        }

        /// <summary>
        /// Address of a stand-in WeChat web server (e.g. http://127.0.0.1:9801); empty means the real
        /// WeChat hosts. CommonHttpClient sends every WeChat request there with its own path and query.
        /// </summary>
        public String wx_server
        {
            get { return getString("wx_server"); }
            set { setValue("wx_server", value); }
        }

        private void setValue(String key, int val)
        {
            String strVal = val.ToString();
            setValue(key, strVal);
        }

        private void setValue(String key, bool val)
        {
            String strVal = "false";
            if (val)
                strVal = "true";
            setValue(key, strVal);
        }

        private void setValue(String key, String val)
        {
            if (map.ContainsKey(key))
            {
                map[key] = val;
            }
            else
            {
                map.Add(key, val);
            }
        }

        private int getInt(String key)
        {
            int itInfo = 0;
            try
            {
                // A missing key comes back from getString as "". Convert.ToInt32("") throws
                // FormatException, and the empty catch turns that into 0; "8080" gives 8080.
                itInfo = Convert.ToInt32(getString(key));
            }
            catch (Exception)
            {

            }
            return itInfo;
        }

        private String getString(String key)
        {
            object obVal = map[key];
            if (obVal == null)
                return "";
            return obVal.ToString();
        }

        private bool getBoolean(String key)
        {
            // Only "true" or "1" count as true after trimming, so "True" or "yes" read as false.
            String strVal = getString(key).Trim();
            if (strVal.Equals("true") || strVal.Equals("1"))
                return true;
            return false;
        }

        private void loadConfig()
        {
            if (!File.Exists(fileName))
            {
                //使用默认值
            }
            else
            {
                StreamReader rl = new StreamReader(fileName);
                while (rl.Peek() > -1)
                {
                    String strLine = rl.ReadLine();
                    // Splits on every '=', so a value containing '=' gives more than two parts and
                    // the whole line is skipped, as is a line with no '='.
                    String[] strs = strLine.Split('=');
                    if (strs.Length == 2)
                    {
                        // Hashtable.Add throws if the file repeats a key, so a duplicated line
                        // makes the constructor fail.
                        map.Add(strs[0], strs[1]);
                    }
                }
                rl.Close();
            }

        }

        public void writeConfig()
        {
            // This StreamWriter constructor overwrites the whole file. Entries are written in
            // Hashtable enumeration order, which need not match the order they were read.
            StreamWriter sw = new StreamWriter(fileName);
            foreach (System.Collections.DictionaryEntry de in map)
            {
                String strKey = de.Key.ToString();
                String strVal = de.Value.ToString();
                sw.WriteLine(strKey + "=" + strVal);
            }
            sw.Flush();
            sw.Close();
        }
    }
}
