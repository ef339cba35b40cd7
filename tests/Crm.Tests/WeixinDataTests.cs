using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// The WeChat data screens: contacts, messages, chatting customers, money transfers,
    /// friend requests and stop-word rules. Rows are seeded with names starting "W14" and removed afterwards.
    /// </summary>
    public static class WeixinDataRows
    {
        public static void Clean()
        {
            Session.Scalar("delete from weixin_message where content like 'W14%'");
            Session.Scalar("delete from weixin_money where pay_memo like 'W14%'");
            Session.Scalar("delete from weixin_rcontact where nick_name like 'W14%'");
            Session.Scalar("delete from wx_add_quest_history where nick_name like 'W14%'");
            Session.Scalar("delete from stop_word where title like 'W14%'");
            Session.Scalar("delete from customer where customer_name like 'W14%'");
        }

        public static int AddCustomer(string name)
        {
            Session.Scalar("insert into customer(customer_name,telephone,group_id,current_user_id,reg_date) values('" + name + "','13800138000',1,2,NOW())");
            return Convert.ToInt32(Session.Scalar("select max(customer_id) from customer where customer_name='" + name + "'"));
        }

        public static int AddRcontact(string nick, int customer_id, int user_id, int group_id)
        {
            Session.Scalar("insert into weixin_rcontact(owner_uin,uin,user_name,nick_name,content,customer_id,user_id,group_id,rcontact_type,create_time) values('w14uin','c','@c','"
                + nick + "','备注" + nick + "'," + customer_id + "," + user_id + "," + group_id + ",1,NOW())");
            return Convert.ToInt32(Session.Scalar("select max(id) from weixin_rcontact where nick_name='" + nick + "'"));
        }

        public static void AddMessage(string content, int rcontact_id, int user_id, int group_id)
        {
            Session.Scalar("insert into weixin_message(msg_id,from_username,to_username,msg_type,content,create_time,user_id,group_id,uin,rcontact_id,directs) values('m1','@a','@b',1,'"
                + content + "',NOW()," + user_id + "," + group_id + ",'w14uin'," + rcontact_id + ",1)");
        }

        public static DataGridView Grid(Form form, string name)
        {
            return Card.Find<DataGridView>(form, name);
        }

        public static void Today(Form form, string begin, string end)
        {
            Card.Find<DateTimePicker>(form, begin).Value = DateTime.Now.Date;
            Card.Find<DateTimePicker>(form, end).Value = DateTime.Now.Date.AddHours(23).AddMinutes(59);
        }
    }

    [Collection("program")]
    public class WeixinDataTests
    {
        [Fact]
        public void WeixinDataContactsAreFoundByNickName()
        {
            WeixinDataRows.Clean();
            WeixinDataRows.AddRcontact("W14联系人", WeixinDataRows.AddCustomer("W14张先生"), 2, 1);
            Assert.Null(Session.Login("admin", "admin"));
            RcontactListForm form = null;
            try
            {
                form = Sms.Show(() => new RcontactListForm());
                WeixinDataRows.Today(form, "dateTimeBegin", "dateTimeEnd");
                Sms.Search(form, "searchBox", "W14联系人");
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_Rcontact");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("W14联系人", grid.Rows[0].Cells["nick_name"].Value);
                Assert.Equal("微信好友", grid.Rows[0].Cells["rcontact_type_name"].Value);
                Assert.Equal("W14张先生", grid.Rows[0].Cells["customer_name"].Value);
                // only the columns the screen sets up are shown
                List<string> shown = new List<string>();
                foreach (DataGridViewColumn c in grid.Columns)
                    if (c.Visible)
                        shown.Add(c.HeaderText);
                Assert.Equal(new string[] { "编号", "昵称", "备注名", "类型", "归属微信昵称", "归属微信号", "客户名", "归属人", "创建时间" }.OrderBy(h => h), shown.OrderBy(h => h));
            }
            finally
            {
                if (form != null)
                    form.Close();
                WeixinDataRows.Clean();
            }
        }

        [Fact]
        public void WeixinDataMessagesAreFoundAndBatchDeleted()
        {
            WeixinDataRows.Clean();
            int r = WeixinDataRows.AddRcontact("W14消息客户", 1, 2, 1);
            WeixinDataRows.AddMessage("W14你好", r, 2, 1);
            WeixinDataRows.AddMessage("W14再见", r, 2, 1);
            Assert.Null(Session.Login("admin", "admin"));
            MessageListForm form = null;
            try
            {
                form = Sms.Show(() => new MessageListForm());
                Sms.Search(form, "searchBox", "W14");
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_Message");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("W14消息客户", grid.Rows[0].Cells["customer_nick_name"].Value);
                Assert.Equal("客户=>", grid.Rows[0].Cells["directs_name"].Value);

                // 导出本页：表头加两行，第3列为内容
                string path = Path.Combine(Path.GetTempPath(), "w14_message.xls");
                File.Delete(path);
                Stat.SaveAs(() => Sms.Field<ToolStripItem>(form, "ToolStripMenuItemOutputMsg").PerformClick(), path);
                NPOI.SS.UserModel.ISheet sheet = Stat.ReadXls(path);
                Assert.Equal(2, sheet.LastRowNum);
                Assert.Equal("内容", sheet.GetRow(0).GetCell(2).StringCellValue);
                Assert.StartsWith("W14", sheet.GetRow(1).GetCell(2).StringCellValue);

                grid.SelectAll();
                Assert.Equal("你确认要删除所选择的记录吗？", Ui.Answer(() => Sms.Field<ToolStripItem>(form, "ToolBatDelete").PerformClick(), DialogResult.Yes));
                Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from weixin_message where content like 'W14%'")));
                Assert.Equal(0, grid.Rows.Count);
            }
            finally
            {
                if (form != null)
                    form.Close();
                WeixinDataRows.Clean();
            }
        }

        [Fact]
        public void WeixinDataMessageDeleteNeedsItsPrivilege()
        {
            Assert.Null(Session.Login("sales", "sales"));
            MessageListForm form = null;
            try
            {
                form = Sms.Show(() => new MessageListForm());
                Assert.False(Sms.Field<ToolStripItem>(form, "ToolBatDelete").Available);
            }
            finally
            {
                if (form != null)
                    form.Close();
            }
        }

        [Fact]
        public void WeixinDataChattingCustomersAreListed()
        {
            WeixinDataRows.Clean();
            int c = WeixinDataRows.AddCustomer("W14聊天");
            int r = WeixinDataRows.AddRcontact("W14聊天客户", c, 2, 1);
            WeixinDataRows.AddMessage("W14聊天", r, 2, 1);
            Assert.Null(Session.Login("admin", "admin"));
            MessageCustomerListForm form = null;
            try
            {
                form = Sms.Show(() => new MessageCustomerListForm());
                Card.Find<TextBox>(form, "textBoxCustomerWx").Text = "W14聊天客户";
                Card.Find<Button>(form, "searchButton").PerformClick();
                Application.DoEvents();
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_Message");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(c, grid.Rows[0].Cells["CustomerId"].Value);
                Assert.Equal("W14聊天客户", grid.Rows[0].Cells["NickName"].Value);
            }
            finally
            {
                if (form != null)
                    form.Close();
                WeixinDataRows.Clean();
            }
        }

        [Fact]
        public void WeixinDataMoneyListSumsThePage()
        {
            WeixinDataRows.Clean();
            int r = WeixinDataRows.AddRcontact("W14转账客户", 1, 2, 1);
            Session.Scalar("insert into weixin_money(owner_uin,rcontact_id,directs,feedesc,is_sign,pay_memo,create_time,user_id,group_id) values('w14uin'," + r + ",1,12.50,1,'W14a',NOW(),2,1)");
            Session.Scalar("insert into weixin_money(owner_uin,rcontact_id,directs,feedesc,is_sign,pay_memo,create_time,user_id,group_id) values('w14uin'," + r + ",1,7.50,0,'W14b',NOW(),2,1)");
            Assert.Null(Session.Login("admin", "admin"));
            WeixinMoneyListForm form = null;
            try
            {
                form = Sms.Show(() => new WeixinMoneyListForm());
                Card.Find<TextBox>(form, "searchBoxRcontact").Text = "W14转账客户";
                Card.Find<Button>(form, "searchButton").PerformClick();
                Application.DoEvents();
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_WeixinMoney");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("W14转账客户", grid.Rows[0].Cells["rcontact_name"].Value);
                Assert.Equal("本页合计", grid.Rows[2].Cells["rcontact_name"].Value);
                Assert.Equal(20m, Convert.ToDecimal(grid.Rows[2].Cells["feedesc"].Value));

                grid.CurrentCell = grid.Rows[0].Cells["rcontact_name"];
                string detail = Sms.Dialog<WeixinMoneyDetailForm>(() => Sms.Field<ToolStripItem>(form, "toolDetail").PerformClick(),
                    d => Card.Find<TextBox>(d, "textBoxDetail").Text);
                Assert.Contains("W14转账客户", detail);

                grid.CurrentCell = grid.Rows[0].Cells["rcontact_name"];
                grid.Rows[0].Selected = true;
                Ui.Answer(() => Sms.Field<ToolStripItem>(form, "ToolBatDelete").PerformClick(), DialogResult.Yes);
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from weixin_money where pay_memo like 'W14%'")));
            }
            finally
            {
                if (form != null)
                    form.Close();
                WeixinDataRows.Clean();
            }
        }

        [Fact]
        public void WeixinDataFriendRequestsShowOnlyMyDepartments()
        {
            WeixinDataRows.Clean();
            Session.Scalar("insert into wx_add_quest_history(uin,nick_name,sex,content,user_id,group_id,is_agree,create_time) values('w14uin','W14本部请求',1,'你好',2,2,0,NOW())");
            Session.Scalar("insert into wx_add_quest_history(uin,nick_name,sex,content,user_id,group_id,is_agree,create_time) values('w14uin','W14外部请求',2,'你好',2,99,0,NOW())");
            Assert.Null(Session.Login("sales", "sales"));
            WxAddQuestHistoryGroupListForm form = null;
            try
            {
                form = Sms.Show(() => new WxAddQuestHistoryGroupListForm());
                Sms.Search(form, "searchBox", "W14");
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_WxAddQuestHistory");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("W14本部请求", grid.Rows[0].Cells["nick_name"].Value);
                Assert.Equal("男", grid.Rows[0].Cells["sex_name"].Value);
                Assert.Equal("未同意", grid.Rows[0].Cells["is_agree_name"].Value);
            }
            finally
            {
                if (form != null)
                    form.Close();
                WeixinDataRows.Clean();
            }
        }

        [Fact]
        public void WeixinDataStopWordsAreFoundAndDeleted()
        {
            WeixinDataRows.Clean();
            Session.Scalar("insert into stop_word(title,back_word,white_word_list,split_group,filt_process_method) values('W14规则','转账','',4,1)");
            Assert.Null(Session.Login("admin", "admin"));
            StopWordListForm form = null;
            try
            {
                form = Sms.Show(() => new StopWordListForm());
                Sms.Search(form, "searchBox", "W14");
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_StopWord");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("微信消息", grid.Rows[0].Cells["split_group_descirbe"].Value);
                Assert.Equal("发站内信息给指定人", grid.Rows[0].Cells["filt_process_method_str"].Value);

                // a whitelisted match does not hide a later one that is not
                var rule = new List<com.solvetec.crm.bean.StopWordInfo> { new com.solvetec.crm.bean.StopWordInfo { back_word = "转账.", white_word_list = "转账单" } };
                var stopWordDB = new com.solvetec.crm.dao.StopWordDB();
                Assert.True(stopWordDB.has_back_word("转账单收到，先转账给我", rule, new com.solvetec.crm.bean.StopWordInfo()));
                Assert.False(stopWordDB.has_back_word("转账单收到", rule, new com.solvetec.crm.bean.StopWordInfo()));
                // nor a later rule's stop word
                rule.Add(new com.solvetec.crm.bean.StopWordInfo { back_word = "红包" });
                var hit = new com.solvetec.crm.bean.StopWordInfo();
                Assert.True(stopWordDB.has_back_word("转账单收到，发个红包", rule, hit));
                Assert.Equal("红包", hit.back_word);

                grid.CurrentCell = grid.Rows[0].Cells["title"];
                Assert.Equal("你确认要删除所选择的过滤词设置吗？", Ui.Answer(() => Sms.Field<ToolStripItem>(form, "toolDelete").PerformClick(), DialogResult.Yes));
                Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from stop_word where title like 'W14%'")));
            }
            finally
            {
                if (form != null)
                    form.Close();
                WeixinDataRows.Clean();
            }
        }

        [Fact]
        public void WeixinDataMyGroupContactsShowOnlyMyDepartments()
        {
            WeixinDataRows.Clean();
            WeixinDataRows.AddRcontact("W14本部联系人", 0, 2, 2);
            WeixinDataRows.AddRcontact("W14外部联系人", 0, 2, 99);
            Assert.Null(Session.Login("sales", "sales"));
            RcontactMyGroupListForm form = null;
            try
            {
                form = Sms.Show(() => new RcontactMyGroupListForm());
                WeixinDataRows.Today(form, "dateTimeBegin", "dateTimeEnd");
                Sms.Search(form, "searchBox", "W14");
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_Rcontact");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("W14本部联系人", grid.Rows[0].Cells["nick_name"].Value);
            }
            finally
            {
                if (form != null)
                    form.Close();
                WeixinDataRows.Clean();
            }
        }

        [Fact]
        public void WeixinDataMyMessagesShowOnlyMineAndOpenTheDetail()
        {
            WeixinDataRows.Clean();
            int r = WeixinDataRows.AddRcontact("W14我的客户", WeixinDataRows.AddCustomer("W14我的"), 2, 1);
            WeixinDataRows.AddMessage("W14我的消息", r, 2, 1);
            WeixinDataRows.AddMessage("W14别人的消息", r, 1, 1);
            Card.Grant(2, 2370);
            Assert.Null(Session.Login("sales", "sales"));
            MessageMePersonListForm form = null;
            try
            {
                form = Sms.Show(() => new MessageMePersonListForm());
                WeixinDataRows.Today(form, "dateTimeBegin", "dateTimeEnd");
                Sms.Search(form, "searchBox", "W14");
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_Message");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("W14我的消息", grid.Rows[0].Cells["content"].Value);

                grid.CurrentCell = grid.Rows[0].Cells["content"];
                string detail = Sms.Dialog<MessageDetailForm>(() => Sms.Field<ToolStripItem>(form, "toolDetail").PerformClick(),
                    d => Card.Find<TextBox>(d, "textBoxDetail").Text);
                Assert.Contains("W14我的消息", detail);
                Assert.Contains("W14我的客户", detail);
            }
            finally
            {
                if (form != null)
                    form.Close();
                Card.Revoke(2, 2370);
                WeixinDataRows.Clean();
            }
        }

        [Fact]
        public void WeixinDataStopWordIsAddedThroughTheDialog()
        {
            WeixinDataRows.Clean();
            Assert.Null(Session.Login("admin", "admin"));
            StopWordModifyForm dialog = new StopWordModifyForm();
            try
            {
                dialog.Show();
                Card.Find<TextBox>(dialog, "textBoxTitle").Text = "W14新规则";
                Card.Find<TextBox>(dialog, "textBoxBackWord").Text = "银行卡|转账";
                Card.Find<ComboBox>(dialog, "comboBoxSplitGroup").SelectedValue = 4;
                Card.Find<Button>(dialog, "buttonEnter").PerformClick();
                Assert.Equal(4L, Convert.ToInt64(Session.Scalar("select split_group from stop_word where title='W14新规则' and back_word='银行卡|转账'")));
            }
            finally
            {
                dialog.Dispose();
                WeixinDataRows.Clean();
            }
        }

        [Fact]
        public void WeixinDataGroupChattingCustomersShowOnlyMyDepartments()
        {
            WeixinDataRows.Clean();
            int mine = WeixinDataRows.AddCustomer("W14本部客户");
            int other = WeixinDataRows.AddCustomer("W14外部客户");
            Session.Scalar("update customer set group_id=99 where customer_id=" + other);
            WeixinDataRows.AddMessage("W14本部聊天", WeixinDataRows.AddRcontact("W14本部微信", mine, 2, 1), 2, 1);
            WeixinDataRows.AddMessage("W14外部聊天", WeixinDataRows.AddRcontact("W14外部微信", other, 2, 99), 2, 99);
            Assert.Null(Session.Login("sales", "sales"));
            MessageGroupCustomerListForm form = null;
            try
            {
                form = Sms.Show(() => new MessageGroupCustomerListForm());
                Card.Find<TextBox>(form, "textBoxCustomerWx").Text = "W14";
                Card.Find<Button>(form, "searchButton").PerformClick();
                Application.DoEvents();
                DataGridView grid = WeixinDataRows.Grid(form, "dataGridView_Message");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("W14本部客户", grid.Rows[0].Cells["CustomerName"].Value);
            }
            finally
            {
                if (form != null)
                    form.Close();
                WeixinDataRows.Clean();
            }
        }
    }
}
