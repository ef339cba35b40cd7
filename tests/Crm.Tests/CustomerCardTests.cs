using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using com.solvetec.crm.util;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// Opening and driving the customer card (CustomerDetailForm2) for the seeded customer 1 (张先生,
    /// 13800138000, owned by the salesman).
    /// </summary>
    public static class Card
    {
        public static T Find<T>(Form form, string name) where T : Control
        {
            Control[] found = form.Controls.Find(name, true);
            Assert.True(found.Length == 1, "control " + name);
            return (T)found[0];
        }

        public static CustomerDetailForm2 Open(Func<CustomerDetailForm2> create)
        {
            CustomerDetailForm2 form = create();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Selects the tab page with this Name (which loads its rows) and returns its grid.</summary>
        public static DataGridView ShowTab(CustomerDetailForm2 form, string page, string grid)
        {
            TabControl tabs = Find<TabControl>(form, "TabControl1");
            TabPage found = null;
            foreach (TabPage p in tabs.TabPages)
            {
                if (p.Name == page)
                    found = p;
            }
            Assert.NotNull(found);
            tabs.SelectedTab = found;
            Application.DoEvents();
            return Find<DataGridView>(form, grid);
        }

        /// <summary>Closes the form, answering any message box with OK; returns the text of the last box.</summary>
        public static string Close(Form form)
        {
            string text = Ui.Answer(() => form.Close(), DialogResult.OK);
            Application.DoEvents();
            return text;
        }

        public static void Grant(int user_id, params int[] resources)
        {
            foreach (int r in resources)
                Session.Scalar("insert into user_privilege(user_id, resource_id) values(" + user_id + ", " + r + ")");
        }

        public static void Revoke(int user_id, params int[] resources)
        {
            foreach (int r in resources)
                Session.Scalar("delete from user_privilege where user_id=" + user_id + " and resource_id=" + r);
        }

        /// <summary>
        /// Starts the crm-server stand-in and points Config.cfg and the client at it. Its output is read on
        /// a thread of its own, so a frame that never comes fails the test instead of hanging it.
        /// </summary>
        public static Stub StartServer(int port, int adb_port)
        {
            string dir = Path.Combine(Path.GetTempPath(), "crm-card");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Config.cfg"), "host=127.0.0.1\nport=" + port + "\n");
            LoginServlet.getInstance().CurrentDirectory = dir;
            Stub server = new Stub(Session.StartStub("crm-server", port + " " + adb_port));
            // a port in use is reported on a line of its own before the listening line: stop the
            // stand-in then, so it does not outlive the test
            string line = server.NextLine();
            if (line == null || !line.StartsWith("crm-server listening"))
            {
                Stop(server);
                Assert.True(false, "crm-server stand-in did not start: " + line);
            }
            RunContext.getInstance().reconnect();
            if (RunContext.getInstance().client == null)
            {
                Stop(server);
                Assert.True(false, "no connection to the crm-server stand-in on port " + port);
            }
            return server;
        }

        /// <summary>Next line of the stand-in that reports a frame, or null after 10 s without one.</summary>
        public static string NextFrame(Stub server)
        {
            string line;
            do
            {
                line = server.NextLine();
            } while (line != null && !line.StartsWith("frame "));
            return line;
        }

        public static void Stop(Stub server)
        {
            try
            {
                server.process.Kill();
                server.process.WaitForExit(5000);
            }
            catch (Exception)
            {
            }
            LoginServlet.getInstance().CurrentDirectory = null;
            RunContext.getInstance().client = null;
        }
    }

    /// <summary>A stand-in process whose output lines are queued by a reader thread.</summary>
    public class Stub
    {
        public readonly Process process;
        private readonly System.Collections.Concurrent.BlockingCollection<string> lines = new System.Collections.Concurrent.BlockingCollection<string>();

        public Stub(Process process)
        {
            this.process = process;
            System.Threading.Thread reader = new System.Threading.Thread(delegate ()
            {
                try
                {
                    string line;
                    while ((line = process.StandardOutput.ReadLine()) != null)
                        lines.Add(line);
                }
                catch (Exception)
                {
                }
            });
            reader.IsBackground = true;
            reader.Start();
        }

        /// <summary>The next output line, or null when none comes within 10 seconds.</summary>
        public string NextLine()
        {
            string line;
            return lines.TryTake(out line, 10000) ? line : null;
        }
    }

    [Collection("program")]
    public class CustomerCardOpenTests
    {
        [Fact]
        public void SalesmanSeesTheCustomerWithTheNumberMasked()
        {
            Assert.Null(Session.Login("sales", "sales"));
            CustomerDetailForm2 form = Card.Open(() => new CustomerDetailForm2(1));
            try
            {
                Assert.StartsWith("张先生(1)", Card.Find<TextBox>(form, "labelCUSTOMER_NAME").Text);
                Assert.Contains("(男)", Card.Find<TextBox>(form, "labelCUSTOMER_NAME").Text);
                string tel = Card.Find<LinkLabel>(form, "labelTelephone").Text;
                Assert.NotEqual("13800138000", tel);
                Assert.NotEqual("", tel);
                Assert.Equal("北京北京", Card.Find<Label>(form, "labelCityName").Text);
                Assert.Equal("意向客户", Card.Find<Label>(form, "labelProperty").Text);
                Assert.Equal("电话咨询", Card.Find<Label>(form, "labelSOURCE").Text);
                Assert.Equal("业务员", Card.Find<TextBox>(form, "labelAllocToUser").Text);
                Assert.DoesNotContain("不存在", form.Text);
            }
            finally
            {
                Card.Close(form);
            }
        }

        [Fact]
        public void ManagerSeesTheWholeNumberAndTheLongNotes()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string notes = new string('长', 100);
            Session.Scalar("delete from customer_content_detail where customer_id=1");
            Session.Scalar("insert into customer_content_detail(customer_id, content) values(1, '" + notes + "')");
            CustomerDetailForm2 form = Card.Open(() => new CustomerDetailForm2(1));
            try
            {
                Assert.Equal("13800138000", Card.Find<LinkLabel>(form, "labelTelephone").Text);
                Assert.Equal(notes, Card.Find<RichTextBox>(form, "labelCONTENT").Text);
            }
            finally
            {
                Card.Close(form);
                Session.Scalar("delete from customer_content_detail where customer_id=1");
            }
        }

        [Fact]
        public void AMissingCustomerSaysSoInTheTitle()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerDetailForm2 form = Card.Open(() => new CustomerDetailForm2(999999));
            try
            {
                Assert.Contains("该客户不存在", form.Text);
            }
            finally
            {
                Card.Close(form);
            }
        }
    }

    [Collection("program")]
    public class CustomerCardNoteTests
    {
        [Fact]
        public void NoteIsSavedAndClosingIsRefusedWithoutTodaysNoteAfterACall()
        {
            Session.Scalar("update user_role set must_write_talkback_when_close_customer=1 where role_id=2");
            Session.Scalar("delete from customer_talkback where customer_id=1");
            // 349: writing notes on an own customer, 1005: the follow-up tab
            Card.Grant(2, 349, 1005);
            Assert.Null(Session.Login("sales", "sales"));
            RunContext.getInstance().user_cannel_id_one = 801;
            Stub server = Card.StartServer(9741, 9742);
            CustomerDetailForm2 form = null;
            try
            {
                form = Card.Open(() => new CustomerDetailForm2(new List<int>() { 1 }, 0));
                Card.Find<CheckBox>(form, "checkBoxAutoSave").Checked = false;
                // a call from this window makes today's note compulsory
                Card.Find<Button>(form, "buttonLocalPhoneDail").PerformClick();
                Assert.StartsWith("frame 1001", Card.NextFrame(server));

                string refused = Card.Close(form);
                Assert.Equal("客户ID:1 必须写跟进记录才可关闭此窗口", refused);
                Assert.False(form.IsDisposed);
                Assert.True(form.Visible);

                Assert.True(Card.Find<RichTextBox>(form, "richTextBoxCallBackContent").Enabled);
                Card.Find<RichTextBox>(form, "richTextBoxCallBackContent").Text = "客户说下周再联系";
                Card.Find<Button>(form, "buttonSave").PerformClick();
                Assert.Equal("", Card.Find<RichTextBox>(form, "richTextBoxCallBackContent").Text);
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_talkback where customer_id=1 and user_id=2 and talk_content='客户说下周再联系' and talkback_date >= curdate()")));
                Assert.Equal("客户说下周再联系", Convert.ToString(Session.Scalar("select last_contact_text from customer where customer_id=1")));
                Assert.NotNull(Session.Scalar("select first_contact_date from customer where customer_id=1"));

                // the note shows in the follow-up tab
                DataGridView grid = Card.ShowTab(form, "tabPageCallRecord", "dataGridViewCustomerTalkback");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("客户说下周再联系", grid.Rows[0].Cells["talk_content"].Value);

                Assert.Null(Card.Close(form));
                Assert.True(form.IsDisposed || !form.Visible);
            }
            finally
            {
                if (form != null && !form.IsDisposed)
                    form.Dispose();
                Card.Stop(server);
                Session.Scalar("update user_role set must_write_talkback_when_close_customer=0 where role_id=2");
                Session.Scalar("delete from customer_talkback where customer_id=1");
                Card.Revoke(2, 349, 1005);
            }
        }

        [Fact]
        public void AutoSaveKeepsTheTypedNoteWhenTheCardCloses()
        {
            Session.Scalar("delete from customer_talkback where customer_id=1");
            Card.Grant(2, 349);
            Assert.Null(Session.Login("sales", "sales"));
            // opened for one customer, as the main window opens the card of an incoming call
            CustomerDetailForm2 form = Card.Open(() => new CustomerDetailForm2(1));
            try
            {
                Assert.False(Card.Find<Button>(form, "btnNext").Visible);
                Assert.True(Card.Find<CheckBox>(form, "checkBoxAutoSave").Checked);
                Assert.True(Card.Find<RichTextBox>(form, "richTextBoxCallBackContent").Enabled);
                Card.Find<RichTextBox>(form, "richTextBoxCallBackContent").Text = "关窗口前写的";
                Assert.Null(Card.Close(form));
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_talkback where customer_id=1 and talk_content='关窗口前写的'")));
            }
            finally
            {
                if (!form.IsDisposed)
                    form.Dispose();
                Session.Scalar("delete from customer_talkback where customer_id=1");
                Card.Revoke(2, 349);
            }
        }
    }

    [Collection("program")]
    public class CustomerCardTabTests
    {
        [Fact]
        public void CallsTabListsTheCustomersCalls()
        {
            Session.Scalar("delete from call_telphone where customer_id=1");
            Session.Scalar("insert into call_telphone(from_telephone, to_telephone, direction, call_date, talk_time, wav_file, user_id, group_id, customer_id) values"
                + "('13800138000', '801', 0, now() - interval 1 day, 65, 'a.wav', 2, 1, 1),"
                + "('801', '13800138000', 1, now(), 0, '', 2, 1, 1)");
            Assert.Null(Session.Login("admin", "admin"));
            CustomerDetailForm2 form = Card.Open(() => new CustomerDetailForm2(1));
            try
            {
                DataGridView grid = Card.ShowTab(form, "tabPageCallTelephone", "dataGridView_CallTelphone");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("拨出未接", grid.Rows[0].Cells["direction_name"].Value);
                Assert.Equal("已接电话", grid.Rows[1].Cells["direction_name"].Value);
                Assert.Equal("13800138000", grid.Rows[1].Cells["from_telephone"].Value);
                Assert.Equal("主叫号码", grid.Columns["from_telephone"].HeaderText);
                Assert.False(grid.Columns["tel_id"].Visible);
            }
            finally
            {
                Card.Close(form);
                Session.Scalar("delete from call_telphone where customer_id=1");
            }
        }

        [Fact]
        public void SmsAndWechatTabsMergeTheCustomersMessages()
        {
            Session.Scalar("delete from mobile_send_sms where customer_id=1");
            Session.Scalar("delete from mobile_recv_sms where customer_id=1");
            Session.Scalar("delete from weixin_rcontact where customer_id=1");
            Session.Scalar("insert into mobile_send_sms(customer_id, user_id, group_id, content, telephone, send_status, pdate) values(1, 2, 1, '您好', '13800138000', 0, now() - interval 2 hour)");
            Session.Scalar("insert into mobile_recv_sms(org_telephone, telephone, content, recv_date, customer_id, user_id, group_id) values('13800138000', '106900', '收到', now() - interval 1 hour, 1, 2, 1)");
            Session.Scalar("insert into weixin_rcontact(owner_uin, customer_id, user_id, group_id) values('wx_card_owner', 1, 2, 1)");
            object rid = Session.Scalar("select max(id) from weixin_rcontact where customer_id=1");
            Session.Scalar("insert into weixin_message(msg_id, msg_type, content, create_time, user_id, group_id, uin, rcontact_id) values('m1', 1, '微信你好', now(), 2, 1, 'wx_card_owner', " + rid + ")");
            Assert.Null(Session.Login("admin", "admin"));
            CustomerDetailForm2 form = Card.Open(() => new CustomerDetailForm2(1));
            try
            {
                DataGridView sms = Card.ShowTab(form, "tabPageMobileSms", "dataGridView_MobileSendSms");
                Assert.Equal(2, sms.Rows.Count);
                Assert.Equal("收到", sms.Rows[0].Cells["content"].Value);
                Assert.Equal("→", sms.Rows[0].Cells["direction"].Value);
                Assert.Equal("←", sms.Rows[1].Cells["direction"].Value);
                Assert.Equal("成功", sms.Rows[1].Cells["status_name"].Value);

                DataGridView wx = Card.ShowTab(form, "tabPageWxMessage", "dataGridViewCustomerMessage");
                Assert.Equal(1, wx.Rows.Count);
                Assert.Equal("微信你好", wx.Rows[0].Cells["content"].Value);
                Assert.Equal("文本消息", wx.Rows[0].Cells["msg_type_name"].Value);
                Assert.Equal("业务员(总部)", wx.Rows[0].Cells["user_name"].Value);
            }
            finally
            {
                Card.Close(form);
                Session.Scalar("delete from mobile_send_sms where customer_id=1");
                Session.Scalar("delete from mobile_recv_sms where customer_id=1");
                Session.Scalar("delete from weixin_message where msg_id='m1'");
                Session.Scalar("delete from weixin_rcontact where customer_id=1");
            }
        }

        [Fact]
        public void BoundAccountsTabListsOtherRecordsWithTheSameNumber()
        {
            Session.Scalar("delete from customer where customer_id=900001");
            Session.Scalar("insert into customer(customer_id, customer_name, second_tele, owner_uin, rcontact_type, current_user_id, group_id, reg_date) values(900001, '张先生微信', '13800138000', 'wx_none', 1, 2, 1, now())");
            Assert.Null(Session.Login("admin", "admin"));
            CustomerDetailForm2 form = Card.Open(() => new CustomerDetailForm2(1));
            try
            {
                DataGridView grid = Card.ShowTab(form, "tabPageTelBind", "dataGridViewTelBind");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(900001, grid.Rows[0].Cells["customer_child_property_id"].Value);
                Assert.Equal("微信好友", grid.Rows[0].Cells["source_name"].Value);
                Assert.Equal("业务员(总部)", grid.Rows[0].Cells["apply_user"].Value);
            }
            finally
            {
                Card.Close(form);
                Session.Scalar("delete from customer where customer_id=900001");
            }
        }
    }

    [Collection("program")]
    public class CustomerCardDialTests
    {
        [Fact]
        public void DialSendsTheNumberToTheCrmServer()
        {
            Assert.Null(Session.Login("sales", "sales"));
            RunContext.getInstance().user_cannel_id_one = 801;
            int city = Config.CURRENT_CITY_ID;
            Stub server = Card.StartServer(9743, 9744);
            CustomerDetailForm2 form = null;
            try
            {
                form = Card.Open(() => new CustomerDetailForm2(1));
                long before = Convert.ToInt64(Session.Scalar("select call_out_times from customer where customer_id=1"));
                // a mobile of the customer's own city is dialled as it is
                Config.CURRENT_CITY_ID = 477;
                Card.Find<Button>(form, "buttonLocalPhoneDail").PerformClick();
                string frame = Card.NextFrame(server);
                Assert.StartsWith("frame 1001 v1 need_response=1", frame);
                Assert.Contains("DAIL_EVENT telephone=\"13800138000\" user_id=2 customer_id=1 channel_id=801 group_id=1", frame);
                Assert.DoesNotContain("len=", frame);
                // from another city it gets a leading 0
                Config.CURRENT_CITY_ID = 479;
                Card.Find<Button>(form, "buttonLocalPhoneDail").PerformClick();
                Assert.Contains("telephone=\"013800138000\"", Card.NextFrame(server));
                Assert.Equal(before + 2, Convert.ToInt64(Session.Scalar("select call_out_times from customer where customer_id=1")));
            }
            finally
            {
                Config.CURRENT_CITY_ID = city;
                if (form != null)
                    Card.Close(form);
                Card.Stop(server);
                RunContext.getInstance().user_cannel_id_one = -1;
            }
        }

        [Fact]
        public void WithoutALineTheDialIsRefused()
        {
            Assert.Null(Session.Login("sales", "sales"));
            RunContext.getInstance().user_cannel_id_one = -1;
            RunContext.getInstance().user_cannel_id_two = -1;
            CustomerDetailForm2 form = Card.Open(() => new CustomerDetailForm2(1));
            try
            {
                string text = Ui.Answer(() => Card.Find<Button>(form, "buttonLocalPhoneDail").PerformClick(), DialogResult.OK);
                Assert.Equal("您的登陆IP没有相应的电话绑定，您暂时不能拨打电话，请联系管理员", text);
            }
            finally
            {
                Card.Close(form);
            }
        }
    }

    [Collection("program")]
    public class CustomerCardPoolTests
    {
        [Fact]
        public void ThrowingToTheSharedPoolMovesTheCustomerAndClosesTheCard()
        {
            Card.Grant(2, 2100);
            Assert.Null(Session.Login("sales", "sales"));
            CustomerDetailForm2 form = Card.Open(() => new CustomerDetailForm2(1));
            try
            {
                Button share = Card.Find<Button>(form, "buttonToShare");
                Assert.True(share.Visible);
                string asked = Ui.Answer(() => share.PerformClick(), DialogResult.Yes);
                Assert.Equal("你确认将这个客户'张先生'扔入共享池吗？", asked);
                Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from customer where customer_id=1")));
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_share_pool where customer_id=1")));
                Assert.True(form.IsDisposed || !form.Visible);

                // the card opened on the shared pool finds it there and offers no throwing
                CustomerDetailForm2 pool = Card.Open(() => new CustomerDetailForm2(1, 1));
                try
                {
                    Assert.StartsWith("张先生(1)", Card.Find<TextBox>(pool, "labelCUSTOMER_NAME").Text);
                    Assert.False(Card.Find<Button>(pool, "buttonToShare").Visible);
                }
                finally
                {
                    Card.Close(pool);
                }
            }
            finally
            {
                if (!form.IsDisposed)
                    form.Dispose();
                Session.Scalar("insert into customer select * from customer_share_pool where customer_id=1 and not exists (select 1 from customer where customer_id=1)");
                Session.Scalar("delete from customer_share_pool where customer_id=1");
                Card.Revoke(2, 2100);
            }
        }
    }

    [Collection("program")]
    public class CustomerCardWeixinTests
    {
        [Fact]
        public void AddingAsWechatFriendSendsTheVcardToTheStaffPhone()
        {
            Session.Scalar("delete from user_weixin where uin='wx_card_sales'");
            Session.Scalar("delete from user_mobile where mobile='13911112222'");
            Session.Scalar("delete from usb_device where device_id='dev-card-1'");
            Session.Scalar("delete from rcontact where customer_id=1");
            Session.Scalar("insert into user_weixin(uin, nick_name, weixin_number, user_id, group_id, bridge_number) values('wx_card_sales', '销售微信', 'sales_wx', 2, 1, '13911112222')");
            Session.Scalar("insert into user_mobile(user_id, group_id, mobile, device_id) values(2, 1, '13911112222', 'dev-card-1')");
            Session.Scalar("insert into usb_device(device_id, device_ip, nvc_link_status) values('dev-card-1', '127.0.0.1', 1)");
            Card.Grant(2, 2358);
            Assert.Null(Session.Login("sales", "sales"));
            // the phone helper listens on port 9999 of the device
            Stub server = Card.StartServer(9747, 9999);
            CustomerDetailForm2 form = null;
            try
            {
                form = Card.Open(() => new CustomerDetailForm2(1));
                Button invite = Card.Find<Button>(form, "buttonSendInvitation");
                Assert.True(invite.Visible);
                Assert.Equal("加微信", invite.Text);
                invite.PerformClick();
                // the vCard (cmd 2) and then the contact sync (cmd 6), each on its own connection
                string first = Card.NextFrame(server);
                string second = Card.NextFrame(server);
                string frame = first.Contains(" cmd=2 ") ? first : second;
                string sync = first.Contains(" cmd=2 ") ? second : first;
                Assert.StartsWith("frame 8001 v0 need_response=0", frame);
                Assert.Contains("ADB device_id=\"dev-card-1\" cmd=2 customer_id=1 vcard=\"BEGIN:VCARD\\r\\nVERSION:3.0\\r\\nFN;CHARSET=UTF-8:张先生\\r\\nTEL;TYPE=CELL:13800138000\\r\\nEND:VCARD\\r\\n\"", frame);
                Assert.DoesNotContain("len=", frame);
                Assert.Contains("ADB device_id=\"dev-card-1\" cmd=6", sync);
                Assert.Equal("sales_wx", Convert.ToString(Session.Scalar("select owner_weixin_number from rcontact where customer_id=1 and user_id=2 and telephone='13800138000'")));
            }
            finally
            {
                if (form != null)
                    Card.Close(form);
                Card.Stop(server);
                Card.Revoke(2, 2358);
                Session.Scalar("delete from user_weixin where uin='wx_card_sales'");
                Session.Scalar("delete from user_mobile where mobile='13911112222'");
                Session.Scalar("delete from usb_device where device_id='dev-card-1'");
                Session.Scalar("delete from rcontact where customer_id=1");
            }
        }
    }
}

namespace Crm.Tests
{
    [Collection("program")]
    public class CustomerCardLinkTests
    {
        [Fact]
        public void EmailLinkOfTheCardOpensTheEmailEditor()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerDetailForm2 card = Card.Open(() => new CustomerDetailForm2(1));
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is CustomerEmailModifyForm && open.Visible)
                    {
                        timer.Stop();
                        open.Controls.Find("textBoxCustomerName", true)[0].Text = "card@example.com";
                        ((Button)open.Controls.Find("buttonEnter", true)[0]).PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            LinkLabel link = Card.Find<LinkLabel>(card, "linkLabelModifyEmail");
            typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(null) });
            timer.Dispose();
            Assert.Equal("card@example.com", Session.Scalar("select email from customer where customer_id=1"));
            Card.Close(card);
        }
    }
}
