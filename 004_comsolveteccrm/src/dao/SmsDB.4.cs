using System;
using System.Collections.Generic;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using com.solvetec.crm.bean;

namespace com.solvetec.crm.dao
{
    /// <summary>
    /// 站内短信表sms：按流水号取编号
    /// </summary>
    public partial class SmsDB
    {
        /// <summary>
        /// 按流水号取短信编号，没有返回0
        /// </summary>
        public int getId(string bill_sn)
        {
            SmsInfo info = new SmsInfo();
            if (get(bill_sn, info) != 0)
                return 0;
            return info.sms_id;
        }
    }
}
