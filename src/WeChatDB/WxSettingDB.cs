using System;
using com.solvetec.crm.util;
using MySql.Data.MySqlClient;
using logutils;

namespace WeChatDB
{
    /// <summary>
    /// A user's WeChat window settings: auto_time minutes of idleness before the auto reply
    /// auto_text is sent (below 0: no auto reply).
    /// </summary>
    public class WxSettingInfo
    {
        public int user_id { get; set; }
        public int auto_time { get; set; } = -1;
        public string auto_text { get; set; } = "";
    }

    /// <summary>
    /// 微信客服窗口的个人设置表wx_setting
    /// </summary>
    public class WxSettingDB
    {
        private static String table_ = Tools.getConfusionTableName("wx_setting");

        public WxSettingDB() { }

        /// <summary>
        /// 读员工的设置，成功返回0；没有设置时返回-1，info不变（不自动回复）
        /// </summary>
        public int get(int user_id, WxSettingInfo info)
        {
            MySqlConnection conn = null;
            try
            {
                conn = InitServlet.getMySqlConnection();
                MySqlCommand cmd = new MySqlCommand("SELECT user_id,auto_time,auto_text FROM " + table_ + " WHERE user_id=@user_id", conn);
                cmd.Parameters.AddWithValue("@user_id", user_id);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read())
                        return -1;
                    info.user_id = Convert.ToInt32(r["user_id"]);
                    info.auto_time = Convert.ToInt32(r["auto_time"]);
                    info.auto_text = r["auto_text"].ToString();
                    return 0;
                }
            }
            catch (System.Exception ex)
            {
                AppLog.log("WxSettingDB.get", ex);
                return -1;
            }
            finally
            {
                InitServlet.closeMySqlConnection(conn);
            }
        }
    }
}
