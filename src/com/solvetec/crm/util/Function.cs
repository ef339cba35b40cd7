/*
 * isNull treats null, the empty string and the literal text "null" alike as missing, matching
 * case-sensitively.
 */
using System;

namespace com.solvetec.crm.util
{
    public class Function
    {
        public static bool isNull(String val)
        {
            if (val == null || val.Equals("null") || val.Equals("")) return true;
            else return false;
        }
    }
}
