using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>Helpers for the "my customers" screen (CustomerMeNewListForm).</summary>
    public static class MyCustomers
    {
        /// <summary>Inserts a customer of the given owner and returns its id.</summary>
        public static int Add(string name, int owner, string extra_columns, string extra_values)
        {
            Admin.Exec("INSERT INTO customer (customer_name, current_user_id, first_user_id, group_id, property_id, reg_date, alloc_date" + extra_columns
                + ") VALUES ('" + name + "', " + owner + ", " + owner + ", 1, 1, NOW(), NOW()" + extra_values + ")");
            return Admin.Count("SELECT MAX(customer_id) FROM customer");
        }

        public static CustomerMeNewListForm Open()
        {
            return Admin.Show(new CustomerMeNewListForm());
        }

        public static DataGridView Grid(Form form)
        {
            return Admin.Find<DataGridView>(form, "dataGridView_Customer");
        }

        /// <summary>Types the text into the search box and presses the search button.</summary>
        public static DataGridView Search(CustomerMeNewListForm form, string text)
        {
            Admin.Find<TextBox>(form, "searchBox").Text = text;
            Admin.Click(form, "searchButton", DialogResult.OK);
            return Grid(form);
        }

        public static List<string> Names(DataGridView grid)
        {
            List<string> names = new List<string>();
            foreach (DataGridViewRow row in grid.Rows)
                names.Add("" + row.Cells["customer_name"].Value);
            return names;
        }

        public static void Select(DataGridView grid, string name)
        {
            Admin.SelectRow(grid, Admin.RowOf(grid, "customer_name", name));
        }
    }

    [Collection("program")]
    public class MyCustomerSearchTests
    {
        [Fact]
        public void MyCustomerSearchListsOnlyMyCustomersWithFiltersAndPaging()
        {
            Assert.Null(Session.Login("sales", "sales"));
            string tag = "MC" + DateTime.Now.Ticks % 100000;
            MyCustomers.Add(tag + "甲", 2, ", status", ", 2");
            MyCustomers.Add(tag + "乙", 2, ", status", ", 3");
            MyCustomers.Add(tag + "丙", 2, ", status", ", 2");
            MyCustomers.Add(tag + "丁", 1, ", status", ", 2");
            CustomerMeNewListForm form = MyCustomers.Open();
            try
            {
                DataGridView grid = MyCustomers.Search(form, tag);
                List<string> names = MyCustomers.Names(grid);
                // three of mine plus the totals row; the admin's customer is not listed
                Assert.Equal(4, names.Count);
                Assert.Contains(tag + "甲", names);
                Assert.DoesNotContain(tag + "丁", names);
                Assert.Equal("合计", names[3]);
                Assert.Equal("共:3个客户", ((ToolStrip)form.Controls.Find("toolStrip1", true)[0]).Items["toolTotalCount"].Text);
                Assert.Equal("编号", grid.Columns["customer_id"].HeaderText);
                Assert.False(grid.Columns["sex"].Visible);

                // status filter
                Admin.Find<ComboBox>(form, "comboBoxStatus").SelectedValue = 3;
                names = MyCustomers.Names(MyCustomers.Search(form, tag));
                Assert.Equal(new List<string> { tag + "乙", "合计" }, names);
                Admin.Find<ComboBox>(form, "comboBoxStatus").SelectedValue = -1;

                // two per page: the second page holds the third customer
                ToolStrip bar = (ToolStrip)form.Controls.Find("toolStrip1", true)[0];
                ((ToolStripTextBox)bar.Items["toolStripTextBoxNumberPerPage"]).Text = "2";
                MyCustomers.Search(form, tag);
                Assert.Equal("1/2页", bar.Items["toolTotalPage"].Text);
                CustomerPickerUi.Call(form, "toolNext_Click");
                Assert.Equal(2, MyCustomers.Grid(form).Rows.Count);
                Assert.Equal("2/2页", bar.Items["toolTotalPage"].Text);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void MyCustomerSearchByIdFindsOnlyMyOwnAndRejectsShortNumbers()
        {
            Assert.Null(Session.Login("sales", "sales"));
            int mine = MyCustomers.Add("编号查找" + DateTime.Now.Ticks % 1000, 2, "", "");
            int other = MyCustomers.Add("别人的客户", 1, "", "");
            CustomerMeNewListForm form = MyCustomers.Open();
            try
            {
                DataGridView grid = MyCustomers.Search(form, "" + mine);
                Assert.Equal("" + mine, "" + grid.Rows[0].Cells["customer_id"].Value);
                Assert.Equal(2, grid.Rows.Count);

                // another user's id is treated as a phone number: too short and not a phone
                Admin.Find<TextBox>(form, "searchBox").Text = "" + other;
                string text = Admin.Click(form, "searchButton", DialogResult.OK);
                Assert.Equal("输入的电话号码非法", text);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void MyCustomerSearchFiltersOnTheDAO()
        {
            Assert.Null(Session.Login("sales", "sales"));
            string tag = "MD" + DateTime.Now.Ticks % 100000;
            MyCustomers.Add(tag + "一", 2, ", contact_count, real_account", ", 0, 'A100'");
            int old = MyCustomers.Add(tag + "二", 2, ", contact_count, real_account", ", 2, 'B200'");
            Admin.Exec("UPDATE customer SET alloc_date='2015-03-01', reg_date='2015-03-01', last_contact_date='2015-03-02' WHERE customer_id=" + old);
            CustomerDB db = new CustomerDB();
            // talkback -1 any, 0 without follow-up, 1 with follow-up
            Assert.Equal(2, db.searchMyCucsomterCount(2, -1, -1, -1, tag, 0, null, null, -1, "", 0, -1, 0, -1, 1, 0, 0, -1, -1, -1, -1));
            Assert.Equal(1, db.searchMyCucsomterCount(2, -1, -1, -1, tag, 0, null, null, -1, "", 0, -1, 0, 0, 1, 0, 0, -1, -1, -1, -1));
            Assert.Equal(1, db.searchMyCucsomterCount(2, -1, -1, -1, tag, 0, null, null, -1, "B2", 0, -1, 0, -1, 1, 0, 0, -1, -1, -1, -1));
            // allocation date range, end day included
            Assert.Equal(1, db.searchMyCucsomterCount(2, -1, -1, -1, tag, 0, "2015-01-01", "2015-03-01", -1, "", 0, -1, 0, -1, 1, 0, 0, -1, -1, -1, -1));
            // not followed up for 30 days
            List<CustomerInfo> list = new List<CustomerInfo>();
            db.searchMyCustomer(2, -1, -1, -1, tag, 0, null, null, -1, "", 0, -1, 30, -1, 0, false, 1, 0, 0, -1, -1, -1, -1, list, 10, 0);
            Assert.Single(list);
            Assert.Equal(old, list[0].customer_id);
            Assert.True(list[0].no_contact_days > 30);
            Assert.Equal(1, db.searchMyGroupCountById(null, 2, old));
            Assert.Equal(0, db.searchMyGroupCountById(null, 1, old));
        }
    }

    [Collection("program")]
    public class MyCustomerActionTests
    {
        [Fact]
        public void MyCustomerDeleteAndThrowToPools()
        {
            Assert.Null(Session.Login("sales", "sales"));
            string tag = "ME" + DateTime.Now.Ticks % 100000;
            int del = MyCustomers.Add(tag + "删", 2, "", "");
            int share = MyCustomers.Add(tag + "共享", 2, "", "");
            int none = MyCustomers.Add(tag + "无分类", 2, "", "");
            Admin.Exec("UPDATE customer SET property_id=0 WHERE customer_id=" + none);
            CustomerMeNewListForm form = MyCustomers.Open();
            try
            {
                DataGridView grid = MyCustomers.Search(form, tag);
                MyCustomers.Select(grid, tag + "删");
                Assert.Equal("你确认要删除所选择的客户吗？", Admin.Call(form, "toolDelete_Click", DialogResult.Yes));
                Assert.Equal(0, Admin.Count("SELECT COUNT(*) FROM customer WHERE customer_id=" + del));

                grid = MyCustomers.Grid(form);
                MyCustomers.Select(grid, tag + "无分类");
                Assert.Equal("'" + tag + "无分类'没有设置分类，不能扔入共享池", Admin.Call(form, "toolStripReturn_Click", DialogResult.OK));
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer WHERE customer_id=" + none));

                MyCustomers.Select(grid, tag + "共享");
                Admin.Call(form, "toolStripReturn_Click", DialogResult.Yes);
                Assert.Equal(0, Admin.Count("SELECT COUNT(*) FROM customer WHERE customer_id=" + share));
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer_share_pool WHERE customer_id=" + share));
                Assert.DoesNotContain(tag + "共享", MyCustomers.Names(MyCustomers.Grid(form)));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void MyCustomerExportWritesTheTextFile()
        {
            Assert.Null(Session.Login("sales", "sales"));
            string tag = "MX" + DateTime.Now.Ticks % 100000;
            MyCustomers.Add(tag + "先生", 2, ", sex, telephone", ", 0, '13900001111'");
            MyCustomers.Add(tag + "女士", 2, ", sex, telephone", ", 1, '13900002222'");
            CustomerMeNewListForm form = MyCustomers.Open();
            string file = Path.Combine(Path.GetTempPath(), tag + ".txt");
            try
            {
                MyCustomers.Search(form, tag);
                // the export dialog of "my customers" offers no "all customers" range
                CustomerExportForm export = null;
                CustomerPickerUi.Drive<CustomerExportForm>(() => new CustomerExportForm(false).ShowDialog(), f =>
                {
                    export = f;
                    Assert.False(CustomerPickerUi.Get<RadioButton>(f, "radioButtonRangeAll").Visible);
                    CustomerPickerUi.Get<RadioButton>(f, "radioButtonTxt").Checked = true;
                    CustomerPickerUi.Get<RadioButton>(f, "radioButtonRangeQuery").Checked = true;
                    CustomerPickerUi.Get<RadioButton>(f, "radioButtonFieldContact").Checked = true;
                    CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
                });
                Assert.Equal(1, export.field);
                Assert.Equal(1, export.format);
                Assert.Equal(2, export.range);

                System.Reflection.MethodInfo export_txt = typeof(CustomerMeNewListForm).GetMethod("export_txt", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                export_txt.Invoke(form, new object[] { 2, 1, file });
                string text = File.ReadAllText(file, Encoding.UTF8);
                // a file that cannot be made is reported
                Assert.StartsWith("导出失败：", Ui.Answer(() => export_txt.Invoke(form, new object[] { 2, 1, Path.Combine(file + "-none", "a.txt") }), DialogResult.OK));
                Assert.Contains("联系人：" + tag + "先生(先生)", text);
                Assert.Contains("联系人：" + tag + "女士(小姐)", text);
                Assert.Contains("联系电话：13900002222", text);

                CustomerPickerUi.Drive<CustomerExportForm>(() => new CustomerExportForm(true).ShowDialog(), f =>
                {
                    export = f;
                    Assert.True(CustomerPickerUi.Get<RadioButton>(f, "radioButtonRangeAll").Visible);
                    CustomerPickerUi.Get<Button>(f, "buttonCancel").PerformClick();
                });
                Assert.Equal(-1, export.field);
            }
            finally
            {
                form.Dispose();
                File.Delete(file);
            }
        }
    }

    [Collection("program")]
    public class MyCustomerStatusTests
    {
        [Fact]
        public void MyCustomerAccountOpeningStepsChangeTheStatusAndRestore()
        {
            // the status names are cached at login
            Admin.Exec("INSERT IGNORE INTO customer_status_define (status_id, status_name) VALUES (21, '模拟户'), (22, '实户')");
            Assert.Null(Session.Login("sales", "sales"));
            Config.CUSTOMER_STATUS_BY_SIMULATION = 21;
            Config.CUSTOMER_STATUS_BY_REAL = 22;
            string tag = "MS" + DateTime.Now.Ticks % 100000;
            int ok = MyCustomers.Add(tag + "全", 2, ", addr, id_card, status", ", '某路1号', '110101199001011234', 2");
            MyCustomers.Add(tag + "缺", 2, ", addr, status", ", '某路2号', 2");
            CustomerMeNewListForm form = MyCustomers.Open();
            try
            {
                DataGridView grid = MyCustomers.Search(form, tag);
                MyCustomers.Select(grid, tag + "缺");
                Assert.Equal("必须完善姓名、地址、身份证号(18位)才能开模拟户", Admin.Call(form, "ToolStripMenuItemSimAccount_Click", DialogResult.OK));

                MyCustomers.Select(grid, tag + "全");
                Assert.True(CustomerPickerUi.Drive<CompanyStatusSimAccountForm>(() => CustomerPickerUi.Call(form, "ToolStripMenuItemSimAccount_Click"), f =>
                {
                    Assert.Equal("模拟户", CustomerPickerUi.Get<Label>(f, "labelNewStatusValue").Text);
                    CustomerPickerUi.Get<RichTextBox>(f, "richTextBoxNotes").Text = "资料已核对";
                    CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
                }));
                Assert.Equal(21, Admin.Count("SELECT status FROM customer WHERE customer_id=" + ok));
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer_modify_history WHERE customer_id=" + ok + " AND notes='开模拟户，状态修改为模拟户：资料已核对'"));

                // a real account needs the bank too
                grid = MyCustomers.Grid(form);
                MyCustomers.Select(grid, tag + "全");
                Assert.Equal("必须完善姓名、地址、身份证号、开户行、开户帐号才能开实户", Admin.Call(form, "ToolStripMenuItemRealAccount_Click", DialogResult.OK));

                // restore
                MyCustomers.Select(grid, tag + "全");
                Admin.Call(form, "ToolStripMenuItemRestore_Click", DialogResult.Yes);
                Assert.Equal(0, Admin.Count("SELECT status FROM customer WHERE customer_id=" + ok));
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer_modify_history WHERE customer_id=" + ok + " AND notes='客户恢复为初始状态'"));
            }
            finally
            {
                form.Dispose();
                Config.CUSTOMER_STATUS_BY_SIMULATION = 0;
                Config.CUSTOMER_STATUS_BY_REAL = 0;
            }
        }

        [Fact]
        public void MyCustomerStatusChangeFollowsTheRules()
        {
            Assert.Null(Session.Login("sales", "sales"));
            Admin.Exec("INSERT IGNORE INTO customer_status_define (status_id, status_name) VALUES (31, '申请模拟户'), (32, '销户')");
            CustomerStatusDefineDB db = new CustomerStatusDefineDB();
            // an unset action (0), the same status or an undefined status is refused
            Assert.False(db.canChangeStatus(2, 0));
            Assert.False(db.canChangeStatus(31, 31));
            Assert.False(db.canChangeStatus(2, 999));
            // a status without rules may move anywhere; with rules only to the listed ones
            Assert.True(db.canChangeStatus(1, 31));
            Admin.Exec("DELETE FROM customer_status_change WHERE status_id=31");
            Admin.Exec("INSERT INTO customer_status_change (status_id, next_status_id) VALUES (31, 2)");
            Assert.True(db.canChangeStatus(31, 2));
            Assert.False(db.canChangeStatus(31, 32));

            // the step's dialog refuses when its status is not set
            int id = MyCustomers.Add("未设置状态", 2, ", status", ", 2");
            Config.CUSTOMER_STATUS_BY_CANCEL = 0;
            CompanyStatusCancelForm form = Admin.Show(new CompanyStatusCancelForm(id));
            try
            {
                Assert.Equal("系统没有设置销户对应的客户状态", Admin.Click(form, "buttonSure", DialogResult.OK));
                Assert.Equal(2, Admin.Count("SELECT status FROM customer WHERE customer_id=" + id));
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
