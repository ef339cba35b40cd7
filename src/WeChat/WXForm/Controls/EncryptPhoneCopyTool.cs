/*
 * Copies a phone number to the clipboard, giving the raw number only when the cached privilege
 * check passes and the Tools-encrypted form otherwise, and expands an encrypted number found
 * inside text back to plain form. Copying runs on a new thread set to STA, since Windows Forms
 * clipboard calls need a single-threaded apartment; failures there are swallowed.
 */
using System;
using com.solvetec.crm.util;
using System.Threading;
using com.solvetec.crm.cache;

namespace Wechat.WXForm.Controls
{
    class EncryptPhoneCopyTool
    {
        /// <summary>
        /// 根据权限复制号码
        /// </summary>
        /// <param name="telephone"></param>
        public static void copy(string telephone)
        {
            copyImpl(telephone);
        }

        private static void copyImpl(string telephone)
        {
            // Input that Tools.isNull flags leaves the clipboard untouched.
            if (Tools.isNull(telephone)) return;

            Thread thread = null;
            CommonDataCache cache = CommonDataCache.getInstance();

            string to_copy = "";
            if (cache.hasPrivi(1341))
            {
                to_copy = telephone;
            }
            else
            {
                to_copy = Tools.encryptTelephone(telephone);
            }

            try
            {
                thread = new Thread(delegate() { TextCopy(to_copy); });
                // Without STA, Clipboard.SetText throws a ThreadStateException.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
            catch (Exception e_)
            {
            }
        }
        private static void TextCopy(string to_copy)
        {
            try
            {
                System.Windows.Forms.Clipboard.Clear();
                System.Windows.Forms.Clipboard.SetText(to_copy);
            }
            catch (Exception e_)
            {
            }
        }

        public static string replaceEncryptPhone(string str)
        {
            // Matches a run of 22 to 24 characters drawn from digits, lowercase letters and '|';
            // only the first match is decrypted.
            System.Text.RegularExpressions.Regex rex = new System.Text.RegularExpressions.Regex("[0-9|a-z]{22,24}");
            if (!rex.IsMatch(str)) return str;

            System.Text.RegularExpressions.Match m = rex.Match(str);
            if (m == null) return str;

            if (m.Groups != null && m.Groups.Count > 0
                && m.Groups[0].Length > 0
                )
            {
                if (!m.Success) return str;
                string sas = m.Groups[0].Value;
                string s = Tools.decryptTelephone(sas);
                if (!Tools.hasTelephone(s))
                {//如果匹配出来的电话号码还是加密的话，那么说明不是电话号码，直接返回原字符串。
                    return str;
                }

                // Replace swaps every occurrence of that exact token, so a repeated encrypted
                // number is expanded everywhere.
                string s_replace = str.Replace(sas, s);
                return s_replace;
            }
            else return str;
        }
    }
}
