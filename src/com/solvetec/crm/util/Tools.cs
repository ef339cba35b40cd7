/*
 * Collects stateless helper routines that clean free text and pull phone numbers, e-mail
 * addresses, dates and amounts out of it. They also classify phone numbers by pattern, mask them
 * or reversibly scramble them, build SQL OR-conditions, spell amounts in Chinese capital numerals,
 * and convert between dates, timestamps and file names. The phone finders pass each regex hit
 * through getTelephoneKind, which runs the Is* pattern checks in a fixed order. Accepted hits are
 * then masked with encodeTel or scrambled with encryptTelephone. The Db encrypt and decrypt pairs
 * both XOR each byte with a key byte and then invert it, so the decrypt call with the same key
 * reverses the encrypt call. Settings such as the scrambling key, masking rule, table-name switch
 * and dialling prefix are read from BasicConfig when a method runs, and dtStart is the class's
 * only field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Data;
using System.Security.Cryptography;
using System.Net.NetworkInformation;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// Nearly every member is static and can be called without an instance. A few methods, such as
    /// is_in_list and DecryptY3String4, are instance methods and need an object.
    /// </summary>
    public class Tools
    {
        /// <summary>
        /// The epoch converted to local wall-clock time. getTimeStamp subtracts it from a local
        /// DateTime so that the result counts milliseconds since the epoch, and timeStampToDate
        /// adds ticks back onto it.
        /// </summary>
        private static DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

        /// <summary>
        /// Turns an HTML fragment into plain text: it drops script and style blocks, turns br tags
        /// into newlines and removes every other tag. A null input gives "". Example:
        /// "a&lt;br/&gt;b&lt;b&gt;c&lt;/b&gt;" becomes "a\nbc".
        /// </summary>
        public static string outTag(string str)
        {
            if (str == null)
                return "";

            string strOutput = str;

            // Spaces are turned into &nbsp; for the regex passes and turned back at the end. As a
            // result, any literal &nbsp; already in the input also comes out as a plain space.
            strOutput = strOutput.Replace(" ", "&nbsp;");
            strOutput = strOutput.Replace("&amp;", "&");
            strOutput = strOutput.Replace("<", "<");
            strOutput = strOutput.Replace(">", ">");
            // The lazy (?:.|\s)*? can cross line breaks, so a block is removed from its opening
            // tag to the nearest closing tag. Only the all-lowercase and all-uppercase spellings
            // are matched, one pattern each.
            strOutput = Regex.Replace(strOutput, "<script(?:.|\\s)*?</script>", "");
            strOutput = Regex.Replace(strOutput, "<SCRIPT(?:.|\\s)*?</SCRIPT>", "");

            strOutput = Regex.Replace(strOutput, "<STYLE(?:.|\\s)*?</STYLE>", "");
            strOutput = Regex.Replace(strOutput, "<style(?:.|\\s)*?</style>", "");

            // Each <br ...> tag, with or without attributes or a slash, becomes a newline before
            // the general tag strip below runs. Without this order the line breaks would be lost.
            strOutput = Regex.Replace(strOutput, "<br(.)*?>", "\n");
            strOutput = Regex.Replace(strOutput, "<BR(.)*?>", "\n");
            // Removes any remaining <...> tag. It runs after the script, style and br passes so
            // that those blocks are handled first.
            strOutput = Regex.Replace(strOutput, "<[^>]*>", "");

            // Restores the spaces that were protected at the start.
            strOutput = strOutput.Replace("&nbsp;", " ");


            return strOutput;
        }
        /// <summary>
        /// 根据日期获取时间戳
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static long getTimeStamp(DateTime date)
        {
            DateTime dateTime = date;
            // One tick is 100 ns, so dividing by 10000 gives whole milliseconds since dtStart. A
            // date before the epoch gives a negative value.
            return (dateTime.Subtract(dtStart).Ticks) / 10000;
        }
        /// <summary>
        /// 检查整形列表中是否存在指定的id
        /// </summary>
        /// <param name="list"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool exist(List<int> list, int id)
        {
            // Linear scan that stops at the first match. An empty list returns false, and a null
            // list throws.
            foreach (int data in list)
            {
                if (data == id)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 解析字符串到整形列表
        /// </summary>
        /// <param name="str"></param>
        /// <param name="list"></param>
        public static void strToListInt(string str, List<int> list)
        {
            if (str == null)
                return;

            // Appends parsed ids to the caller's list and never clears it, so repeated calls
            // accumulate and duplicates are kept. Example: "3,,0,x,7" adds 3 and 7.
            string[] vars = str.Split(new char[] { ',' });
            if (vars.Length > 0)
            {
                for (int i = 0; i < vars.Length; ++i)
                {
                    int id = 0;
                    try
                    {
                        // Empty or non-numeric pieces make Convert.ToInt32 throw. The exception is
                        // swallowed, so id stays 0.
                        id = Convert.ToInt32(vars[i]);
                    }
                    catch (Exception ) { }

                    // Zero doubles as the parse-failure marker, so a genuine 0 in the input is
                    // dropped too. Negative numbers are kept.
                    if (id == 0)
                        continue;

                    list.Add(id);
                }
            }
        }
        /// <summary>
        /// 解析字符串键值对的格式
        /// </summary>
        /// <param name="pool_str"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string substrkey(string pool_str, string key)
        {
            string val = "";
            // Reads the value of key from text of the form "k1=v1;k2=v2;". The pair must end with
            // ';', otherwise "" is returned. pool_str must not be null.
            int pos = pool_str.IndexOf(key + "=");
            if (pos != -1)
            {
                int pos2 = pool_str.IndexOf(";", pos);
                if (pos2 > pos)
                {
                    // The value lies between the '=' and the next ';'. Example: in
                    // "name=Tom;age=5;" with key "age", pos is 9 and pos2 is 14, so the substring
                    // starts at 9+3+1=13 with length 14-9-3-1=1, giving "5".
                    string tmpstr = pool_str.Substring(pos + key.Length + 1, pos2 - pos - key.Length - 1);
                    // A value carrying the 5-character prefix "{enc}" is hex cipher text. The
                    // prefix is cut off and the rest is decrypted with the fixed literal key in
                    // this method, not with BasicConfig.ENCRYPT_DB_KEY.
                    if (tmpstr.StartsWith("{enc}"))
                    {
                        val = DecryptDbTelephone(tmpstr.Substring(5), "YOUR_ENCRYPT_KEY");
                    }
                    else
                    {
                        val = tmpstr;
                    }
                }
            }
            return val;
        }
        /// <summary>
        /// 通过日期文本获取时间戳字符串
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static long getTimeStamp(string date)
        {
            if (date == null)
                return 0;
            // Parses with the current culture's date format. Unparsable text throws
            // FormatException, while null returns 0 rather than throwing.
            return getTimeStamp(DateTime.Parse(date, DateTimeFormatInfo.CurrentInfo));
        }

        public static string getTelephone(string line)
        {
            if (line == null)
                return "";
            string result = line;
            // Returns the first run of digits in the line, for example "Tel: 010-88" gives "010".
            // If the line has no digits it is returned unchanged.
            Regex regObj = new Regex("\\d+");
            MatchCollection matchResult = regObj.Matches(line);
            if (matchResult.Count > 0)
            {
                foreach (Match match in matchResult)
                {
                    result = match.Value;
                    break;
                }
            }
            return result;
        }

        public static string getUserLoginID(string line)
        {
            if (line == null)
                return "";
            string result = line;
            // Returns the first run of ASCII letters and digits, for example "  user01@x" gives
            // "user01". If there is no such run, the line comes back as is.
            Regex regObj = new Regex("[A-Za-z0-9]+");
            MatchCollection matchResult = regObj.Matches(line);
            if (matchResult.Count > 0)
            {
                foreach (Match match in matchResult)
                {
                    result = match.Value;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 去掉电话号码之外的字符
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static String removeNotNumber(String line)
        {
            if (line == null)
                return "";
            StringBuilder sb = new StringBuilder();
            // Concatenates every digit run, so "010-1234 5678" becomes "01012345678". With no
            // digits the result is "".
            Regex regObj = new Regex("\\d+");
            MatchCollection matchResult = regObj.Matches(line);
            if (matchResult.Count > 0)
            {
                foreach (Match match in matchResult)
                {
                    sb.Append(match.Value);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 判断id是否在id_list之中
        /// </summary>
        /// <param name="id_list"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool is_in_list(List<int> id_list, int id)
        {
            // Same linear membership test as exist(List<int>, int), but this one needs an
            // instance.
            foreach (int v in id_list)
            {
                if (v == id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 去掉日期字符串中的非日期格式
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static String removeNotDate(String line)
        {
            if (line == null)
                return "";
            StringBuilder sb = new StringBuilder();
            // Keeps digits, spaces, hyphens and colons and drops every other character, gluing the
            // kept runs together after trimming the line.
            Regex regObj = new Regex("[0-9 \\-:]+");//日期允许的字符yyyy-MM-dd HH:mm:ss
            MatchCollection matchResult = regObj.Matches(line.Trim());
            if (matchResult.Count > 0)
            {
                foreach (Match match in matchResult)
                {
                    sb.Append(match.Value);
                }
            }

            string time = sb.ToString();
            // Cuts at the first space left in the filtered text to keep only the date part, so
            // "yyyy-MM-dd HH:mm" yields "yyyy-MM-dd". A space kept ahead of the digits, such as
            // one after a colon, ends the result early.
            int pos = time.IndexOf(" ");
            if (pos != -1)
            {
                time = time.Substring(0, pos);
            }
            return time;
        }

        /// <summary>
        /// 四舍五入
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static double round(double val)
        {
            double result = 0;
            // Negative values are shifted by 5/10^3 = 0.005 and then rounded away from zero, so
            // -1.234 becomes -1.229 and then -1.23. Positive values use Math.Round's default rule,
            // which sends midpoints to the even neighbour.
            if (val < 0)
            {
                result = Math.Round(val + 5 / Math.Pow(10, 3), 2, MidpointRounding.AwayFromZero);

            }
            else
            {
                result = Math.Round(val, 2);
            }
            return result;
        }


        public static bool hasTelephone(String line)
        {
            if (line == null)
                return false;
            // Alternation is tried longest first, so any run of at least 8 digits counts. The
            // match does not have to form a valid number for getTelephoneKind.
            Regex regObj = new Regex("\\d{11}|\\d{10}|\\d{9}|\\d{8}");
            MatchCollection matchResult = regObj.Matches(line);
            if (matchResult.Count > 0)
            {
                return true;
            }
            return false;
        }

        public static string encryptTelephone(string telephone)
        {
            // Scrambles with BasicConfig.ENCRYPT_DB_KEY through EncryptDbTelephone.
            // decryptTelephone reverses it.
            return EncryptDbTelephone(telephone);
        }

        public static string encryptTelephone(string telephone, string key)
        {
            return EncryptDbTelephone(telephone, key);
        }

        public static string getTimeDescribe(int seconds)
        {
            StringBuilder sb = new StringBuilder();
            int hours = 0;
            int mins = 0;
            // Splits seconds into hours, minutes and seconds and writes only the non-zero parts.
            // Example: 3725 gives "1小时2分5秒", 3600 gives "1小时", and 0 or a negative value gives "".
            if (seconds >= 3600)
            {
                hours = seconds / 3600;
                seconds -= hours * 3600;
            }

            if (seconds >= 60)
            {
                mins = seconds / 60;
                seconds -= mins * 60;
            }
            if (hours > 0)
            {
                sb.Append(hours + "小时");
            }
            if (mins > 0)
            {
                sb.Append(mins + "分");
            }

            if (seconds > 0)
            {
                sb.Append(seconds + "秒");
            }

            return sb.ToString();
        }
        public static string decryptTelephone(string telephone)
        {
            // Reverse of encryptTelephone(string), because both use BasicConfig.ENCRYPT_DB_KEY.
            return DecryptDbTelephone(telephone, BasicConfig.ENCRYPT_DB_KEY);
        }

        public static byte[] StringToByte(string value)
        {
            // Reads consecutive hex pairs, so "0aFF" gives {0x0A, 0xFF}. A trailing odd character
            // is ignored, and a non-hex pair throws FormatException.
            int len = value.Length / 2;
            byte[] bytes = new byte[len];
            for (int i = 0; i < len; i++)
                bytes[i] = (byte)Convert.ToInt32(value.Substring(i * 2, 2), 16);
            return bytes;
        }
        //解密电话号码
        public static string DecryptDbTelephone(string value, string key)
        {

            if (value == null || value.Equals(""))
                return "";
            string destination = "";

            try
            {
                // Expects the lowercase or uppercase hex produced by EncryptDbTelephone. Any
                // exception, for example from bad hex, leaves the result at "".
                byte[] cipheredBytes = StringToByte(value);  //16进制加过密的电话号码
                byte[] bKey = System.Text.Encoding.ASCII.GetBytes(key);
                byte[] orgBytes = new byte[cipheredBytes.Length]; //解密后的电话号码


                for (int i = 0; i < cipheredBytes.Length; i++)
                {
                    // The key repeats every 8 bytes, and only its first 8 bytes are ever used.
                    // Positions past the end of a shorter key are XORed with 0 and only inverted.
                    int j = i % 8;
                    byte xors = 0;
                    if (j < bKey.Length)
                        xors = bKey[j];
                    // Applying ~(x ^ k) to the encrypted byte restores the original. Example with
                    // key byte 'A' (0x41): '1' (0x31) encrypts to ~(0x70)=0x8F, and ~(0x8F ^
                    // 0x41)=~0xCE=0x31.
                    orgBytes[i] = (byte)(~(cipheredBytes[i] ^ xors));
                }
                // ASCII decoding turns any byte above 0x7F into '?', so only ASCII plain text
                // round-trips through this pair.
                destination = System.Text.Encoding.ASCII.GetString(orgBytes);
            }
            catch (Exception ) { }

            return destination;
        }

        public static string DecryptY3String(String value)
        {
            // Strings shorter than 4 characters come back unchanged. On any parse or decoding
            // error the original input is returned, not "".
            if (value.Length < 4)
            {
                return value;
            }

            string orgin = value;

            try
            {

                // Drops the first and last character and then reads the middle as hex byte pairs.
                string val = value.Substring(1, value.Length - 2);

                int len = val.Length / 2;
                byte[] bytes = new byte[len];
                for (int i = 0; i < len; i++)
                    bytes[i] = (byte)(Convert.ToInt32(val.Substring(i * 2, 2), 16) - 6 + 48);

                // GBK must be obtainable through Encoding.GetEncoding. Otherwise the catch returns
                // the input unchanged.
                orgin = System.Text.Encoding.GetEncoding("GBK").GetString(bytes);
            }
            catch (Exception ) { }
            return orgin;
        }

        public static string DecryptY3String2(String value)
        {
            if (value.Length < 4)
            {
                return value;
            }

            string orgin = value;

            try
            {

                string val = value.Substring(1, value.Length - 2);

                int len = val.Length / 2;
                byte[] bytes = new byte[len];
                for (int i = 0; i < len; i++)
                    bytes[i] = (byte)(Convert.ToInt32(val.Substring(i * 2, 2), 16) - 1);

                orgin = System.Text.Encoding.GetEncoding("GBK").GetString(bytes);
            }
            catch (Exception ) { }
            return orgin;
        }

        /// <summary>
        /// Unlike the two methods above, this one has no try/catch, so bad hex or a missing GBK
        /// encoding throws to the caller. Inputs shorter than 4 characters give "".
        /// </summary>
        public string DecryptY3String4(String value)
        {
            if (value.Length < 4)
            {
                return "";
            }


            string val = value.Substring(1, value.Length - 2);

            int len = val.Length / 2;
            byte[] bytes = new byte[len];
            for (int i = 0; i < len; i++)
            {
                string ss = val.Substring(i * 2, 2);
                int vv = Convert.ToInt32(ss, 16);
                // Values of 75 or more are lowered by 75. Smaller values are lowered by 76 and
                // wrap in the byte cast: 80 gives 5, while 64 gives -12, which becomes 244.
                int v2 = vv - 75;
                if (vv < 75)
                    v2--;
                bytes[i] = (byte)(v2);
            }

            string orgin = System.Text.Encoding.GetEncoding("GBK").GetString(bytes);

            return orgin;
        }

        /// <summary>
        /// 解密客户资料
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DecryptDbCustomer(string value, string key)
        {
            // Same repeating-key XOR-and-invert scheme as DecryptDbTelephone. It inverts
            // EncryptDbCustomer when the key is the same.
            if (value == null || value.Equals(""))
                return "";
            string destination = "";
            try
            {
                byte[] cipheredBytes = StringToByte(value);  //客户资料16进制加过密的密文
                byte[] bKey = System.Text.Encoding.ASCII.GetBytes(key);
                byte[] orgBytes = new byte[cipheredBytes.Length]; //解密后的客户资料的明文


                for (int i = 0; i < cipheredBytes.Length; i++)
                {
                    int j = i % 8;
                    byte xors = 0;
                    if (j < bKey.Length)
                        xors = bKey[j];
                    orgBytes[i] = (byte)(~(cipheredBytes[i] ^ xors));
                }
                // Decodes as UTF-8, so Chinese and other non-ASCII text written by
                // EncryptDbCustomer round-trips, unlike the ASCII telephone variant.
                destination = System.Text.Encoding.UTF8.GetString(orgBytes);
            }
            catch (Exception ) { }
            return destination;
        }

        /// <summary>
        /// 解密客户通话内容
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DecryptDbContent(string value, string key)
        {
            if (value == null || value.Equals(""))
                return "";
            // An empty key is replaced by "A" so that bKey[0] exists. The key must not be null,
            // because key.Length is read outside the try.
            if (key.Length == 0)
                key = "A";
            string destination = "";
            try
            {
                byte[] cipheredBytes = StringToByte(value);  //客户资料16进制加过密的密文
                byte[] bKey = System.Text.Encoding.ASCII.GetBytes(key); //密钥只取第一个字符
                byte[] orgBytes = new byte[cipheredBytes.Length]; //解密后的客户资料的明文


                for (int i = 0; i < cipheredBytes.Length; i++)
                {
                    byte xors = 0;
                    // Every byte uses the same single key byte, the first character of the key.
                    // The rest of the key has no effect.
                    xors = bKey[0];
                    orgBytes[i] = (byte)(~(cipheredBytes[i] ^ xors));
                }
                destination = System.Text.Encoding.UTF8.GetString(orgBytes);
            }
            catch (Exception ) { }
            return destination;
        }

        /// <summary>
        /// /加密客户电话
        /// </summary>
        /// <param name="source"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string EncryptDbTelephone(string source, string key)
        {
            // Null or empty input gives "". The output is two lowercase hex characters per input
            // byte, which DecryptDbTelephone expects.
            if (source == null || source.Equals(""))
                return "";
            //把源字符串转为byte数组
            byte[] sources = System.Text.Encoding.ASCII.GetBytes(source);
            //把密钥字符串转为byte数组
            byte[] bKey = System.Text.Encoding.ASCII.GetBytes(key);
            byte[] cipheredBytes = new byte[sources.Length];

            for (int i = 0; i < sources.Length; i++)
            {
                int k = i % 8;
                byte xors = 0;
                if (k < bKey.Length)
                    xors = bKey[k];
                // Example with a key starting with 'A': "1" gives byte 0x8F, written as "8f". The
                // same input byte at the same position modulo 8 always gives the same output byte.
                cipheredBytes[i] = (byte)(~(sources[i] ^ xors));
            }
            // BitConverter writes "8F-0A", so the hyphens are removed and the text is lowercased
            // to give "8f0a".
            string ret = BitConverter.ToString(cipheredBytes).Replace("-", "").ToLower();

            return ret;
        }

        /// <summary>
        /// 只对数据库加密进行简单加密，忽略超出长度的字节
        /// </summary>
        /// <param name="b"></param>
        /// <param name="key"></param>
        public static void SimpleEncryptDbTelephone(byte[] b, int len, string key)
        {
            // Scrambles the array in place. A null or empty array is left alone, and bytes at
            // index len or beyond are not touched.
            if (b == null || b.Length == 0)
                return;

            byte[] bKey = System.Text.Encoding.ASCII.GetBytes(key);
            byte[] cipheredBytes = new byte[b.Length];
            // The loop stops at whichever is shorter, the array or len, so a len larger than the
            // array is harmless and a len of 0 changes nothing.
            for (int i = 0; i < b.Length && i < len; i++)
            {
                int k = i % 8;
                byte xors = 0;
                if (k < bKey.Length)
                    xors = bKey[k];
                // ~(x ^ k) undoes itself, so calling this a second time with the same key and len
                // restores the original bytes.
                b[i] = (byte)(~(b[i] ^ xors));
            }
        }
        public static string EncryptDbTelephone(string source)
        {
            // This one-argument overload is the one used by encryptTelephone and
            // getConfusionTableName.
            return EncryptDbTelephone(source, BasicConfig.ENCRYPT_DB_KEY);
        }


        /// <summary>
        /// 客户资料加密
        /// </summary>
        /// <param name="source"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string EncryptDbCustomer(string source, string key)
        {
            // Same transform as EncryptDbTelephone but encodes the text as UTF-8, so non-ASCII
            // characters survive the DecryptDbCustomer round trip.
            if (source == null || source.Equals(""))
                return "";
            //把源字符串转为byte数组
            byte[] sources = System.Text.Encoding.UTF8.GetBytes(source);
            //把密钥字符串转为byte数组
            byte[] bKey = System.Text.Encoding.ASCII.GetBytes(key);
            byte[] cipheredBytes = new byte[sources.Length];

            for (int i = 0; i < sources.Length; i++)
            {
                int k = i % 8;
                byte xors = 0;
                if (k < bKey.Length)
                    xors = bKey[k];
                cipheredBytes[i] = (byte)(~(sources[i] ^ xors));
            }
            string ret = BitConverter.ToString(cipheredBytes).Replace("-", "").ToLower();

            return ret;
        }
        /// <summary>
        /// 加密通话内容
        /// </summary>
        /// <param name="source"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string EncryptDbContent(string source, string key)
        {
            if (source == null || source.Equals(""))
                return "";
            // Empty keys are replaced by "A", mirroring DecryptDbContent, and only the first key
            // byte is used. A null key throws.
            if (key.Length == 0)
                key = "A";
            //把源字符串转为byte数组
            byte[] sources = System.Text.Encoding.UTF8.GetBytes(source);
            //把密钥字符串转为byte数组
            byte[] bKey = System.Text.Encoding.ASCII.GetBytes(key);
            byte[] cipheredBytes = new byte[sources.Length];

            for (int i = 0; i < sources.Length; i++)
            {
                byte xors = 0;
                xors = bKey[0];
                cipheredBytes[i] = (byte)(~(sources[i] ^ xors));
            }
            string ret = BitConverter.ToString(cipheredBytes).Replace("-", "").ToLower();

            return ret;
        }

        /// <summary>
        /// 判断是否是加密过的电话号码
        /// </summary>
        /// <param name="telephone"></param>
        /// <returns></returns>
        public static bool isEncryptTelephone(string telephone)
        {
            if (telephone == null)
                return false;

            // Text made only of digits is taken as a plain phone number, not cipher text, and
            // returns false straight away.
            Regex objAlphaPattern = new Regex(@"^[0-9]+$", RegexOptions.IgnoreCase); //判断条件是似否完全是数字
            bool blnValid = objAlphaPattern.Match(telephone).Success;
            if (blnValid)
                return false;

            Regex objAlphaPattern1 = new Regex(@"^[A-F0-9]+$", RegexOptions.IgnoreCase);  //判断密文，16进制
            bool blnValid1 = objAlphaPattern1.Match(telephone).Success;
            // Otherwise the text must be hex digits of even length, the shape EncryptDbTelephone
            // produces. Null or "" returns false.
            if (telephone.Length % 2 != 0)
                blnValid1 = false;
            return blnValid1;
        }

        /// <summary>
        /// 查找并返回文本中的电话号码信息
        /// </summary>
        /// <param name="line"></param>
        /// <param name="sb"></param>
        public static List<string> foundTelephone(String line, StringBuilder sb)
        {
            List<String> telephone = new List<String>();
            if (line == null)
                return telephone;

            String t = line;
            // At each position the 11-digit branch is tried first, so a longer digit run is split
            // into an 11-digit match followed by whatever remains.
            Regex regObj = new Regex("\\d{11}|\\d{10}|\\d{9}|\\d{8}");
            MatchCollection matchResult = regObj.Matches(line);
            if (matchResult.Count > 0)
            {
                foreach (Match match in matchResult)
                {
                    // Hits that match none of the phone shapes checked by getTelephoneKind are
                    // ignored and left in the text.
                    if (getTelephoneKind(match.Value) == TelephoneKind.INVALID)
                        continue;
                    // Each valid hit is blanked everywhere in the returned text, including the
                    // listed hotline numbers. Those are removed from the text but not returned.
                    t = t.Replace(match.Value, " ");
                    if (match.Value.Equals("4000000001") || match.Value.Equals("8000000001") || match.Value.Equals("4000000002"))
                    {//如果是客服热线电话则忽略掉，这需中心控制
                        continue;
                    }
                    telephone.Add(match.Value);
                }
            }
            // The builder is cleared and then receives the text with the numbers blanked out, so
            // callers read the remainder through sb.
            sb.Length = 0;
            sb.Append(t);
            return telephone;
        }

        /// <summary>
        /// 单元排除法，去除行中的所有数字，把有效的字符串放在返回列表中
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static List<string> foundNumber(string line)
        {
            List<string> telephone = new List<string>();
            if (line == null)
                return telephone;

            string t = line.Trim();
            string[] units = t.Split(new char[] { '/' });
            if (units == null || units.Length == 0)
            {
                return telephone;
            }
            for (int i = 0; i < units.Length; ++i)
            {
                // A unit containing an e-mail address is skipped whole, so the digits of the
                // address never become numbers.
                List<string> emails = foundEmail(units[i]);
                if (emails != null && emails.Count > 0)
                    continue;
                string tel = removeNotNumber(units[i]);
                // A unit without digits reduces to "" and is skipped.
                if (isNull(tel))
                    continue;
                telephone.Add(tel);
            }
            return telephone;

        }

        /// <summary>
        /// 查找并返回文本中的电话号码信息和tele标记信息
        /// </summary>
        /// <param name="line"></param>
        /// <param name="sb"></param>
        public static List<string> foundTelephoneAndTele(String line, StringBuilder sb)
        {
            List<String> telephone = new List<String>();
            // Works like foundTelephone(line, sb), but the text keeps masked numbers and the list
            // holds scrambled ones. A null line throws here, because Regex.Matches rejects null.
            String t = line;
            Regex regObj = new Regex("\\d{11}|\\d{10}|\\d{9}|\\d{8}");
            MatchCollection matchResult = regObj.Matches(line);
            if (matchResult.Count > 0)
            {
                foreach (Match match in matchResult)
                {
                    if (getTelephoneKind(match.Value) == TelephoneKind.INVALID)
                        continue;
                    // The masked form follows BasicConfig.TELEPHONE_HIDE_RULE, and every
                    // occurrence of the hit in the text is replaced with it.
                    String val = encodeTel(match.Value);
                    t = t.Replace(match.Value, val);
                    if (match.Value.Equals("4000000001") || match.Value.Equals("8000000001") || match.Value.Equals("4000000002"))
                    {//如果是客服热线电话则忽略掉，这需中心控制
                        continue;
                    }
                    // Returned numbers are hex cipher text made with BasicConfig.ENCRYPT_DB_KEY,
                    // not digits. decryptTelephone turns them back.
                    telephone.Add(encryptTelephone(match.Value)); //采用了SQL加密方法加密
                }
            }
            sb.Length = 0;
            sb.Append(t);
            return telephone;
        }

        /// <summary>
        /// 生成查询的sql子串
        /// </summary>
        /// <param name="group_list"></param>
        /// <param name="group_field"></param>
        /// <returns></returns>
        public static string getGroupCondition(List<int> group_list, string group_field)
        {
            // Builds "(f=1 OR f=3)" from [1,0,3]. group_field is inserted exactly as given, and a
            // null or empty list gives "".
            if (group_list == null || group_list.Count == 0) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < group_list.Count; ++i)
            {
                // Zero ids are skipped, so a list holding only zeros returns "" instead of "()".
                if (group_list[i] == 0)
                    continue;
                if (sb.Length > 0)
                    sb.Append(" OR ");
                sb.Append(group_field + "=" + group_list[i]);
            }
            if (sb.Length == 0) return "";
            return "(" + sb.ToString() + ")";
        }

        public static string getGroupCondition2(List<int> group_list, string group_field)
        {
            // Same as getGroupCondition(List<int>, ...) except that zeros are kept, so [0] gives
            // "(f=0)".
            if (group_list == null || group_list.Count == 0) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < group_list.Count; ++i)
            {
                if (sb.Length > 0)
                    sb.Append(" OR ");
                sb.Append(group_field + "=" + group_list[i]);
            }
            if (sb.Length == 0) return "";
            return "(" + sb.ToString() + ")";
        }

        public static DateTime time_t_to_dateime(long time_t)
        {
            // Adds a fixed 28800 seconds (8 hours) to the Unix time before building the DateTime.
            // For example, 0 becomes 08:00:00 on the epoch day.
            double tmp = time_t + 28800;
            double tmp1 = Convert.ToDouble(tmp);
            DateTime tim = new DateTime(1970, 1, 1).AddSeconds(tmp1);
            return tim;
        }

        public static long DateTimeToTime_t(DateTime dateTime)
        {
            long timeStamp;
            DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0);
            TimeSpan toNow = dateTime - dt1970;
            // Inverse of time_t_to_dateime: whole seconds since the epoch minus the same 28800, so
            // 08:00:00 on the epoch day gives 0. Sub-second ticks are truncated.
            timeStamp = (long)(toNow.Ticks / 10000000 - 28800);
            return timeStamp;
        }


        /// <summary>
        /// 生成查询的sql子串
        /// </summary>
        /// <param name="group_list"></param>
        /// <param name="group_field"></param>
        /// <returns></returns>
        public static string getGroupCondition(string[] group_list, string group_field)
        {
            if (group_list == null || group_list.Length == 0) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < group_list.Length; ++i)
            {
                // Entries must not be null, because Equals is called on each one. Empty entries
                // and entries that do not parse as long are skipped.
                if (group_list[i].Equals(""))
                    continue;
                long number;
                // Only entries that parse as long reach the SQL, but the original text is
                // appended, not the parsed number.
                if (!long.TryParse(group_list[i], out number))
                    continue;
                if (sb.Length > 0)
                    sb.Append(" OR ");
                sb.Append(group_field + "=" + group_list[i]);
            }
            if (sb.Length == 0) return "";
            return "(" + sb.ToString() + ")";
        }




        /// <summary>
        /// 生成查询的sql子串
        /// </summary>
        /// <param name="group_list"></param>
        /// <param name="group_field"></param>
        /// <returns></returns>
        public static string getGroupConditionVarchar(string[] group_list, string group_field)
        {
            if (group_list == null || group_list.Length == 0) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < group_list.Length; ++i)
            {
                if (group_list[i].Equals(""))
                    continue;
                if (sb.Length > 0)
                    sb.Append(" OR ");
                // Each value is quoted, with backslashes doubled and single quotes doubled. For
                // example, O'Neil becomes f='O''Neil'.
                sb.Append(group_field + "='" + group_list[i].Replace("\\", "\\\\").Replace("'", "''") + "'");
            }
            if (sb.Length == 0) return "";
            return "(" + sb.ToString() + ")";
        }
        public static bool isDate(string text)
        {
            // Only a trimmed length of 8 is accepted. ParseExact then receives the untrimmed text,
            // so a value padded with spaces still fails.
            if (text == null || text.Trim().Length != 8)
                return false;
            String ymd = "yyyyMMdd";
            try
            {
                // Uses the current culture with the pattern yyyyMMdd. "12345678" fails because 56
                // is not a month.
                DateTime d = DateTime.ParseExact(text, ymd, null);
                return true;
            }
            catch (Exception ) { }
            return false;
        }

        /// <summary>
        /// 查找并返回文本中的电话号码信息
        /// </summary>
        /// <param name="text"></param>
        public static List<string> foundTelephone(string text)
        {
            List<string> telephone = new List<string>();
            if (text == null)
                return telephone;

            //先把“-”和“—”去掉，没想到63739～16225这种号码太多了
            string val = text.Replace("-", "").Replace("—", "");
            // Hyphens and dashes are removed first, so a number written with separators is matched
            // as one digit run.
            Regex regObj = new Regex("\\d{11}|\\d{10}|\\d{9}|\\d{8}");
            MatchCollection matchResult = regObj.Matches(val);
            if (matchResult.Count > 0)
            {
                foreach (Match match in matchResult)
                {
                    // A run that has a phone shape but also reads as a yyyyMMdd date is dropped
                    // below, since isDate only accepts 8 characters.
                    if (getTelephoneKind(match.Value) == TelephoneKind.INVALID)
                        continue;
                    //号码后面跟着日期的格式，需要过滤掉
                    if (isDate(match.Value))
                        continue;
                    telephone.Add(match.Value);
                }
            }
            return telephone;
        }
        /// <summary>
        /// 查找文本中的email地址
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static List<string> foundEmail(String text)
        {
            List<string> telephone = new List<string>();
            if (text == null)
                return telephone;
            // .NET's \w matches Chinese characters, so the listed connecting words and both colon
            // forms are turned into spaces. Otherwise they would stick to the local part of the
            // match.
            string tmp = text.Replace("至"," ").Replace("到"," ")
                .Replace(":", " ").Replace("：", " ").Replace("给", " ").Replace("致", " ");
            // Unanchored search, so addresses inside longer text are found, and all of them are
            // returned in order.
            Regex regObj = new Regex(@"\w+([-+.]\w+)*@(\w+([-.]\w+)*\.)+([a-zA-Z]+)+", RegexOptions.IgnoreCase);
            MatchCollection matchResult = regObj.Matches(tmp);
            if (matchResult.Count > 0)
            {
                foreach (Match match in matchResult)
                {
                    telephone.Add(match.Value);
                }
            }
            return telephone;
        }

        /// <summary>
        /// 从一个文本中寻找对应的email地址
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static String getEmail(String line)
        {
            if (line == null)
                return "";
            String accept_email = "";
            // Splits on ';', ',', the ideographic space U+3000 and &nbsp;, then returns the first
            // token that IsEmail accepts fully. With none, "" is returned.
            String tmp = line.Replace(";", " ").Replace(",", " ").Replace("\u3000", " ").Replace("&nbsp;", " ");
            String[] telephones = tmp.Split(new char[] { ' ' });
            if (telephones.Length > 0)
            {
                for (int i = 0; i < telephones.Length; ++i)
                {
                    if (IsEmail(telephones[i]))
                    {
                        accept_email = telephones[i];
                        break;
                    }
                }
            }
            return accept_email;
        }

        /// <summary>
        /// 从一个文本中寻找对应的电话号码
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static string getNumber(string telephone)
        {
            if (telephone == null)
                return "";
            string accept_number = "";
            // Splits on ';', ',' and U+3000 and returns the first token that is an 11-digit mobile
            // number or its 0-prefixed form.
            string tmp = telephone.Replace(";", " ").Replace(",", " ").Replace("\u3000", " ");
            string[] telephones = tmp.Split(new char[] { ' ' });
            if (telephones.Length > 0)
            {
                for (int i = 0; i < telephones.Length; ++i)
                {
                    if (IsLocalMobilePhone(telephones[i]))
                    {
                        accept_number = telephones[i];
                        break;
                    }
                    else if (IsOutSideMobilePhone(telephones[i]))
                    {
                        // A 0-prefixed 12-digit mobile number is returned without the leading 0,
                        // so both forms give the same 11 digits.
                        accept_number = telephones[i].Substring(1);
                        break;
                    }
                }
            }
            return accept_number;
        }
        /// <summary>
        /// 从一个文本中寻找对应的数值
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static double getMoney(String str)
        {
            if (str == null)
                return 0;
            double telephone = 0;
            // Commas act as separators, so "1,234" yields first token "1" and returns 1. Only the
            // first token is ever parsed.
            String tmp = str.Replace(";", " ").Replace(",", " ").Replace("\n", " ").Replace("\u3000", " ");
            String[] telephones = tmp.Split(new char[] { ' ' });
            if (telephones.Length > 0)
            {
                try
                {
                    // Parsed with the current culture. A failure, including an empty first token
                    // from leading whitespace, leaves 0.
                    telephone = Convert.ToDouble(telephones[0]);
                }
                catch (Exception ) { }
            }
            return telephone;
        }

        public static bool isEnglishChar(char ch)
        {
            if ((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z'))
                return true;
            else
                return false;
        }


        /// <summary>
        /// 判断字符串是否是合法的email地址
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static bool IsEmail(String _value)
        {
            if (_value == null)
                return false;

            // Anchored at both ends, so the whole string must be one address. foundEmail uses the
            // same pattern unanchored.
            Regex objAlphaPattern = new Regex(@"^\w+([-+.]\w+)*@(\w+([-.]\w+)*\.)+([a-zA-Z]+)+$", RegexOptions.IgnoreCase);
            return objAlphaPattern.Match(_value).Success;
        }

        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <returns></returns>
        public static long getNowTimeStamp()
        {
            // Milliseconds since the epoch for the current local time. getStoreFileName uses this
            // value.
            DateTime datenow = DateTime.Now;
            return getTimeStamp(datenow);
        }
        /// <summary>
        /// 将时间戳数据转换成日期
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static string timeStampToDate(long dateTicks)
        {
            // Adds dateTicks milliseconds, as 10000 ticks each, to the epoch base and formats the
            // result as yyyy-MM-dd HH:mm:ss.
            return (TimeZone.CurrentTimeZone.ToLocalTime(dtStart).AddTicks(dateTicks * 10000).ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// Url编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string UrlEncode(string str)
        {
            if (str == null)
                return "";

            StringBuilder sb = new StringBuilder();
            // Percent-encodes every UTF-8 byte, including letters and digits, using lowercase hex.
            // For example, "A" becomes "%41".
            byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str);
            for (int i = 0; i < byStr.Length; i++)
            {
                sb.Append(@"%" + Convert.ToString(byStr[i], 16));
            }

            return (sb.ToString());
        }

        //计算hashcode值
        public static int hashCode(String value)
        {
            if (value == null)
                return 0;
            // hash is local and always 0 here, so the branch always runs. The method simply
            // computes the sum below.
            int hash = 0;
            int h = hash;
            if (h == 0)
            {
                int off = 0;
                char[] val = value.ToCharArray();
                int len = val.Length;

                for (int i = 0; i < len; i++)
                {
                    // h = 31*h + c over each character, wrapping on int overflow under default
                    // unchecked arithmetic. For example, "ab" gives 97*31+98 = 3105.
                    h = (31) * h + val[off++];
                }
                hash = h;
            }
            return h;
        }

        /// <summary>
        /// 隐藏活着加密电话号码
        /// </summary>
        /// <param name="telephone"></param>
        /// <returns></returns>
        public static String encodeTel(String telephone)
        {
            if (telephone == null)
                return "";
            String val = telephone;
            // Only the first 12 characters are masked or kept, and anything longer is cut off.
            if (telephone.Length > 12)
                val = telephone.Substring(0, 12);

            // Rules 0 to 6 each choose one masking helper. Any other value falls through to hiding
            // every character.
            if (BasicConfig.TELEPHONE_HIDE_RULE == 0)
                return encodeTel_one(val);
            else if (BasicConfig.TELEPHONE_HIDE_RULE == 1)
            {
                return encodeTel_two(val);
            }
            else if (BasicConfig.TELEPHONE_HIDE_RULE == 2)
            {
                return encodeTel_three(val);
            }
            else if (BasicConfig.TELEPHONE_HIDE_RULE == 3)
            {
                return encodeTel_four(val);
            }
            else if (BasicConfig.TELEPHONE_HIDE_RULE == 4)
            {
                return encodeTel_five(val);
            }
            else if (BasicConfig.TELEPHONE_HIDE_RULE == 5)
            {
                return encodeTel_sex(val);
            }
            else if (BasicConfig.TELEPHONE_HIDE_RULE == 6)
            {
                return encodeTel_7(val);
            }
            return encodeTel_five(val);
        }
        /// <summary>
        /// ******加密电话号码
        /// </summary>
        /// <param name="telephone"></param>
        /// <returns></returns>
        private static String encodeTel_one(String telephone)
        {
            if (telephone == null)
                return "";
            if (telephone.Length < 4)
                return telephone;
            StringBuilder sb = new StringBuilder();
            // Keeps the first 4 characters and stars the rest, so "12345678" becomes "1234****".
            // Strings shorter than 4 characters come back unchanged.
            sb.Append(telephone.Substring(0, 4));

            for (int i = 0; i < telephone.Length - 4; i++)
            {
                sb.Append("*");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 1385******加密电话号码
        /// </summary>
        /// <param name="telephone"></param>
        /// <returns></returns>
        private static String encodeTel_two(String telephone)
        {
            if (telephone == null)
                return "";
            if (telephone.Length < 4)
                return telephone;
            StringBuilder sb = new StringBuilder();
            sb.Append(telephone.Substring(0, 4));
            // Keeps characters 0–3, stars positions 4–6 and keeps the rest, so "1234567890"
            // becomes "1234***890".
            int i = 4;
            for (; i < 7 && i < telephone.Length; i++)
            {
                sb.Append("*");
            }
            for (; i < telephone.Length; i++)
            {
                sb.Append(telephone[i]);
            }
            return sb.ToString();
        }
        /// <summary>
        /// ******5811加密电话号码
        /// </summary>
        /// <param name="telephone"></param>
        /// <returns></returns>
        private static String encodeTel_three(String telephone)
        {
            if (telephone == null)
                return "";
            if (telephone.Length < 4)
                return telephone;
            StringBuilder sb = new StringBuilder();

            int i = 0;
            // Stars everything except the last 4 characters, so "12345678" becomes "****5678".
            for (; i < telephone.Length - 4; i++)
            {
                sb.Append("*");
            }
            for (; i < telephone.Length; i++)
            {
                sb.Append(telephone[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 5811******加密电话号码
        /// </summary>
        /// <param name="telephone"></param>
        /// <returns></returns>
        private static String encodeTel_four(String telephone)
        {
            if (telephone == null)
                return "";
            if (telephone.Length < 4)
                return telephone;
            StringBuilder sb = new StringBuilder();
            int i = 0;
            // Keeps all but the last 4 characters and stars those, so "1234567890" becomes
            // "123456****". For 8 characters the result matches encodeTel_one.
            for (; i < telephone.Length - 4; i++)
            {
                sb.Append(telephone[i]);
            }
            for (; i < telephone.Length; i++)
            {
                sb.Append("*");
            }
            return sb.ToString();
        }
        /// <summary>
        /// ********加密电话号码
        /// </summary>
        /// <param name="telephone"></param>
        /// <returns></returns>
        private static String encodeTel_five(String telephone)
        {
            if (telephone == null || telephone.Length == 0)
                return "";
            StringBuilder sb = new StringBuilder();
            // Returns one star per character, so nothing of the number remains visible. An empty
            // string gives "".
            sb.Append('*', telephone.Length);
            return sb.ToString();
        }
        /// <summary>
        /// 后三位加密
        /// </summary>
        /// <param name="telephone"></param>
        /// <returns></returns>
        private static String encodeTel_sex(String telephone)
        {
            if (telephone == null)
                return "";
            if (telephone.Length < 4)
                return telephone;
            StringBuilder sb = new StringBuilder();

            int i = 0;
            // Stars only the last 3 characters, so "12345678" becomes "12345***". Strings shorter
            // than 4 characters come back unchanged.
            for (; i < telephone.Length - 3; i++)
            {
                sb.Append(telephone[i]);
            }
            for (; i < telephone.Length; i++)
            {
                sb.Append("*");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 保留前三位，第4到8位加密
        /// </summary>
        /// <param name="telephone"></param>
        /// <returns></returns>
        private static string encodeTel_7(string telephone)
        {
            if (telephone == null)
                return "";
            if (telephone.Length < 5)
                return telephone;
            StringBuilder sb = new StringBuilder();
            // Keeps 3 characters, stars positions 3–7 and keeps the rest, so "1234567890" becomes
            // "123*****90". Strings shorter than 5 characters come back unchanged.
            sb.Append(telephone.Substring(0, 3));
            int i = 3;
            for (; i < 8 && i < telephone.Length; i++)
            {
                sb.Append("*");
            }
            for (; i < telephone.Length; i++)
            {
                sb.Append(telephone[i]);
            }
            return sb.ToString();
        }


        /// <summary>
        /// 隐藏邮件地址@前的内容
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static String encodeAddress(String address)
        {
            if (address == null)
                return "";
            if (address.Length < 6)
                return address;
            StringBuilder sb = new StringBuilder();
            // Keeps the first 6 characters and appends at most 6 stars, one per extra character.
            // Everything after the first 6 is dropped, so "abcdefghij" becomes "abcdef****".
            sb.Append(address.Substring(0, 6));
            for (int i = 0; i < address.Length - 6 && i < 6; i++)
            {
                sb.Append("*");
            }
            return sb.ToString();
        }
        /// <summary>
        /// 把数字转换成大写漏，只转换至亿=》万
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        public static String getUpperMoney_wan(int money)
        {
            if (money < 0)
                return "";
            // Ten-thousands digit as a capital numeral. Quotients above 9 (100000 and up) map to
            // 零, and negative amounts return "".
            int wan = money / 10000;
            String[] data = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
            if (wan > 9)
                wan = 0;
            return data[wan];
        }


        /// <summary>
        /// 把数字转换成大写漏，只转换至亿=》千
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        public static String getUpperMoney_qian(int money)
        {
            int wan = money / 10000;

            String[] data = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
            // Thousands digit, for example 45678 gives 5 (伍). A negative amount gives a negative
            // index and throws.
            int qian = (money - wan * 10000) / 1000;
            if (qian > 9)
                qian = 0;

            return data[qian];
        }

        /// <summary>
        /// 把数字转换成大写漏，只转换至亿=》百
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        public static String getUpperMoney_bai(int money)
        {
            String[] data = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
            int wan = money / 10000;
            int qian = (money - wan * 10000) / 1000;
            // Hundreds digit, for example 45678 gives 6 (陆). Like the others, this expects a
            // non-negative amount.
            int bai = (money - wan * 10000 - qian * 1000) / 100;

            if (bai > 9)
                bai = 0;
            return data[bai];
        }

        /// <summary>
        /// 把数字转换成大写漏，只转换至亿=》拾
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        public static String getUpperMoney_shi(int money)
        {
            String[] data = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
            int wan = money / 10000;
            int qian = (money - wan * 10000) / 1000;
            int bai = (money - wan * 10000 - qian * 1000) / 100;
            // Tens digit, for example 45678 gives 7 (柒).
            int shi = (money - wan * 10000 - qian * 1000 - bai * 100) / 10;
            if (shi > 9)
                shi = 0;

            return data[shi];
        }

        /// <summary>
        /// 把数字转换成大写漏，只转换至亿=》圆
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        public static String getUpperMoney_yuan(int money)
        {
            // Ones digit, for example 45678 gives 8 (捌). A negative amount makes % return a
            // negative value and the index throws.
            int yuan = money % 10;
            String[] data = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
            if (yuan > 9)
                yuan = 0;
            return data[yuan];
        }

        /// <summary>
        /// 财务报销发票数字转换大写功能
        /// </summary>
        /// <param name="LowerMoney"></param>
        /// <returns></returns>
        public static String toUpperMoney(String LowerMoney)
        {
            if (LowerMoney == null)
                return "";
            String Money = null;
            bool isYes = false;
            // The input must not be empty or blank, because the first character is read. A leading
            // minus is removed here and restored as 负 at the end.
            if (LowerMoney.Trim().Substring(0, 1) == "-")
            {
                LowerMoney = LowerMoney.Trim().Remove(0, 1);
                isYes = true;
            }
            String mValue = null;
            String everyChar = null;
            String bigM = null;
            int i = 0;
            // Rounds to 2 decimals and pads to exactly two, so "1234.5" becomes "1234.50" and
            // "100" becomes "100.00". The parse and ToString use the current culture.
            LowerMoney = Math.Round(double.Parse(LowerMoney), 2).ToString();
            if (LowerMoney.IndexOf(".") > 0)
            {
                if (LowerMoney.IndexOf(".") == LowerMoney.Length - 2)
                {
                    LowerMoney += "0";
                }
            }
            else
            {
                LowerMoney += ".00";
            }
            mValue = LowerMoney;
            i = 1;
            bigM = "";
            // Walks from the last character leftwards. i=1 and i=2 are fen and jiao, i=3 is the
            // '.', which becomes 圆, and from i=4 on come the integer digits with their place
            // units.
            while (i <= mValue.Length)
            {
                switch (mValue.Substring(mValue.Length - i, 1))
                {
                    case ".": everyChar = "圆"; break;
                    case "0": everyChar = "零"; break;
                    case "1": everyChar = "壹"; break;
                    case "2": everyChar = "贰"; break;
                    case "3": everyChar = "叁"; break;
                    case "4": everyChar = "肆"; break;
                    case "5": everyChar = "伍"; break;
                    case "6": everyChar = "陆"; break;
                    case "7": everyChar = "柒"; break;
                    case "8": everyChar = "捌"; break;
                    case "9": everyChar = "玖"; break;
                }
                // Position i decides the unit. For "1234.50" the loop builds 壹仟贰佰叁拾肆圆伍角零分, read
                // from right to left.
                switch (i)
                {
                    case 1: everyChar += "分"; break;
                    case 2: everyChar += "角"; break;
                    case 3: everyChar = everyChar ?? ""; break;
                    case 4: everyChar = everyChar ?? ""; break;
                    case 5: everyChar += "拾"; break;
                    case 6: everyChar += "佰"; break;
                    case 7: everyChar += "仟"; break;
                    case 8: everyChar += "万"; break;
                    case 9: everyChar += "拾"; break;
                    case 10: everyChar += "佰"; break;
                    case 11: everyChar += "仟"; break;
                    case 12: everyChar += "亿"; break;
                    case 13: everyChar += "拾"; break;
                    case 14: everyChar += "佰"; break;
                    case 15: everyChar += "仟"; break;
                    case 16: everyChar += "万"; break;
                    default: everyChar = everyChar ?? ""; break;
                }
                bigM = everyChar + bigM;
                i = i + 1;
            }
            // The replacements run in this order to fold zero units and runs of 零. For "100.00",
            // 壹佰零拾零圆零角零分 becomes 壹佰零圆整 and then 壹佰圆整.
            bigM = bigM.Replace("零拾", "零");
            bigM = bigM.Replace("零佰", "零");
            bigM = bigM.Replace("零仟", "零");
            bigM = bigM.Replace("零零零", "零");
            bigM = bigM.Replace("零零", "零");
            // Both fractional units being zero collapses to 整. A zero fen alone also becomes 整, so
            // 伍角零分 becomes 伍角整.
            bigM = bigM.Replace("零角零分", "整");
            bigM = bigM.Replace("零分", "整");
            bigM = bigM.Replace("零角", "零");
            bigM = bigM.Replace("零亿零万零圆", "亿圆");
            bigM = bigM.Replace("亿零万零圆", "亿圆");
            bigM = bigM.Replace("零亿零万", "亿");
            bigM = bigM.Replace("零万零圆", "万圆");
            bigM = bigM.Replace("零亿", "亿");
            bigM = bigM.Replace("零万", "万");
            bigM = bigM.Replace("零圆", "圆");
            bigM = bigM.Replace("零零", "零");
            // 针对中文金额后来添加的    
            if (bigM.Substring(0, 1) == "圆")
            {
                // Strips a leading unit left over when the integer part is zero. For "0.00" the
                // text 零圆零角零分 has become 圆整 by now, and here becomes 整.
                bigM = bigM.Substring(1, (bigM.Length - 1));
            }
            if (bigM.Substring(0, 1) == "零")
            {
                bigM = bigM.Substring(1, (bigM.Length - 1));
            }
            if (bigM.Substring(0, 1) == "角")
            {
                bigM = bigM.Substring(1, (bigM.Length - 1));
            }
            if (bigM.Substring(0, 1) == "分")
            {
                bigM = bigM.Substring(1, (bigM.Length - 1));
            }
            if (bigM.Substring(0, 1) == "整")
            {
                // A result that starts with 整 had no non-zero digit, so it is replaced by the
                // fixed zero wording 零圆整.
                bigM = "零圆整";
            }
            Money = bigM;
            if (isYes)
            {
                // Negative input gets the 负 prefix in front of the converted amount.
                return "负" + Money;
            }
            else
            {
                return Money;
            }
        }

        /// <summary>
        /// 财务报销发票数字转换大写功能，越南盾
        /// </summary>
        /// <param name="LowerMoney"></param>
        /// <returns></returns>
        public static String toVNDUpperMoney(String LowerMoney)
        {
            if (LowerMoney == null)
                return "";
            String Money = null;
            bool isYes = false;
            // Like toUpperMoney, a leading minus becomes 负 and an empty input throws. No rounding
            // or padding is done, so the digits are used exactly as given.
            if (LowerMoney.Trim().Substring(0, 1) == "-")
            {
                LowerMoney = LowerMoney.Trim().Remove(0, 1);
                isYes = true;
            }
            String mValue = null;
            String everyChar = null;
            String bigM = null;
            int i = 0;
            mValue = LowerMoney;
            i = 1;
            bigM = "";
            // Reads the digits from the right, with i=1 as the ones place, and appends a
            // Vietnamese word for each digit and its position. Example: "25" gives "năm" and then
            // "haimười", joined as "haimườinăm".
            while (i <= mValue.Length)
            {
                switch (mValue.Substring(mValue.Length - i, 1))
                {
                    case ".": everyChar = "VND"; break;
                    case "0": everyChar = "không"; break;
                    case "1": everyChar = "một"; break;
                    case "2": everyChar = "hai"; break;
                    case "3": everyChar = "ba"; break;
                    case "4": everyChar = "bốn"; break;
                    case "5": everyChar = "năm"; break;
                    case "6": everyChar = "sáu"; break;
                    case "7": everyChar = "bảy"; break;
                    case "8": everyChar = "tám"; break;
                    case "9": everyChar = "chín"; break;
                }
                switch (i)
                {
                    case 1: everyChar = everyChar ?? ""; break;
                    case 2: everyChar += "mười"; break;
                    case 3: everyChar += "trăm"; break;
                    case 4: everyChar += "ngàn"; break;
                    case 5: everyChar += "Mười ngàn"; break;
                    case 6: everyChar += "trăm"; break;
                    case 7: everyChar += "Triệu"; break;
                    case 8: everyChar += "仟"; break;
                    case 9: everyChar += "Tỷ"; break;
                    case 10: everyChar += "拾"; break;
                    case 11: everyChar += "佰"; break;
                    case 12: everyChar += "仟"; break;
                    case 13: everyChar += "万"; break;
                    default: everyChar = everyChar ?? ""; break;
                }
                bigM = everyChar + bigM;
                i = i + 1;
            }
            // The same replacement list and leading-character checks as toUpperMoney follow. They
            // act only where those Chinese characters appear in the built text.
            bigM = bigM.Replace("零拾", "零");
            bigM = bigM.Replace("零佰", "零");
            bigM = bigM.Replace("零仟", "零");
            bigM = bigM.Replace("零零零", "零");
            bigM = bigM.Replace("零零", "零");
            bigM = bigM.Replace("零角零分", "整");
            bigM = bigM.Replace("零分", "整");
            bigM = bigM.Replace("零角", "零");
            bigM = bigM.Replace("零亿零万零圆", "亿圆");
            bigM = bigM.Replace("亿零万零圆", "亿圆");
            bigM = bigM.Replace("零亿零万", "亿");
            bigM = bigM.Replace("零万零圆", "万圆");
            bigM = bigM.Replace("零亿", "亿");
            bigM = bigM.Replace("零万", "万");
            bigM = bigM.Replace("零圆", "圆");
            bigM = bigM.Replace("零零", "零");
            // 针对中文金额后来添加的    
            if (bigM.Substring(0, 1) == "圆")
            {
                bigM = bigM.Substring(1, (bigM.Length - 1));
            }
            if (bigM.Substring(0, 1) == "零")
            {
                bigM = bigM.Substring(1, (bigM.Length - 1));
            }
            if (bigM.Substring(0, 1) == "角")
            {
                bigM = bigM.Substring(1, (bigM.Length - 1));
            }
            if (bigM.Substring(0, 1) == "分")
            {
                bigM = bigM.Substring(1, (bigM.Length - 1));
            }
            if (bigM.Substring(0, 1) == "整")
            {
                bigM = "零圆整";
            }
            Money = bigM;
            if (isYes)
            {
                return "负" + Money;
            }
            else
            {
                return Money;
            }
        }


        /// <summary>
        /// /10位和11位固话判断
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsOutSidePhone(string input)
        {
            if (input == null)
                return false;
            // Accepts 010 plus 8 digits, 02X plus 8 digits, or 0 followed by 3–9 and then 9 or 10
            // digits. The total length is therefore 11 or 12 digits.
            string strRegex = @"^010\d{8}$|^02\d{1}\d{8}$|^0[3-9]{1}\d{9,10}$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(input);
        }

        /// <summary>
        /// 提取区域号码
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string getTelephoneArea(String input)
        {
            if (input == null)
                return "";
            // The area code is 010, 02X, or a 4-character code of 0, one digit from 3 to 9, and
            // two more digits. Only a match at the start counts.
            string strRegex = @"^010|^02\d{1}|^0[3-9]{1}\d{2}";
            Regex re = new Regex(strRegex);

            MatchCollection matchResult = re.Matches(input);
            if (matchResult.Count > 0)
            {
                string result = matchResult[0].Value;
                return result;
            }
            // Without a match the first 4 characters are returned, and input shorter than 4
            // characters then throws.
            return input.Substring(0, 4);// 如果没有找到的话，默认取前四位
        }

        public static bool IsAttachLineOutSidePhone(string input)
        {
            if (input == null)
                return false;
            // Hyphenated form: area code, '-', then the local number. For 4-character codes the
            // three digits after 0 must all be 3–9.
            string strRegex = @"^010-\d{8}$|^02\d{1}-\d{8}$|^0[3-9]{3}-\d{7,8}$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(input);
        }
        public static bool IsAttachTwoLineOutSidePhone(string input)
        {
            if (input == null)
                return false;
            // Like IsAttachLineOutSidePhone with a second '-' and a 3- or 4-digit extension.
            string strRegex = @"^010-\d{8}-\d{3,4}$|^02\d{1}-\d{8}-\d{3,4}$|^0[3-9]{3}-\d{7,8}-\d{3,4}$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(input);
        }

        /// <summary>
        /// 7位或8位本地固话
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsLocalPhone(string input)
        {
            if (input == null)
                return false;
            // Local number of 7 or 8 digits whose first digit is 2–9. getTelephoneKind tests this
            // first.
            string strRegex = @"^[2-9]{1}\d{7}$|^[2-9]{1}\d{6}$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(input);
        }

        /// <summary>
        /// 从字符串中获取匹配的对象，拼接成字符串后返回
        /// </summary>
        /// <param name="sourceData"></param>
        /// <param name="regMat"></param>
        /// <returns></returns>
        public static String getRegMatchStr(String sourceData, String regMat)
        {
            if (sourceData == null)
                return null;
            StringBuilder sb = new StringBuilder();
            try
            {
                // The pattern must contain both '(' and ')', otherwise the source text comes back
                // unchanged without matching.
                int posA = regMat.IndexOf('(');
                int posB = regMat.LastIndexOf(')');
                if (posA == -1 || posB == -1)
                {
                    return sourceData;
                }

                int posEnd = regMat.Length - posB;

                // Joins the full text of every match, not the captured groups, with commas. An
                // invalid pattern or null regMat throws into the catch and yields "".
                Regex regObj = new Regex(regMat);
                MatchCollection matchResult = regObj.Matches(sourceData);
                bool isMatch = false;
                foreach (Match match in matchResult)
                {
                    isMatch = true;
                    string result = match.Value;
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(result);
                }
                // If nothing matched, the original text is returned rather than "".
                if (!isMatch)
                {
                    return sourceData;
                }
            }
            catch (Exception ) { }
            return sb.ToString();
        }

        /// <summary>
        /// 去掉字符串中的html标签
        /// </summary>
        /// <param name="strHtml"></param>
        /// <returns></returns>
        public static String removeHtml(string strHtml)
        {
            if (strHtml == null)
                return "";
            // Uses the Winista HTML parser to visit every node and collect only the text content.
            var lexer = new Winista.Text.HtmlParser.Lex.Lexer(strHtml);
            var parser = new Winista.Text.HtmlParser.Parser(lexer);
            Winista.Text.HtmlParser.Visitors.TextExtractingVisitor richLinkVisitor = new Winista.Text.HtmlParser.Visitors.TextExtractingVisitor();
            parser.VisitAllNodesWith(richLinkVisitor);
            // Collapses each run of CR and LF characters into a single "\n".
            var strText = System.Text.RegularExpressions.Regex.Replace(richLinkVisitor.ExtractedText.ToString(), "[\r\n]+", "\n");
            return strText;
        }

        #region 检查输入的字符串是不是IP
        public static bool IsIp(String ip)
        {
            if (ip == null)
                return false;
            // Each octet is 0–255. Three-digit forms with leading zeros such as "001" are
            // accepted, and 256 is not.
            string num = "(25[0-5]|2[0-4]\\d|[0-1]\\d{2}|[1-9]?\\d)";
            return System.Text.RegularExpressions.Regex.IsMatch(ip, ("^" + num + "\\." + num + "\\." + num + "\\." + num + "$"));
        }


        #endregion



        /// <summary>
        /// 生成查询的sql子串
        /// </summary>
        /// <param name="group_list"></param>
        /// <param name="group_field"></param>
        /// <returns></returns>
        public static string getGroupCondition(List<string> group_list, string group_field)
        {
            // String version that quotes and escapes like getGroupConditionVarchar. Empty entries
            // are skipped, and null entries throw.
            if (group_list == null || group_list.Count == 0) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < group_list.Count; ++i)
            {
                if (group_list[i].Equals(""))
                    continue;
                if (sb.Length > 0)
                    sb.Append(" OR ");
                sb.Append(group_field + "='" + group_list[i].Replace("\\", "\\\\").Replace("'", "''") + "'");
            }
            if (sb.Length == 0) return "";
            return "(" + sb.ToString() + ")";
        }

        /// <summary>
        /// 检查列表中是否存在于列表中
        /// </summary>
        /// <param name="list"></param>
        /// <param name="tel"></param>
        /// <returns></returns>
        bool exist(List<string> list, String tel)
        {
            // Private ordinal string membership test. A null entry in the list throws.
            foreach (string t in list)
            {
                if (t.Equals(tel))
                    return true;
            }
            return false;
        }

        #region 字符串的验证

        /// <summary>
        /// 验证字符串是否为数值型
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static bool IsNumber(String number)
        {
            if (number == null)
                return false;
            // Only the start of the string is anchored, so the test passes whenever the text
            // begins with an optional '-' and a digit. Text after that is not checked.
            string strRegex = @"^\-?[0-9]{1,}[.]{0,1}[0-9]*";
            Regex re = new Regex(strRegex);
            return re.IsMatch(number);
        }

        /// <summary>
        ///  验证字符串是否全部为英文和数字
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsEnglishAnDigit(String name)
        {
            if (name == null)
                return false;
            // Whole string must be ASCII letters or digits. "" fails because + needs at least one
            // character.
            string strRegex = @"^[a-zA-Z0-9]+$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(name);
        }

        /// <summary>
        ///  验证字符串是否为double型
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static bool IsDouble(String number)
        {
            if (number == null)
                return false;

            // Unsigned digits with an optional point: "5." passes, while ".5" and "-1" fail.
            string strRegex = @"^\d+(\.)?\d*$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(number);
        }
        /// <summary>
        /// 判断是不是规范的钱的数值,5.6
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static bool IsMoney(String number)
        {
            if (number == null)
                return false;

            // At most one decimal digit: "5.6" and "5." pass, "5.65" fails.
            string strRegex = @"^\d+(\.)?\d{0,1}$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(number);
        }

        /// <summary>
        /// 11位手机号码
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsLocalMobilePhone(string input)
        {
            if (input == null)
                return false;
            // 11 digits: a 1, then 3–8, then nine more digits.
            Regex regex = new Regex(@"^1[3-8]\d{9}$");
            return regex.IsMatch(input);
        }

        /// <summary>
        /// 前面带0的手机号码
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsOutSideMobilePhone(string input)
        {
            if (input == null)
                return false;

            // The 11-digit mobile form with an extra leading 0, 12 digits in all.
            Regex regex = new Regex(@"^01[3-8]\d{9}$");
            return regex.IsMatch(input);
        }

        /// <summary>
        /// 800开头的固定电话
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool Is800TelePhone(string input)
        {
            if (input == null)
                return false;

            // Exactly 10 digits starting with 800.
            Regex regex = new Regex(@"^800[0-9]{7}$");
            return regex.IsMatch(input);
        }

        /// <summary>
        /// 400开头的对外联系电话
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool Is400TelePhone(string input)
        {
            if (input == null)
                return false;

            // Exactly 10 digits starting with 400.
            Regex regex = new Regex(@"^400[0-9]{7}$");
            return regex.IsMatch(input);
        }

        /// <summary>
        /// 检测电话号码的类型，如果不是有效的电话号码则返回对应的错误
        /// </summary>
        /// <param name="telephone"></param>
        /// <returns></returns>
        public static TelephoneKind getTelephoneKind(string telephone)
        {
            TelephoneKind telephone_kind = TelephoneKind.INVALID;
            if((telephone == null) || telephone.Equals(""))
                return telephone_kind;
            // The checks run in this order and the first match wins. An 8-digit number starting
            // with 4 or 8 is therefore LOCAL_TELEPHONE, and the hyphenated forms are tried last.
            // Anything else stays INVALID.
            if (IsLocalPhone(telephone))
            {
                telephone_kind = TelephoneKind.LOCAL_TELEPHONE;
            }
            else if (IsOutSidePhone(telephone))
            {
                telephone_kind = TelephoneKind.OUTSIDE_TELEPHONE;
            }
            else if (IsLocalMobilePhone(telephone))
            {
                telephone_kind = TelephoneKind.LOCAL_MOBILE;
            }
            else if (IsOutSideMobilePhone(telephone))
            {
                telephone_kind = TelephoneKind.OUTSIDE_MOBILE;
            }
            else if (Is800TelePhone(telephone))
            {
                telephone_kind = TelephoneKind.TELE_800;
            }
            else if (Is400TelePhone(telephone))
            {
                telephone_kind = TelephoneKind.TELE_400;
            }
            else if (IsAttachLineOutSidePhone(telephone))
            {
                telephone_kind = TelephoneKind.OUTSIDE_TELEPHONE_ATTACH_LINE;
            }
            else if (IsAttachTwoLineOutSidePhone(telephone))
            {
                telephone_kind = TelephoneKind.OUTSIDE_TELEPHONE_ATTACH_TWO_LINE;
            }
            return telephone_kind;
        }

        /// <summary>
        ///  判断字符是否已经为空
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool isNull(String val)
        {
            // The literal text "null" counts as empty in the same way as null and "".
            if (val == null || val.Equals("null") || val.Equals(""))
                return true;
            return false;
        }

        /// <summary>
        ///  判断字符是否已经为空
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool isNullDate(String val)
        {
            // Also treats "System.DBNull" text and any value beginning with the epoch date as
            // empty, which covers a zero timestamp formatted as a date.
            if (val == null || val.Equals("null") || val.Equals("") || val.Equals("System.DBNull") || val.IndexOf("1970-01-01") == 0)
                return true;
            return false;
        }
        #endregion
        /// <summary>
        /// 获取文件的保存名称
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string getStoreFileName(String fileName)
        {
            if (fileName == null)
                return "";

            // The extension, including its dot, is taken from the last '.' in the string. A name
            // without a dot gets no extension.
            int pos = fileName.LastIndexOf(".");

            String saveName = "";
            if (pos != -1)
            {
                saveName = fileName.Substring(pos);

            }
            // The stored name is the current millisecond timestamp plus the extension, so two
            // calls in the same millisecond with the same extension produce the same name.
            return (getNowTimeStamp() + saveName);
        }

        /// <summary>
        /// 获取文件的存储目录
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static String getStoreDir(string fileName)
        {
            if (fileName == null)
                return "";

            // A '/' is looked for only when there is no backslash at all. The result keeps the
            // trailing separator, and a bare file name gives "".
            int pos = fileName.LastIndexOf("\\");
            if (pos == -1) pos = fileName.LastIndexOf("/");

            String saveDir = "";
            if (pos != -1)
            {
                saveDir = fileName.Substring(0, pos + 1);
            }
            return saveDir;
        }
        /// <summary>
        /// 返回不带目录文件名
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static String getFileName(string fileName)
        {
            if (fileName == null)
                return "";

            // Same separator rule as getStoreDir, returning what follows it. A name without a
            // separator comes back whole.
            int pos = fileName.LastIndexOf("\\");
            if (pos == -1) pos = fileName.LastIndexOf("/");

            String saveName = fileName;
            if (pos != -1)
            {
                saveName = fileName.Substring(pos + 1);

            }
            return saveName;
        }
        /// <summary>
        /// 读取字节数组到字符串
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static String BytesToString(byte[] b)
        {
            if (b == null || b.Length == 0)
                return "";

            char[] charData = new char[b.Length];
            // Maps each byte to the char with the same code, 0–255, without any text decoding.
            for (int i = 0; i < b.Length; i++)
            {
                charData[i] = System.Convert.ToChar(b[i]);
            }
            string msg = new string(charData);
            return msg;
        }

        public static string smsDate2String(string smsDate)
        {
            if (smsDate == null)
                return "";

            int pos = smsDate.IndexOf('(');
            if (pos == -1)
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Takes the text before '(' minus one more character, the one just before '('. A '('
            // at index 0 makes the length -1 and throws.
            string tmp = smsDate.Substring(0, pos - 1);
            CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US");
            DateTimeStyles styles = DateTimeStyles.None;
            DateTime parsedate;
            if (DateTime.TryParse(tmp, provider, styles, out parsedate))
                Console.WriteLine("{0} converted to {1} {2}.", tmp, parsedate, parsedate.Kind);
            else
                Console.WriteLine("Unable to convert {0} to a date and time.", tmp);
            // On a failed parse, parsedate keeps its default value of year 1, and that value is
            // formatted and returned.
            return parsedate.ToString("yyyy-MM-dd HH:mm:ss");
        }


        /// <summary>
        /// 计算两个日期时间的差
        /// </summary>
        /// <param name="DateTime1">起始日期</param>
        /// <param name="DateTime2">截至日期</param>
        /// <returns>DateTime1对DateTime2的时间差</returns>
        public static string DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            string dateDiff = null;
            // Absolute difference, so the argument order does not matter. It is written as days,
            // hours, minutes and seconds.
            TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
            TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2).Duration();
            dateDiff = ts.Days.ToString() + "天"
            + ts.Hours.ToString() + "小时"
            + ts.Minutes.ToString() + "分钟"
            + ts.Seconds.ToString() + "秒";
            return dateDiff;
        }

        /// <summary>
        /// 两个时间的天数差
        /// </summary>
        /// <param name="DateTime1">起始日期</param>
        /// <param name="DateTime2">截至日期</param>
        /// <returns>DateTime1对DateTime2的时间差</returns>
        public static string dayDiff(DateTime DateTime1, DateTime DateTime2)
        {
            // Whole days of the absolute difference, as a string. A difference of 36 hours gives
            // "1".
            TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
            TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2).Duration();
            return ts.Days.ToString();
        }

        /// <summary>
        /// 两个时间的天数差
        /// </summary>
        /// <param name="DateTime1"></param>
        /// <param name="DateTime2"></param>
        /// <returns>返回差</returns>
        public static int DateDiffOfDay(DateTime DateTime1, DateTime DateTime2)
        {
            int diff = 0;
            try
            {
                TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
                TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
                TimeSpan ts = default(TimeSpan);
                // Signed result: positive whole days when DateTime1 is later and negative when it
                // is earlier, so ±36 hours gives 1 or -1.
                if (DateTime1.Ticks > DateTime2.Ticks)
                {
                    ts = ts1.Subtract(ts2).Duration();
                    diff = ts.Days;
                }
                else
                {
                    ts = ts2.Subtract(ts1).Duration();
                    diff = -ts.Days;
                }

            }
            catch (Exception ) { }
            return diff;
        }


        /// <summary>
        /// 获取PC的MAC地址
        /// </summary>
        /// <returns></returns>
        public static string getMacAddress()
        {
            string mac = "";
            // Returns the hyphen-separated address of the first interface that is up and is
            // Ethernet or Wi-Fi, in enumeration order. With none, the result is "".
            NetworkInterface[] network_interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface it in network_interfaces)
            {
                if (it.OperationalStatus != OperationalStatus.Up)
                    continue;
                if (it.NetworkInterfaceType == NetworkInterfaceType.Ethernet || it.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                {
                    mac = BitConverter.ToString(it.GetPhysicalAddress().GetAddressBytes());
                    break;
                }
            }
            return mac;
        }
        public static string GetMD5Hash(string input)
        {
            if (input == null || input.Equals(""))
                return "";
            MD5 md5 = new MD5CryptoServiceProvider();
            // Returns the digest as uppercase hex without hyphens, 32 characters. Null or empty
            // input gives "".
            byte[] b = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(input), 0, input.Length);
            return BitConverter.ToString(b).Replace("-", "");
        }


        /// <summary>
        /// 将表名变通成加密过的表名
        /// </summary>
        /// <param name="table_name"></param>
        /// <returns></returns>
        public static string getConfusionTableName(string table_name)
        {
            // With the switch on, the name becomes "d3_" plus its hex cipher text made with
            // BasicConfig.ENCRYPT_DB_KEY.
            if (BasicConfig.CONFUSION_DATABASE_TABLE)
                return "d3_" + EncryptDbTelephone(table_name);
            return table_name;
        }

        /// <summary>
        /// 将表名恢复成原始状态
        /// </summary>
        /// <param name="table_name"></param>
        /// <returns></returns>
        public static string getUnConfusionTableName(string table_name)
        {
            if (BasicConfig.CONFUSION_DATABASE_TABLE)
            {
                // Reverses getConfusionTableName for names carrying the prefix. Names without it,
                // or any name when the switch is off, pass through unchanged.
                if (table_name.StartsWith("d3_"))
                    return DecryptDbTelephone(table_name.Substring(3), BasicConfig.ENCRYPT_DB_KEY);
                else
                    return table_name;
            }
            else
            {
                return table_name;
            }
        }

        /// <summary>
        /// 把字符串如0,1,2,3,4变成list整型变量
        /// </summary>
        /// <param name="ss"></param>
        /// <returns></returns>
        public static List<int> string_to_int_list(string ss)
        {
            List<int> list = new List<int>();
            // Builds a new list from comma-separated ints. ss must not be null, because Split is
            // called on it.
            string[] vals = ss.Split(new char[] { ',' });
            if (vals != null && vals.Length > 0)
            {
                for (int i = 0; i < vals.Length; ++i)
                {
                    int id = 0;
                    try
                    {
                        id = Convert.ToInt32(vals[i]);
                    }
                    catch (Exception ) { }

                    // Only positive values are kept, unlike strToListInt, which also keeps
                    // negatives. So "0,-2,5" gives [5].
                    if (id > 0)
                        list.Add(id);
                }
            }
            return list;
        }
        /// <summary>
        /// 整形列表转换成string,如：0,1,2,3,4,5
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string list_int_to_string(List<int> list)
        {
            string val = "";
            // Comma-joins the values, so [1,2,3] gives "1,2,3" and an empty list gives "".
            foreach (int v in list)
            {
                if (val.Length > 0)
                    val += ",";
                val += v.ToString();
            }
            return val;
        }

        /// <summary>
        /// 取实际用户输入的电话号码
        /// </summary>
        /// <param name="org_telephone"></param>
        /// <returns></returns>
        public static string getRealTelephone(string org_telephone)
        {
            // org_telephone must not be null. The dial prefix is removed only when the number
            // starts with it and is longer than it, and the removed length is capped at 10
            // characters.
            int slen = org_telephone.Length;//真实号码的长度
            int dlen = BasicConfig.DIAL_PREFIX_NUMBER.Length;
            if (slen > 50)
                slen = 50;
            if (dlen > 10)
                dlen = 10;
            string telephone = "";
            if (!org_telephone.StartsWith(BasicConfig.DIAL_PREFIX_NUMBER) || slen <= dlen)
            {
                telephone = org_telephone;
            }
            else
            {
                telephone = org_telephone.Substring(dlen);
            }


            // A single leading 9 left after the prefix is also removed.
            if (telephone.StartsWith("9"))
            {
                telephone = telephone.Substring(1);
            }
            // A 0-prefixed mobile number loses its leading 0, so the result is the plain 11
            // digits.
            if(getTelephoneKind(telephone) == TelephoneKind.OUTSIDE_MOBILE)
            {
                telephone = telephone.Substring(1);
            }
            return telephone;
        }

        /// <summary>
        /// 从utf-8转gb2312
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string utf8_gb2312(string text)
        {
            System.Text.Encoding utf8 = System.Text.Encoding.GetEncoding("utf-8");
            System.Text.Encoding gb2312 = System.Text.Encoding.GetEncoding("gb2312");
            byte[] from = utf8.GetBytes(text);
            // Round-trips the text through gb2312 bytes. Characters gb2312 cannot represent come
            // back as the encoding's replacement character.
            from = System.Text.Encoding.Convert(utf8, gb2312, from);

            return gb2312.GetString(from);
        }

        /// <summary>
        /// 比较当前时间与某个时间点相差几天
        /// </summary>
        /// <param name="create_date"></param>
        /// <returns></returns>
        public static int diff_now_days(string create_date)
        {
            int timeD = 0;
            TimeSpan ts1 = new TimeSpan(DateTime.Today.Ticks);
            DateTime d = DateTime.Today;
            try
            {
                // Only the first 10 characters are parsed as yyyy-MM-dd. Short or unparsable input
                // leaves d at today, so the result is 0, and otherwise it is the absolute number
                // of days.
                if(create_date != null && create_date.Length >= 10)
                {
                    string date1 = create_date.Substring(0,10);
                    d = DateTime.ParseExact(date1, "yyyy-MM-dd", null);
                }
            }
            catch(Exception) { }
            TimeSpan ts2 = new TimeSpan(d.Ticks);
            TimeSpan ts = ts1.Subtract(ts2).Duration();
            timeD = ts.Days;
            return timeD;
        }


        /// <summary>
        /// 将文号转表base64编码
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string fileToBase64(string file)
        {
            string base64 = null;
            System.IO.FileStream fs = null;
            try
            {
                // Reads the whole file and returns it as Base64. Any failure returns null.
                fs = new System.IO.FileStream(file, System.IO.FileMode.Open);
                byte[] testByte = new byte[fs.Length];
                fs.Read(testByte, 0, (int)fs.Length);
                base64 = Convert.ToBase64String(testByte);
            }
            catch (Exception) { }
            finally
            {
                // When the open fails, fs is still null and Close throws. That exception is
                // swallowed here.
                try
                {
                    fs.Close();
                }
                catch(Exception) { }
            }
            return base64;
        }
    }
}
