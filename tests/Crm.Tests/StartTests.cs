using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using com.solvetec.crm.cache;
using com.solvetec.crm.form;
using com.solvetec.crm.util;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    [Collection("program")]
    public class LoginTests
    {
        [Fact]
        public void ManagerLogsInAndTheSessionIsFilled()
        {
            object before = Session.Scalar("select count(*) from user_log");
            Assert.Null(Session.Login("admin", "admin"));
            RunContext context = RunContext.getInstance();
            Assert.Equal("admin", context.user.user_name);
            Assert.Equal(100, context.user.type_id);
            Assert.Equal(context.user.group_id, context.group.group_id);
            Assert.True(context.is_manager);
            Assert.True(CommonDataCache.getInstance().hasPrivi(12345));
            Assert.NotEmpty(CommonDataCache.getInstance().my_group_list);
            Assert.Equal(Convert.ToInt64(before) + 1, Convert.ToInt64(Session.Scalar("select count(*) from user_log")));
            Assert.NotNull(Session.Scalar("select last_login_date from user_info where user_name='admin'"));
        }

        [Fact]
        public void WrongPasswordAndEmptyNameAreRefused()
        {
            Assert.Equal("用户名或密码错误！", Session.Login("admin", "nope"));
            Assert.Equal("请输入用户名！", Session.Login("", "admin"));
            Assert.Equal("请输入密码！", Session.Login("admin", ""));
        }

        [Fact]
        public void SalesUserHoldsOnlyTheGrantsOfRoleGroupAndOwn()
        {
            Assert.Null(Session.Login("sales", "sales"));
            CommonDataCache cache = CommonDataCache.getInstance();
            Assert.False(RunContext.getInstance().is_manager);
            Assert.True(cache.hasPrivi(118));
            Assert.True(cache.hasPrivi(60));
            Assert.True(cache.hasPrivi(53));
            Assert.False(cache.hasPrivi(61));
        }
    }

    [Collection("program")]
    public class MessageBoxTests
    {
        [Fact]
        public void YesNoBoxReturnsTheButtonPressed()
        {
            DialogResult result = DialogResult.None;
            string text = Ui.Answer(() => result = CrmMessageBox.Show("确认删除这一条记录吗？这一段超过二十个字", "确认", MessageBoxButtons.YesNo), DialogResult.No);
            Assert.Equal(DialogResult.No, result);
            Assert.Equal("确认删除这一条记录吗？这一段超过二十个字", text);
        }
    }

    [Collection("program")]
    public class ListenerTests
    {
        [Fact]
        public void SystemSettingPipeReloadsConfig()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Session.Scalar("delete from system_setting where name='CUSTOMER_NUMBER_PER_PAGE'");
            Session.Scalar("insert into system_setting(name, value) values('CUSTOMER_NUMBER_PER_PAGE', '33')");
            Thread th = new Thread(new SystemSettingCheckThread().ThreadProc);
            th.IsBackground = true;
            th.Start();
            Process writer = Session.StartStub("pipe-event", "system_setting");
            writer.WaitForExit(10000);
            Assert.Equal(0, writer.ExitCode);
            for (int i = 0; i < 50 && Config.CUSTOMER_NUMBER_PER_PAGE != 33; i++)
                Thread.Sleep(100);
            Assert.Equal(33, Config.CUSTOMER_NUMBER_PER_PAGE);
        }

        [Fact]
        public void HeartbeatReachesTheEventServer()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string dir = Path.Combine(Path.GetTempPath(), "crm-heartbeat");
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "\\Config.cfg", "host=127.0.0.1\nport=9871\n");
            LoginServlet.getInstance().CurrentDirectory = dir;
            Process server = Session.StartStub("crm-server", "9871 9872");
            try
            {
                Assert.StartsWith("crm-server listening", server.StandardOutput.ReadLine());
                RunContext.getInstance().reconnect();
                Assert.NotNull(RunContext.getInstance().client);
                Thread th = new Thread(new SocketCheckThread().ThreadProc);
                th.IsBackground = true;
                th.Start();
                string line;
                do
                {
                    line = server.StandardOutput.ReadLine();
                } while (line != null && !line.StartsWith("frame "));
                Assert.StartsWith("frame 1017", line);
                Assert.Contains("user_id=" + RunContext.getInstance().user.user_id, line);
            }
            finally
            {
                server.Kill();
                LoginServlet.getInstance().CurrentDirectory = null;
            }
        }
    }
}

namespace Crm.Tests
{
    [Collection("program")]
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowShowsTheUserAndWarnsWhenThereIsNoCustomer()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Session.Scalar("rename table customer to customer_keep");
            Session.Scalar("create table customer like customer_keep");
            bool alerted = false;
            MainForm main = new MainForm();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is NoCustomerAlertForm)
                    {
                        alerted = true;
                        open.Close();
                        main.Close();
                        return;
                    }
                }
            };
            try
            {
                timer.Start();
                main.ShowDialog();
            }
            finally
            {
                timer.Dispose();
                Session.Scalar("drop table customer");
                Session.Scalar("rename table customer_keep to customer");
            }
            Assert.True(alerted);
            Assert.Contains(RunContext.getInstance().user.real_name, ((StatusStrip)main.Controls.Find("statusStripMain", true)[0]).Items[0].Text);
        }
    }
}

namespace Crm.Tests
{
    [Collection("program")]
    public class MenuTests
    {
        private static ToolStripItem find(MainForm main, string title)
        {
            foreach (ToolStripMenuItem menu in ((MenuStrip)main.Controls.Find("menuStripMain", true)[0]).Items)
                foreach (ToolStripItem item in menu.DropDownItems)
                    if (item.Text == title)
                        return item;
            return null;
        }

        [Fact]
        public void MenuItemsFollowThePrivilegesOfTheUser()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Assert.NotNull(find(new MainForm(), "我发送的站内短信"));
            Assert.Null(Session.Login("sales", "sales"));
            Assert.Null(find(new MainForm(), "我发送的站内短信"));
        }

        [Fact]
        public void MySentMessagesOpenFromTheMenuAndDelete()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Session.Scalar("delete from sms");
            Session.Scalar("insert into sms(from_user_id, to_user_id, content, pdate) values(1, 2, '第一条', now()), (1, 2, '第二条', now()), (2, 1, '别人发的', now())");
            MainForm main = new MainForm();
            main.Show();
            find(main, "我发送的站内短信").PerformClick();
            TabControl tabs = (TabControl)main.Controls.Find("tabControlMain", true)[0];
            Form list = (Form)tabs.SelectedTab.Tag;
            DataGridView grid = (DataGridView)list.Controls.Find("dataGridView_Sms", true)[0];
            Assert.Equal(2, grid.Rows.Count);
            ToolStripMenuItem delete = (ToolStripMenuItem)list.GetType().GetField("ToolStripMenuItemDel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(list);
            Ui.Answer(() => delete.PerformClick(), DialogResult.Yes);
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal(2L, Convert.ToInt64(Session.Scalar("select count(*) from sms")));
            main.Close();
        }
    }
}
