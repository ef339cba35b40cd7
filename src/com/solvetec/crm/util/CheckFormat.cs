using System;
using System.Net;
using System.Text.RegularExpressions;

namespace com.solvetec.crm.util
{
    /// <summary>
    /// 输入格式检查
    /// </summary>
    public class CheckFormat
    {
        /// <summary>
        /// 是否为邮箱地址，如 name@example.com
        /// </summary>
        public static bool IsEmail(string text)
        {
            if (text == null)
                return false;
            return Regex.IsMatch(text.Trim(), @"^[A-Za-z0-9._%+\-]+@[A-Za-z0-9.\-]+\.[A-Za-z]{2,}$");
        }

        /// <summary>
        /// 是否为IPv4地址，如 192.168.1.10
        /// </summary>
        public static bool IsIp(string text)
        {
            if (text == null)
                return false;
            string[] parts = text.Trim().Split('.');
            if (parts.Length != 4)
                return false;
            foreach (string part in parts)
            {
                int n;
                if (part.Length == 0 || part.Length > 3 || !int.TryParse(part, out n) || n < 0 || n > 255)
                    return false;
            }
            return true;
        }
    }
}
