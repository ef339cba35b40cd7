using com.solvetec.crm.objs;
using com.solvetec.crm.WeixinApp;

namespace SampleDocking
{
    /// <summary>
    /// 发送策划文案窗口里的一个微信号：key为帐户列表中的键，显示微信昵称
    /// </summary>
    public class ListItem
    {
        public string key;
        public WXAccountService value;

        public ListItem(string key, WXAccountService value)
        {
            this.key = key;
            this.value = value;
        }

        public override string ToString()
        {
            if (value != null && value.me != null && value.me.ShowName != null && value.me.ShowName.Length > 0)
                return value.me.ShowName;
            return key;
        }
    }

    /// <summary>
    /// 好友列表中的一个好友，显示备注名或昵称
    /// </summary>
    public class WXUserItem
    {
        public WXUser value;

        public WXUserItem(WXUser user)
        {
            this.value = user;
        }

        public override string ToString()
        {
            return value == null ? "" : value.ShowName;
        }
    }
}
