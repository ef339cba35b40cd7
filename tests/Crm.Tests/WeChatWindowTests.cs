using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using com.solvetec.crm.WeixinApp;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// The WeChat window (jobs J1, J2, J8, J9, J12–J15): its account, contact and friend-request panes, the alerts
    /// and the main window's WeChat calls, against the stand-in WeChat web server.
    /// </summary>
    [Collection("program")]
    public class WeChatWindowTests
    {
        private static ListBox list(WeChatSession s, string pane, string name)
        {
            return (ListBox)s.find(pane, name);
        }

        [Fact]
        public void J1QrLoginListsTheAccountAndItsContacts()
        {
            using (WeChatSession s = WeChatSession.Open("890001"))
            {
                ListBox accounts = list(s, "ScanWeixinForm", "listAccount");
                Assert.Single(accounts.Items);
                Assert.Same(s.account.me, accounts.Items[0]);
                Assert.Null(WeChatSession.OpenForm("frmLogin"));
                Assert.Contains(s.friend("张三"), list(s, "FriendUserListForm", "listFriend").Items.Cast());
            }
        }
    }

    static class ListExtensions
    {
        public static List<object> Cast(this ListBox.ObjectCollection items)
        {
            List<object> l = new List<object>();
            foreach (object o in items)
                l.Add(o);
            return l;
        }
    }
}
