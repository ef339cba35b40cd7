using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.util;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// The mobile SMS screens: sent and received SMS lists, filter words and the
    /// SIM card picker. Rows are seeded with contents starting "H6" and removed afterwards.
    /// </summary>
    public static class Sms
    {
        public static T Field<T>(object form, string name)
        {
            FieldInfo f = form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            Assert.True(f != null, "field " + name);
            return (T)f.GetValue(form);
        }

        public static T Show<T>(Func<T> create) where T : Form
        {
            T form = create();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Clean()
        {
            Session.Scalar("delete from mobile_send_sms where content like 'H6%'");
            Session.Scalar("delete from mobile_recv_sms where content like 'H6%'");
        }

        public static void AddSent(string content, int user_id, int group_id, int customer_id, string telephone, int is_auth)
        {
            Session.Scalar("insert into mobile_send_sms(customer_id,user_id,group_id,content,telephone,org_telephone,send_status,pdate,bill_sn,is_auth) values("
                + customer_id + "," + user_id + "," + group_id + ",'" + content + "','" + telephone + "','" + telephone + "',2,NOW(),'h6'," + is_auth + ")");
        }

        public static void AddRecv(string content, int user_id, int group_id, int customer_id, string telephone)
        {
            Session.Scalar("insert into mobile_recv_sms(org_telephone,telephone,content,recv_date,customer_id,user_id,group_id,is_process) values('"
                + telephone + "','" + telephone + "','" + content + "',NOW()," + customer_id + "," + user_id + "," + group_id + ",0)");
        }

        public static void Search(Form form, string box, string text)
        {
            Card.Find<TextBox>(form, box).Text = text;
            Card.Find<Button>(form, "searchButton").PerformClick();
            Application.DoEvents();
        }

        public static void Select(DataGridView grid, int row)
        {
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[row].Cells[grid.Columns["content"].Index];
            grid.Rows[row].Selected = true;
        }

        /// <summary>Runs an action that opens a modal form of type T; reads it with look, then closes it.</summary>
        public static string Dialog<T>(Action action, Func<T, string> look) where T : Form
        {
            string seen = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    T dialog = open as T;
                    if (dialog == null || !dialog.Visible)
                        continue;
                    seen = look(dialog);
                    dialog.Close();
                    break;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }
    }

    [Collection("program")]
    public class MobileSmsSentTests
    {
        [Fact]
        public void MobileSmsSentListFindsPagesAndApprovalPushesTheRealNumber()
        {
            Sms.Clean();
            // 510: approve; the salesman may not delete (303) and sees numbers masked
            Card.Grant(2, 510);
            Sms.AddSent("H6待审短信", 2, 1, 1, "13800138000", 0);
            for (int i = 0; i < 21; i++)
                Sms.AddSent("H6分页" + i, 2, 1, 0, "13900000000", 1);
            Assert.Null(Session.Login("sales", "sales"));
            Stub server = Card.StartServer(9660, 9661);
            MobileSendSmsListForm form = null;
            try
            {
                form = Sms.Show(() => new MobileSendSmsListForm());
                Assert.False(Sms.Field<ToolStripButton>(form, "toolDelete").Available);
                Assert.True(Sms.Field<ToolStripButton>(form, "toolAuth").Available);

                // paging: 21 rows make two pages, the last one holds one row
                Sms.Search(form, "searchBox", "H6分页");
                DataGridView grid = Card.Find<DataGridView>(form, "dataGridView_MobileSendSms");
                Assert.Equal(20, grid.Rows.Count);
                Assert.Equal("当前第1页/共2页", Sms.Field<ToolStripLabel>(form, "toolTotalPage").Text);
                Sms.Field<ToolStripButton>(form, "toolEnd").PerformClick();
                Assert.Equal(1, grid.Rows.Count);
                Sms.Field<ToolStripButton>(form, "toolNext").PerformClick();
                Assert.Equal("当前第2页/共2页", Sms.Field<ToolStripLabel>(form, "toolTotalPage").Text);

                Sms.Search(form, "searchBox", "H6待审");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("短信内容", grid.Columns["content"].HeaderText);
                Assert.False(grid.Columns["sms_id"].Visible);
                Assert.Equal("张先生", grid.Rows[0].Cells["customer_name"].Value);
                Assert.NotEqual("13800138000", grid.Rows[0].Cells["org_telephone"].Value);
                Assert.Equal("否", grid.Rows[0].Cells["auth_str"].Value);

                Sms.Select(grid, 0);
                // the connection dropped: the failed send is reported and the SMS stays unapproved
                RunContext.getInstance().client.Close();
                Assert.Equal("与服务器的连接已断开，短信发送失败", Ui.Answer(() => Sms.Field<ToolStripButton>(form, "toolAuth").PerformClick(), DialogResult.OK));
                Assert.Equal("否", grid.Rows[0].Cells["auth_str"].Value);
                Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select is_auth from mobile_send_sms where content='H6待审短信'")));

                Sms.Field<ToolStripButton>(form, "toolAuth").PerformClick();
                string frame = Card.NextFrame(server);
                Assert.StartsWith("frame 1010", frame);
                Assert.Contains("telephone=\"13800138000\"", frame);
                Assert.Contains("content_text=\"H6待审短信\"", frame);
                Assert.Equal("是", grid.Rows[0].Cells["auth_str"].Value);
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select is_auth from mobile_send_sms where content='H6待审短信'")));

                // an approved SMS is not pushed again
                Sms.Field<ToolStripButton>(form, "toolAuth").PerformClick();
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from mobile_send_sms where content='H6待审短信' and is_auth=1")));
            }
            finally
            {
                if (form != null)
                    form.Close();
                Card.Stop(server);
                Card.Revoke(2, 510);
                Sms.Clean();
            }
        }

        [Fact]
        public void MobileSmsGroupSentListKeepsToTheDepartmentDeletesAndShowsDetail()
        {
            Sms.Clean();
            Sms.AddSent("H6本部短信", 2, 1, 1, "13800138000", 0);
            Sms.AddSent("H6外部短信", 2, 99, 0, "13800138000", 0);
            Assert.Null(Session.Login("admin", "admin"));
            Stub server = Card.StartServer(9662, 9663);
            MobileSendSmsGroupListForm form = null;
            try
            {
                form = Sms.Show(() => new MobileSendSmsGroupListForm());
                Card.Find<TextBox>(form, "textBoxTelephone").Text = "13800138000";
                Sms.Search(form, "searchBox", "H6");
                DataGridView grid = Card.Find<DataGridView>(form, "dataGridView_MobileSendSms");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("H6本部短信", grid.Rows[0].Cells["content"].Value);
                Assert.Equal("张先生", grid.Rows[0].Cells["customer_name"].Value);

                Sms.Select(grid, 0);
                string detail = Sms.Dialog<MobileSendSmsDetailForm>(() => Sms.Field<ToolStripButton>(form, "toolDetail").PerformClick(),
                    d => Card.Find<RichTextBox>(d, "richTextBoxContent").Text + "|" + Card.Find<Label>(d, "labelCustomerName").Text);
                Assert.Equal("H6本部短信|张先生", detail);

                RunContext.getInstance().client.Close();
                Assert.Equal("与服务器的连接已断开，短信发送失败", Ui.Answer(() => Sms.Field<ToolStripButton>(form, "toolAuth").PerformClick(), DialogResult.OK));
                Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select is_auth from mobile_send_sms where content='H6本部短信'")));
                Sms.Field<ToolStripButton>(form, "toolAuth").PerformClick();
                Assert.Contains("MOBILE_SMS_SEND_EVENT", Card.NextFrame(server));

                Assert.Equal("你确认要删除所选择的短信吗？", Ui.Answer(() => Sms.Field<ToolStripButton>(form, "toolDelete").PerformClick(), DialogResult.Yes));
                Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from mobile_send_sms where content='H6本部短信'")));
                Assert.Equal(0, grid.Rows.Count);
            }
            finally
            {
                if (form != null)
                    form.Close();
                Card.Stop(server);
                Sms.Clean();
            }
        }

        [Fact]
        public void MobileSmsGroupSentListRefusesAShortNumberWithoutPrivilege()
        {
            Assert.Null(Session.Login("sales", "sales"));
            MobileSendSmsGroupListForm form = Sms.Show(() => new MobileSendSmsGroupListForm());
            try
            {
                Card.Find<TextBox>(form, "textBoxTelephone").Text = "1234";
                Assert.Equal("输入的电话号码非法", Ui.Answer(() => Card.Find<Button>(form, "searchButton").PerformClick(), DialogResult.OK));
                // without 1193 the salesman cannot delete
                Assert.False(Sms.Field<ToolStripButton>(form, "toolDelete").Available);
            }
            finally
            {
                form.Close();
            }
        }
    }

    [Collection("program")]
    public class MobileSmsRecvTests
    {
        [Fact]
        public void MobileSmsRecvListSearchesShowsDetailAndBatchDeletes()
        {
            Sms.Clean();
            Sms.AddRecv("H6收到一", 2, 1, 1, "13800138000");
            Sms.AddRecv("H6收到二", 1, 1, 0, "13700000000");
            Assert.Null(Session.Login("admin", "admin"));
            MobileRecvSmsListForm form = Sms.Show(() => new MobileRecvSmsListForm());
            try
            {
                Sms.Search(form, "searchBox", "H6收到");
                DataGridView grid = Card.Find<DataGridView>(form, "dataGridView_MobileRecvSms");
                Assert.Equal(2, grid.Rows.Count);
                Sms.Search(form, "searchBox", "H6收到一");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("张先生", grid.Rows[0].Cells["customer_name"].Value);

                Sms.Select(grid, 0);
                string detail = Sms.Dialog<MobileRecvSmsDetailForm>(() => Sms.Field<ToolStripButton>(form, "toolDetail").PerformClick(),
                    d => Card.Find<Label>(d, "labelTelephone").Text + "|" + Card.Find<RichTextBox>(d, "richTextBoxContent").Text);
                Assert.Equal("13800138000|H6收到一", detail);

                Sms.Search(form, "searchBox", "H6收到");
                grid.SelectAll();
                Ui.Answer(() => Sms.Field<ToolStripButton>(form, "toolDeleteMore").PerformClick(), DialogResult.Yes);
                Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from mobile_recv_sms where content like 'H6%'")));
            }
            finally
            {
                form.Close();
                Sms.Clean();
            }
        }

        [Fact]
        public void MobileSmsMyRecvListShowsOnlyMineAndDialsTheRealNumber()
        {
            Sms.Clean();
            Sms.AddRecv("H6给业务员", 2, 1, 0, "13800138000");
            Sms.AddRecv("H6给管理员", 1, 1, 0, "13700000000");
            // 1423: dial back
            Card.Grant(2, 1423);
            Assert.Null(Session.Login("sales", "sales"));
            RunContext.getInstance().user_cannel_id_one = 801;
            // the line is off-hook
            RunContext.getInstance().telephone_one_status = 1;
            // a mobile of this city is dialled as it is
            int city = Config.CURRENT_CITY_ID;
            Config.CURRENT_CITY_ID = 477;
            Stub server = Card.StartServer(9664, 9665);
            MobileMyRecvSmsListForm form = null;
            try
            {
                form = Sms.Show(() => new MobileMyRecvSmsListForm());
                Sms.Search(form, "searchBox", "H6");
                DataGridView grid = Card.Find<DataGridView>(form, "dataGridView_MobileRecvSms");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("H6给业务员", grid.Rows[0].Cells["content"].Value);
                // the number belongs to customer 1 and is masked for the salesman
                Assert.Equal("张先生", grid.Rows[0].Cells["customer_name"].Value);
                Assert.NotEqual("13800138000", grid.Rows[0].Cells["telephone"].Value);

                Sms.Select(grid, 0);
                long before = Convert.ToInt64(Session.Scalar("select call_out_times from customer where customer_id=1"));
                Sms.Field<ToolStripButton>(form, "toolDial").PerformClick();
                string frame = Card.NextFrame(server);
                Assert.StartsWith("frame 1001", frame);
                Assert.Contains("telephone=\"13800138000\" user_id=2 customer_id=1 channel_id=801", frame);
                Assert.Equal(before + 1, Convert.ToInt64(Session.Scalar("select call_out_times from customer where customer_id=1")));
            }
            finally
            {
                if (form != null)
                    form.Close();
                Card.Stop(server);
                RunContext.getInstance().user_cannel_id_one = -1;
                RunContext.getInstance().telephone_one_status = 0;
                Config.CURRENT_CITY_ID = city;
                Card.Revoke(2, 1423);
                Sms.Clean();
            }
        }

        [Fact]
        public void MobileSmsMyRecvReplyGoesToTheWholeNumberAndHiddenActionsStayHidden()
        {
            Sms.Clean();
            Sms.AddRecv("H6陌生号码", 2, 1, 0, "13700000000");
            // 281: reply; no 279 (delete) and no 1423 (dial back)
            Card.Grant(2, 281);
            Assert.Null(Session.Login("sales", "sales"));
            MobileMyRecvSmsListForm form = Sms.Show(() => new MobileMyRecvSmsListForm());
            try
            {
                Assert.False(Sms.Field<ToolStripButton>(form, "toolDelete").Available);
                Assert.False(Sms.Field<ToolStripButton>(form, "toolDial").Available);
                Sms.Search(form, "searchBox", "H6陌生");
                DataGridView grid = Card.Find<DataGridView>(form, "dataGridView_MobileRecvSms");
                Assert.Equal(1, grid.Rows.Count);
                Assert.NotEqual("13700000000", grid.Rows[0].Cells["telephone"].Value);
                Sms.Select(grid, 0);
                string to = Sms.Dialog<MobileSendSmsModifyForm>(() => Sms.Field<ToolStripButton>(form, "toolStripButtonReturn").PerformClick(),
                    d => Card.Find<TextBox>(d, "MobileSendSmsTextBox_org_telephone").Text);
                Assert.Equal("13700000000", to);
            }
            finally
            {
                form.Close();
                Card.Revoke(2, 281);
                Sms.Clean();
            }
        }

        [Fact]
        public void MobileSmsGroupRecvListMarksHandledAndFiltersByReceiver()
        {
            Sms.Clean();
            Sms.AddRecv("H6部门短信", 2, 1, 1, "13800138000");
            Sms.AddRecv("H6别的部门", 2, 99, 0, "13700000000");
            Assert.Null(Session.Login("admin", "admin"));
            MobileRecvSmsGroupListForm form = Sms.Show(() => new MobileRecvSmsGroupListForm());
            try
            {
                Sms.Search(form, "searchBox", "H6");
                DataGridView grid = Card.Find<DataGridView>(form, "dataGridView_MobileRecvSms");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("未处理", grid.Rows[0].Cells["is_process_str"].Value);
                Assert.Equal("业务员", grid.Rows[0].Cells["user_name"].Value);

                Sms.Select(grid, 0);
                Ui.Answer(() => Sms.Field<ToolStripButton>(form, "toolStripButtonIsProcess").PerformClick(), DialogResult.Yes);
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select is_process from mobile_recv_sms where content='H6部门短信'")));
                Assert.Equal("已处理", grid.Rows[0].Cells["is_process_str"].Value);

                // the receiver filter: the manager received none of them
                Card.Find<ComboBox>(form, "comboBoxUserId").SelectedValue = 1;
                Sms.Search(form, "searchBox", "H6");
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal("共:0条记录", Sms.Field<ToolStripLabel>(form, "toolTotalCount").Text);
            }
            finally
            {
                form.Close();
                Sms.Clean();
            }
        }
    }

    [Collection("program")]
    public class MobileSmsDialogTests
    {
        [Fact]
        public void MobileSmsFilterWordIsAddedAndEdited()
        {
            Session.Scalar("delete from sms_filter_word where word like 'H6%'");
            Assert.Null(Session.Login("admin", "admin"));
            try
            {
                SmsFilterWordModifyForm add = Sms.Show(() => new SmsFilterWordModifyForm());
                Card.Find<TextBox>(add, "SmsFilterWordTextBox_word").Text = "H6违禁";
                Card.Find<Button>(add, "SmsFilterWordButton_Enter").PerformClick();
                object id = Session.Scalar("select word_id from sms_filter_word where word='H6违禁'");
                Assert.NotNull(id);

                SmsFilterWordModifyForm edit = Sms.Show(() => new SmsFilterWordModifyForm(Convert.ToInt32(id)));
                Assert.Equal("H6违禁", Card.Find<TextBox>(edit, "SmsFilterWordTextBox_word").Text);
                Card.Find<TextBox>(edit, "SmsFilterWordTextBox_word").Text = "H6改过";
                Card.Find<Button>(edit, "SmsFilterWordButton_Enter").PerformClick();
                Assert.Equal("H6改过", Session.Scalar("select word from sms_filter_word where word_id=" + id));
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from sms_filter_word where word like 'H6%'")));
            }
            finally
            {
                Session.Scalar("delete from sms_filter_word where word like 'H6%'");
            }
        }

        [Fact]
        public void MobileSmsCardPickerOffersUnboundCardsOnly()
        {
            Session.Scalar("delete from mobile_card where notes='h6'");
            Session.Scalar("insert into mobile_card(mobile, weixin_id, create_date, notes) values('13900000061', 0, NOW(), 'h6'), ('13900000062', 5, NOW(), 'h6')");
            Assert.Null(Session.Login("admin", "admin"));
            try
            {
                MobileCardSelectForm form = Sms.Show(() => new MobileCardSelectForm());
                Sms.Search(form, "searchBox", "139000000");
                DataGridView grid = Card.Find<DataGridView>(form, "dataGridView_MobileCard");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("手机号码", grid.Columns["mobile"].HeaderText);
                Assert.Equal("未绑定", grid.Rows[0].Cells["is_bind_weixin_name"].Value);
                grid.CurrentCell = grid.Rows[0].Cells["mobile"];
                Card.Find<Button>(form, "ContactButton_Enter").PerformClick();
                Assert.Equal("13900000061", form.mobile);
                Assert.Equal(Convert.ToInt32(Session.Scalar("select card_id from mobile_card where mobile='13900000061'")), form.mobile_card_id);

                MobileCardSelectForm cancel = Sms.Show(() => new MobileCardSelectForm());
                Card.Find<Button>(cancel, "ContactButton_Cancel").PerformClick();
                Assert.Equal(-1, cancel.mobile_card_id);
                Assert.Equal("", cancel.mobile);
            }
            finally
            {
                Session.Scalar("delete from mobile_card where notes='h6'");
            }
        }
    }
}
