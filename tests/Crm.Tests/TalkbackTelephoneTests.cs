using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// Follow-up (talkback) lists and import, the call log, its statistics and tools, telephone scripts.
    /// Rows are written by the tests with markers of their own and removed first.
    /// </summary>
    public static class Tel
    {
        public static T Find<T>(Control form, string name) where T : Control
        {
            Control[] found = form.Controls.Find(name, true);
            Assert.True(found.Length > 0, "control " + name);
            return (T)found[0];
        }

        public static ToolStripItem Item(Form form, string name)
        {
            return (ToolStripItem)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static T Show<T>(Func<T> create) where T : Form
        {
            T form = create();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Talk(int user_id, string content, string date)
        {
            Session.Scalar("insert into customer_talkback(customer_id,user_id,group_id,talk_content,talkback_date,contact_number) values(1,"
                + user_id + ",1,'" + content + "'," + date + ",'13800138000')");
        }

        /// <summary>One call record of the salesman in group 1 (direction 0 in, 1 out); returns its id.</summary>
        public static int Call(string from, string to, int direction, int talk_time, string wav, int customer_id)
        {
            return Convert.ToInt32(Session.Scalar("insert into call_telphone(from_telephone,to_telephone,direction,call_date,end_date,talk_time,wav_file,user_id,group_id,customer_id)"
                + " values('" + from + "','" + to + "'," + direction + ",NOW(),NOW()," + talk_time + ",'" + wav + "',2,1," + customer_id + "); select last_insert_id()"));
        }

        public static void ClearCalls()
        {
            Session.Scalar("delete from call_telphone; delete from call_telephone_recommend");
        }
    }

    [Collection("program")]
    public class TalkbackTelephoneTalkbackTests
    {
        [Fact]
        public void TalkbackTelephone_MyTalkbacksAreSearchedByKeyword()
        {
            Session.Scalar("delete from customer_talkback where talk_content like 'h5我的%'");
            Tel.Talk(2, "h5我的回访一", "NOW()");
            Tel.Talk(2, "h5我的回访二", "NOW()");
            Tel.Talk(1, "h5我的回访别人", "NOW()");
            Tel.Talk(2, "h5我的回访去年", "NOW() - INTERVAL 400 DAY");
            Assert.Null(Session.Login("sales", "sales"));
            CustomerTalkbackMeListForm form = Tel.Show(() => new CustomerTalkbackMeListForm());
            Tel.Find<TextBox>(form, "searchBox").Text = "h5我的";
            Tel.Find<Button>(form, "searchButton").PerformClick();
            Application.DoEvents();
            DataGridView grid = Tel.Find<DataGridView>(form, "dataGridView_CustomerTalkback");
            Assert.Equal(2, grid.Rows.Count);
            List<CustomerTalkbackInfo> rows = (List<CustomerTalkbackInfo>)grid.DataSource;
            Assert.All(rows, r => Assert.Equal("张先生", r.customer_name));
            Assert.Contains(rows, r => r.talk_content == "h5我的回访二");
            Assert.Equal("共:2条记录", Tel.Item(form, "toolTotalCount").Text);
            form.Close();
        }

        [Fact]
        public void TalkbackTelephone_DepartmentTalkbacksFilterByUser()
        {
            Session.Scalar("delete from customer_talkback where talk_content like 'h5部门%'");
            Tel.Talk(2, "h5部门业务员", "NOW()");
            Tel.Talk(1, "h5部门管理员", "NOW()");
            Assert.Null(Session.Login("admin", "admin"));
            CustomerTalkbackMyGroupListForm form = Tel.Show(() => new CustomerTalkbackMyGroupListForm());
            Tel.Find<TextBox>(form, "searchBox").Text = "h5部门";
            Tel.Find<Button>(form, "searchButton").PerformClick();
            Application.DoEvents();
            DataGridView grid = Tel.Find<DataGridView>(form, "dataGridView_CustomerTalkback");
            Assert.Equal(2, grid.Rows.Count);
            Tel.Find<ComboBox>(form, "comboBoxUserId").SelectedValue = 2;
            Tel.Find<Button>(form, "searchButton").PerformClick();
            Application.DoEvents();
            List<CustomerTalkbackInfo> rows = (List<CustomerTalkbackInfo>)grid.DataSource;
            Assert.Single(rows);
            Assert.Equal("业务员", rows[0].user_name);
            Assert.Equal("张先生", rows[0].customer_name);
            form.Close();
        }

        [Fact]
        public void TalkbackTelephone_SalesWithoutGrantsSeesNoNewDetailOrDeleteAction()
        {
            Assert.Null(Session.Login("sales", "sales"));
            CustomerTalkbackMeListForm form = Tel.Show(() => new CustomerTalkbackMeListForm());
            Assert.False(Tel.Item(form, "toolStripButtonNew").Visible);
            Assert.False(Tel.Item(form, "toolDetail").Visible);
            // nothing found: page 0 of 0 and an empty grid
            Tel.Find<TextBox>(form, "searchBox").Text = "h5没有这条";
            Tel.Find<Button>(form, "searchButton").PerformClick();
            Application.DoEvents();
            Assert.Equal("共:0条记录", Tel.Item(form, "toolTotalCount").Text);
            Assert.Equal(0, Tel.Find<DataGridView>(form, "dataGridView_CustomerTalkback").Rows.Count);
            form.Close();

            CallTelphoneMyGroupListForm calls = Tel.Show(() => new CallTelphoneMyGroupListForm());
            Assert.False(Tel.Item(calls, "toolDelete").Visible);
            Assert.False(Tel.Item(calls, "toolDeleteMore").Visible);
            Assert.False(Tel.Item(calls, "toolStripButtonRecommend").Visible);
            calls.Close();
        }

        [Fact]
        public void TalkbackTelephone_ImportFromXlsAddsTheRowsOfKnownCustomers()
        {
            Session.Scalar("delete from customer_talkback where talk_content like 'h5导入%'");
            string file = Path.Combine(Path.GetTempPath(), "h5talk.xls");
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("回访");
            string[][] cells = {
                new[] { "电话号码", "通话时间", "工号", "通话内容" },
                new[] { "13800138000", "2026/12/01 10:00:00", "sales", "h5导入一" },
                new[] { "13800138000", "2026-12-02 11:00:00", "admin", "h5导入二" } };
            for (int r = 0; r < cells.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < cells[r].Length; c++)
                    row.CreateCell(c).SetCellValue(cells[r][c]);
            }
            using (FileStream fs = new FileStream(file, FileMode.Create))
                book.Write(fs);

            Assert.Null(Session.Login("admin", "admin"));
            CustomerTalkbackImportForm form = Tel.Show(() => new CustomerTalkbackImportForm());
            Tel.Find<TextBox>(form, "textBoxExcel").Text = file;
            typeof(CustomerTalkbackImportForm).GetMethod("read_excel_sheet", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { file, new List<string>() });
            ListView sheets = Tel.Find<ListView>(form, "listViewList");
            Assert.Equal("回访", sheets.Items[0].Text);
            sheets.Items[0].Checked = true;
            Button next = Tel.Find<Button>(form, "btnNext");
            Ui.Answer(() => next.PerformClick(), DialogResult.OK);
            string text = Ui.Answer(() => next.PerformClick(), DialogResult.OK);
            Assert.Equal("电子表格共有2行,共成功导入2条回访记录", text);
            Assert.Equal(2L, Convert.ToInt64(Session.Scalar("select count(*) from customer_talkback where talk_content like 'h5导入%' and customer_id=1")));
            Assert.Equal(2, Convert.ToInt32(Session.Scalar("select user_id from customer_talkback where talk_content='h5导入一'")));
            Assert.Equal("2026-12-01", Convert.ToString(Session.Scalar("select date_format(talkback_date,'%Y-%m-%d') from customer_talkback where talk_content='h5导入一'")));
        }
    }

    [Collection("program")]
    public class TalkbackTelephoneCallTests
    {
        [Fact]
        public void TalkbackTelephone_CallLogIsSearchedByPhoneAndStatus()
        {
            Tel.ClearCalls();
            Tel.Call("13800138000", "8001", 0, 100, "", 1);
            Tel.Call("13800138000", "8001", 0, 0, "", 1);
            Tel.Call("8001", "13900139000", 1, 50, "", 0);
            Assert.Null(Session.Login("admin", "admin"));
            CallTelphoneMyGroupListForm form = Tel.Show(() => new CallTelphoneMyGroupListForm());
            DataGridView grid = Tel.Find<DataGridView>(form, "dataGridView_CallTelphone");
            Assert.Equal(3, grid.Rows.Count);
            Assert.StartsWith("共:3条,累计时长:", Tel.Item(form, "toolTotalCount").Text);

            Tel.Find<TextBox>(form, "searchBox").Text = "13800138000";
            Tel.Find<Button>(form, "searchButton").PerformClick();
            Application.DoEvents();
            Assert.Equal(2, grid.Rows.Count);

            Tel.Find<ComboBox>(form, "comboBoxStatus").SelectedValue = 1;
            Tel.Find<Button>(form, "searchButton").PerformClick();
            Application.DoEvents();
            List<CallTelphoneInfo> rows = new List<CallTelphoneInfo>();
            foreach (DataGridViewRow r in grid.Rows)
                rows.Add((CallTelphoneInfo)r.DataBoundItem);
            Assert.Single(rows);
            Assert.Equal("未接来电", rows[0].direction_name);
            Assert.Equal("张先生", rows[0].customer_name);
            form.Close();
        }

        [Fact]
        public void TalkbackTelephone_CallRecordsAreDeletedAfterConfirmation()
        {
            Tel.ClearCalls();
            Tel.Call("13800138000", "8001", 0, 100, "", 1);
            Tel.Call("13800138000", "8001", 0, 20, "", 1);
            Assert.Null(Session.Login("admin", "admin"));
            CallTelphoneMyGroupListForm form = Tel.Show(() => new CallTelphoneMyGroupListForm());
            DataGridView grid = Tel.Find<DataGridView>(form, "dataGridView_CallTelphone");
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            ToolStripItem delete = Tel.Item(form, "toolDeleteMore");
            Ui.Answer(() => delete.PerformClick(), DialogResult.No);
            Assert.Equal(2L, Convert.ToInt64(Session.Scalar("select count(*) from call_telphone")));
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            Ui.Answer(() => delete.PerformClick(), DialogResult.Yes);
            Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from call_telphone")));
            Assert.Equal(1, grid.Rows.Count);
            form.Close();
        }

        [Fact]
        public void TalkbackTelephone_RecommendedRecordingsAreListed()
        {
            Tel.ClearCalls();
            int tel_id = Tel.Call("13800138000", "8001", 0, 100, "a.wav", 1);
            Session.Scalar("insert into call_telephone_recommend(recommend_user_id,user_id,group_id,customer_id,tel_id,call_date,notes,pdate) values(1,2,1,1," + tel_id + ",NOW(),'h5好录音',NOW())");
            Assert.Null(Session.Login("admin", "admin"));
            CallTelephoneRecommendListForm form = Tel.Show(() => new CallTelephoneRecommendListForm());
            Assert.Equal("共:1条录音", Tel.Item(form, "toolTotalCount").Text);
            Assert.Equal(1, Tel.Find<DataGridView>(form, "dataGridView_CallTelephoneRecommend").Rows.Count);
            form.Close();
        }

        [Fact]
        public void TalkbackTelephone_CompanyAndDepartmentStatisticsCountTheCalls()
        {
            Tel.ClearCalls();
            Tel.Call("13800138000", "8001", 0, 100, "", 1);
            Tel.Call("8001", "13900139000", 1, 200, "", 0);
            Tel.Call("8001", "13900139001", 1, 40, "", 0);
            Tel.Call("8001", "13900139002", 1, 0, "", 0);
            Assert.Null(Session.Login("admin", "admin"));

            CallTelphoneListStatForm list = Tel.Show(() => new CallTelphoneListStatForm());
            CallTelephoneStat sales = findSales(Tel.Find<DataGridView>(list, "dataGridView_CallTelphone"));
            Assert.Equal(1, sales.call_in_count);
            Assert.Equal(3, sales.call_out_count);
            Assert.Equal(2, sales.over_0s_out_count);
            Assert.Equal(2, sales.over_30s_out_count);
            Assert.Equal(1, sales.over_180s_out_count);
            Assert.Equal(340, sales.total_time_long);
            list.Close();

            CallTelphoneGroupListStatForm group = Tel.Show(() => new CallTelphoneGroupListStatForm());
            DataGridView grid = Tel.Find<DataGridView>(group, "dataGridView_CallTelphone");
            sales = findSales(grid);
            Assert.Equal(3, sales.call_out_count);
            Assert.Equal("1", sales.wait_seconds_str);
            CallTelephoneStat total = null;
            foreach (DataGridViewRow r in grid.Rows)
            {
                CallTelephoneStat s = (CallTelephoneStat)r.DataBoundItem;
                if (s.group_name.EndsWith("[小计]"))
                    total = s;
            }
            Assert.NotNull(total);
            Assert.Equal(3, total.call_out_count);
            Assert.Equal(1, total.call_in_count);
            group.Close();
        }

        private static CallTelephoneStat findSales(DataGridView grid)
        {
            foreach (DataGridViewRow r in grid.Rows)
            {
                CallTelephoneStat s = (CallTelephoneStat)r.DataBoundItem;
                if (s.user_name == "sales/业务员")
                    return s;
            }
            Assert.Fail("no row for sales");
            return null;
        }

        [Fact]
        public void TalkbackTelephone_DailyChartCountsTodaysCallsOut()
        {
            Tel.ClearCalls();
            Tel.Call("8001", "13900139000", 1, 200, "", 0);
            Tel.Call("8001", "13900139001", 1, 40, "", 0);
            Tel.Call("13800138000", "8001", 0, 100, "", 1);
            Assert.Null(Session.Login("admin", "admin"));
            CallTelphoneStatForm form = Tel.Show(() => new CallTelphoneStatForm());
            Tel.Find<DateTimePicker>(form, "dateTimeBegin").Value = DateTime.Today.AddDays(-2);
            Tel.Find<DateTimePicker>(form, "dateTimeEnd").Value = DateTime.Today;
            Ui.Answer(() => Tel.Find<Button>(form, "searchButton").PerformClick(), DialogResult.OK);
            Application.DoEvents();
            DataGridView grid = Tel.Find<DataGridView>(form, "dataGridView_Customer");
            Assert.Equal(3, grid.Rows.Count);
            CallTelephoneAnalyse today = (CallTelephoneAnalyse)grid.Rows[2].DataBoundItem;
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), today.call_date);
            Assert.Equal(2, today.call_out_count);
            Assert.Equal(2, today.over_30s_out_count);
            Assert.Equal(1, today.over_180s_out_count);
            Assert.Equal(0, ((CallTelephoneAnalyse)grid.Rows[0].DataBoundItem).call_out_count);
            // the calls are sales', so admin picked in the user box has none
            Tel.Find<ComboBox>(form, "comboBoxGroup").SelectedValue = 1;
            Tel.Find<ComboBox>(form, "comboBoxUserId").SelectedValue = 1;
            Ui.Answer(() => Tel.Find<Button>(form, "searchButton").PerformClick(), DialogResult.OK);
            Assert.Equal(0, ((CallTelephoneAnalyse)grid.Rows[2].DataBoundItem).call_out_count);
            form.Close();
        }

        [Fact]
        public void TalkbackTelephone_BillingMinutesAreRecomputedAndLongSpansRefused()
        {
            Tel.ClearCalls();
            int swapped = Tel.Call("13900139000", "8001", 1, 61, "b.wav", 0);
            int right = Tel.Call("8001", "13900139001", 1, 120, "c.wav", 0);
            Assert.Null(Session.Login("admin", "admin"));
            TurnCallTelphoneSecondsToMinutesForm form = Tel.Show(() => new TurnCallTelphoneSecondsToMinutesForm());
            DateTimePicker begin = Tel.Find<DateTimePicker>(form, "dateTimeBegin");
            DateTimePicker end = Tel.Find<DateTimePicker>(form, "dateTimeEnd");
            Button turn = Tel.Find<Button>(form, "buttonTurn");
            begin.Value = DateTime.Today.AddDays(-61);
            end.Value = DateTime.Today;
            Assert.Equal("由于录音数据表比较大，选择的时间段不能超过60天", Ui.Answer(() => turn.PerformClick(), DialogResult.OK));
            Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select sum(fee_minutes) from call_telphone")));

            begin.Value = DateTime.Today.AddDays(-1);
            Assert.Equal("更新成功", Ui.Answer(() => turn.PerformClick(), DialogResult.OK));
            Assert.Equal(2, Convert.ToInt32(Session.Scalar("select fee_minutes from call_telphone where tel_id=" + swapped)));
            Assert.Equal(2, Convert.ToInt32(Session.Scalar("select fee_minutes from call_telphone where tel_id=" + right)));
            Assert.Equal("8001", Convert.ToString(Session.Scalar("select from_telephone from call_telphone where tel_id=" + swapped)));
            Assert.Equal("13900139000", Convert.ToString(Session.Scalar("select to_telephone from call_telphone where tel_id=" + swapped)));
            Assert.Equal("8001", Convert.ToString(Session.Scalar("select from_telephone from call_telphone where tel_id=" + right)));
            form.Close();
        }

        [Fact]
        public void TalkbackTelephone_ScriptIsSavedAndEmptyAnswerRefused()
        {
            Session.Scalar("delete from telephone_knowledge where title like 'h5话术%'");
            Assert.Null(Session.Login("admin", "admin"));
            TelephoneKnowledgeModifyForm form = Tel.Show(() => new TelephoneKnowledgeModifyForm());
            Tel.Find<TextBox>(form, "TelephoneKnowledgeTextBox_title").Text = "h5话术客户嫌贵";
            Button enter = Tel.Find<Button>(form, "TelephoneKnowledgeButton_Enter");
            Assert.Equal("话术内容不能为空！", Ui.Answer(() => enter.PerformClick(), DialogResult.OK));
            Tel.Find<TextBoxBase>(form, "TelephoneKnowledgeTextBox_answer").Text = "一分价钱一分货";
            Ui.Answer(() => enter.PerformClick(), DialogResult.OK);
            Assert.Equal("一分价钱一分货", Convert.ToString(Session.Scalar("select answer from telephone_knowledge where title='h5话术客户嫌贵' and user_id=1")));
            int know_id = Convert.ToInt32(Session.Scalar("select know_id from telephone_knowledge where title='h5话术客户嫌贵'"));

            TelephoneKnowledgeModifyForm edit = Tel.Show(() => new TelephoneKnowledgeModifyForm(know_id));
            Assert.Equal("一分价钱一分货", Tel.Find<TextBoxBase>(edit, "TelephoneKnowledgeTextBox_answer").Text);
            Tel.Find<TextBoxBase>(edit, "TelephoneKnowledgeTextBox_answer").Text = "先讲价值";
            Ui.Answer(() => Tel.Find<Button>(edit, "TelephoneKnowledgeButton_Enter").PerformClick(), DialogResult.OK);
            Assert.Equal("先讲价值", Convert.ToString(Session.Scalar("select answer from telephone_knowledge where know_id=" + know_id)));
        }
    }
}
