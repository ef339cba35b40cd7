using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.util;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>Helpers for the customer pool screens (未分配、共享给我、状态变更记录、分配).</summary>
    public static class Pool
    {
        /// <summary>Inserts a customer and returns its id.</summary>
        public static int AddCustomer(string name, string tel, int user_id, string table = "customer")
        {
            // pool rows are always moved out of customer, so a pool customer keeps an id of its own there
            Admin.Exec("insert into customer(customer_name, telephone, property_id, status, current_user_id, first_user_id, group_id, reg_date, alloc_date) values('"
                + name + "', '" + tel + "', 1, 1, " + user_id + ", 1, 1, NOW(), NOW())");
            int id = Admin.Count("select max(customer_id) from customer where customer_name='" + name + "'");
            if (table != "customer")
            {
                Admin.Exec("insert into " + table + " select * from customer where customer_id=" + id);
                Admin.Exec("delete from customer where customer_id=" + id);
            }
            return id;
        }

        public static void Clean()
        {
            foreach (string t in new string[] { "customer", "customer_share_pool", "customer_trash_pool" })
                Admin.Exec("delete from " + t + " where customer_name like 'h12%'");
            Admin.Exec("delete from customer_share where content like 'h12%'");
            Admin.Exec("delete from history_status");
            Admin.Exec("delete from customer_alloc_history");
            Admin.Exec("delete from alloc_customer_everyday");
        }

        public static object Invoke(object form, string method, params object[] args)
        {
            MethodInfo m = form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            Assert.NotNull(m);
            return m.Invoke(form, args);
        }

        public static List<string> Column(DataGridView grid, string column)
        {
            List<string> values = new List<string>();
            foreach (DataGridViewRow row in grid.Rows)
                values.Add("" + row.Cells[column].Value);
            return values;
        }
    }

    [Collection("program")]
    public class CustomerPoolNoAllocTests
    {
        [Fact]
        public void CustomerPoolNoAllocSearchListsOnlyUnallocatedAndDeletes()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int free = Pool.AddCustomer("h12未分配甲", "13912000001", 0);
            Pool.AddCustomer("h12已分配乙", "13912000002", 2);
            CustomerNoAllocListForm form = Admin.Show(new CustomerNoAllocListForm());
            Admin.Find<TextBox>(form, "searchBox").Text = "h12";
            Admin.Click(form, "searchButton", DialogResult.OK);
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_Customer");
            Assert.Equal(new List<string> { "h12未分配甲" }, Pool.Column(grid, "customer_name"));
            Assert.Equal("编号", grid.Columns["customer_id"].HeaderText);

            // a number of up to 6 digits finds that customer only while it is unallocated
            Admin.Find<TextBox>(form, "searchBox").Text = "" + free;
            Admin.Click(form, "searchButton", DialogResult.OK);
            Assert.Equal(1, grid.Rows.Count);

            Admin.SelectRow(grid, 0);
            string text = Admin.Call(form, "toolDelete_Click", DialogResult.Yes);
            Assert.Equal("你确认要删除所选择的客户吗？", text);
            Assert.Equal(0, Admin.Count("select count(*) from customer where customer_id=" + free));
            form.Close();
        }

        [Fact]
        public void CustomerPoolNoAllocSalesWithoutPrivilegeSeesNoDeleteOrAllocate()
        {
            Assert.Null(Session.Login("sales", "sales"));
            CustomerNoAllocListForm form = Admin.Show(new CustomerNoAllocListForm());
            ToolStrip strip = Admin.Find<ToolStrip>(form, "toolStrip1");
            Assert.False(strip.Items["toolDelete"].Visible);
            Assert.False(strip.Items["toolReAlloc"].Visible);
            form.Close();
        }

        [Fact]
        public void CustomerPoolReAllocMovesCustomersToTheChosenUser()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int a = Pool.AddCustomer("h12分配甲", "13912000011", 0);
            int b = Pool.AddCustomer("h12分配乙", "13912000012", 1);
            Admin.Exec("insert into customer_share(customer_id, user_id, to_user_id, content) values(" + b + ", 1, 2, 'h12留言')");
            int sms_before = Admin.Count("select count(*) from sms");
            ReAllocCustomerForm form = Admin.Show(new ReAllocCustomerForm(new List<int> { a, b }));
            ComboBox user = Admin.Find<ComboBox>(form, "comboBoxUser");
            user.SelectedValue = 2;
            Assert.Equal(2, Convert.ToInt32(user.SelectedValue));
            Admin.Find<CheckBox>(form, "checkBoxFast").Checked = false;
            Admin.Click(form, "CityInfoButton_Enter", DialogResult.OK);
            Assert.Equal(2, Admin.Count("select count(*) from customer where current_user_id=2 and customer_id in (" + a + "," + b + ")"));
            Assert.Equal(0, Admin.Count("select count(*) from customer_share where customer_id=" + b));
            Assert.Equal(1, Admin.Count("select from_user_id from customer_alloc_history where customer_id=" + b));
            Assert.Equal(sms_before + 1, Admin.Count("select count(*) from sms"));
        }

        [Fact]
        public void CustomerPoolReAllocWithoutUserIsRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int a = Pool.AddCustomer("h12拒绝甲", "13912000021", 0);
            ReAllocCustomerForm form = Admin.Show(new ReAllocCustomerForm(new List<int> { a }));
            ComboBox user = Admin.Find<ComboBox>(form, "comboBoxUser");
            user.DataSource = null;
            string text = Admin.Click(form, "CityInfoButton_Enter", DialogResult.OK);
            Assert.Equal("请选择要分配给哪个用户！", text);
            Assert.Equal(0, Admin.Count("select current_user_id from customer where customer_id=" + a));
            form.Close();

            // a user in no group who may allocate within his own group (1948) is offered that group
            Admin.Exec("update user_info set group_id=0 where user_id=2");
            Card.Grant(2, 1948);
            try
            {
                Assert.Null(Session.Login("sales", "sales"));
                form = Admin.Show(new ReAllocCustomerForm(new List<int> { a }));
                Assert.Equal(0, Convert.ToInt32(Admin.Find<ComboBox>(form, "comboBoxGroup").SelectedValue));
                form.Close();
            }
            finally
            {
                Admin.Exec("update user_info set group_id=1 where user_id=2");
                Card.Revoke(2, 1948);
            }
        }
    }

    [Collection("program")]
    public class CustomerPoolShareTests
    {
        [Fact]
        public void CustomerPoolToMeShareListsAndReturnsShares()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int c = Pool.AddCustomer("h12共享丙", "13912000031", 2);
            Admin.Exec("insert into customer_share(customer_id, user_id, to_user_id, content, bill_sn) values(" + c + ", 2, 1, 'h12请跟进', 'h12sn')");
            Admin.Exec("insert into customer_share(customer_id, user_id, to_user_id, content, bill_sn) values(" + c + ", 1, 2, 'h12不是给我的', 'h12sn2')");
            CustomerToMeShareListForm form = Admin.Show(new CustomerToMeShareListForm());
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_CustomerShare");
            Assert.Equal(new List<string> { "h12共享丙" }, Pool.Column(grid, "customer_name"));
            Assert.Equal("业务员", "" + grid.Rows[0].Cells["user_name"].Value);
            Assert.Equal("共享人", grid.Columns["user_name"].HeaderText);

            Admin.SelectRow(grid, 0);
            Admin.Call(form, "DeleteToolStripMenuItem_Click", DialogResult.Yes);
            Assert.Equal(0, Admin.Count("select count(*) from customer_share where to_user_id=1 and bill_sn='h12sn'"));
            Assert.Equal(1, Admin.Count("select count(*) from customer_share where bill_sn='h12sn2'"));
            form.Close();
        }

        [Fact]
        public void CustomerPoolShareNoticeShowsEachShareWithItsMessage()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int c = Pool.AddCustomer("h12通知丁", "13912000041", 2);
            Admin.Exec("insert into customer_share(customer_id, user_id, to_user_id, content, bill_sn) values(" + c + ", 2, 1, 'h12帮忙联系', 'h12sn3')");
            CustomerShareInfo info = new CustomerShareInfo();
            info.customer_id = c;
            info.user_id = 2;
            info.bill_sn = "h12sn3";
            CustomerShareDetailForm form = Admin.Show(new CustomerShareDetailForm(info));
            Assert.Equal("h12通知丁", Admin.Find<Label>(form, "labelCustomerName").Text);
            Assert.Equal("业务员", Admin.Find<Label>(form, "labelShareUserName").Text);
            Assert.Equal("h12帮忙联系", Admin.Find<RichTextBox>(form, "richTextBoxContent").Text);
            form.Close();
        }
    }

    [Collection("program")]
    public class CustomerPoolHistoryTests
    {
        [Fact]
        public void CustomerPoolHistoryStatusShowsMyChangesOnly()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int c = Pool.AddCustomer("h12状态戊", "13912000051", 1);
            Admin.Exec("insert into history_status(customer_id, org_status, new_status, user_id, first_user_id, check_user_id, op_time) values(" + c + ", 1, 1, 1, 1, 2, NOW())");
            Admin.Exec("insert into history_status(customer_id, org_status, new_status, user_id, first_user_id, check_user_id, op_time) values(" + c + ", 1, 1, 2, 1, 2, NOW())");
            HistoryStatusListForm form = Admin.Show(new HistoryStatusListForm(3));
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_HistoryStatus");
            Assert.Equal(new List<string> { "h12状态戊" }, Pool.Column(grid, "customer_name"));
            Assert.Equal("admin", "" + grid.Rows[0].Cells["user_name"].Value);
            Assert.Equal("业务员", "" + grid.Rows[0].Cells["check_user_name2"].Value);
            Assert.False(grid.Columns["id"].Visible);
            form.Close();
        }
    }

    [Collection("program")]
    public class CustomerPoolSelectTests
    {
        [Fact]
        public void CustomerPoolSelectReturnsThePickedCustomer()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int c = Pool.AddCustomer("h12挑选己", "13912000061", 2);
            CustomerSelectForm form = Admin.Show(new CustomerSelectForm());
            Admin.Find<TextBox>(form, "searchBox").Text = "h12挑选";
            Admin.Click(form, "searchButton", DialogResult.OK);
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_Customer");
            Assert.Equal(new List<string> { "h12挑选己" }, Pool.Column(grid, "customer_name"));
            Admin.SelectRow(grid, 0);
            Admin.Click(form, "ContactButton_Enter", DialogResult.OK);
            Assert.Equal(c, form.select_customer_id);
        }
    }

    [Collection("program")]
    public class CustomerPoolAllocTests
    {
        [Fact]
        public void CustomerPoolAllocByLevelGivesCustomersToLevelledUsers()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            Admin.Exec("update user_info set level=3, online=1 where user_id=2");
            try
            {
                int a = Pool.AddCustomer("h12等级甲", "13912000071", 1);
                int b = Pool.AddCustomer("h12等级乙", "13912000072", 1);
                ReAllocCustomerByLevelForm form = Admin.Show(new ReAllocCustomerByLevelForm(new List<int> { a, b }));
                DataGridView grid = Admin.Find<DataGridView>(form, "dataGridViewField");
                Assert.Equal(1, ((System.Collections.IList)Admin.Field(form, "value_list")).Count);
                Assert.Equal(1, grid.Rows.Count);
                string text = Admin.Click(form, "CityInfoButton_Enter", DialogResult.OK);
                Assert.Equal("客户已分配完成，详情请查看内部短信发件箱", text);
                Assert.Equal(2, Admin.Count("select count(*) from customer where current_user_id=2 and customer_id in (" + a + "," + b + ")"));
                Assert.Equal(2, Admin.Count("select amount from alloc_customer_everyday where user_id=2 and alloc_date=CURDATE()"));
            }
            finally
            {
                Admin.Exec("update user_info set level=0, online=0 where user_id=2");
            }
        }

        [Fact]
        public void CustomerPoolAvgAllocShareMovesPoolCustomersBackByRatio()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int a = Pool.AddCustomer("h12共享池庚", "13912000081", 0, "customer_share_pool");
            AvgAllocShareCustomerForm form = Admin.Show(new AvgAllocShareCustomerForm(new List<int> { a }));
            System.Collections.IList values = (System.Collections.IList)Admin.Field(form, "value_list");
            Assert.True(values.Count >= 2);
            // 比例之和不是100时拒绝
            string refused = Admin.Click(form, "CityInfoButton_Enter", DialogResult.OK);
            Assert.Equal("分配比例之和不等100", refused);
            foreach (object v in values)
            {
                PropertyInfo user = v.GetType().GetProperty("user_id");
                v.GetType().GetProperty("alloc_rate").SetValue(v, (int)user.GetValue(v, null) == 2 ? "100" : "", null);
            }
            string text = Admin.Click(form, "CityInfoButton_Enter", DialogResult.OK);
            Assert.Equal("客户已分配完成，详情请查看内部短信发件箱", text);
            Assert.Equal(2, Admin.Count("select current_user_id from customer where customer_id=" + a));
            Assert.Equal(0, Admin.Count("select count(*) from customer_share_pool where customer_id=" + a));
        }
    }

    [Collection("program")]
    public class CustomerPoolTrashTests
    {
        [Fact]
        public void CustomerPoolTrashListSearchesWithTotalsAndDeletes()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int a = Pool.AddCustomer("h12池甲", "13912000091", 2, "customer_trash_pool");
            Pool.AddCustomer("h12池乙", "13912000092", 2, "customer_trash_pool");
            Pool.AddCustomer("h12正常丙", "13912000093", 2);
            CustomerTrashListForm form = Admin.Show(new CustomerTrashListForm());
            Admin.Find<TextBox>(form, "searchBox").Text = "h12";
            Admin.Click(form, "searchButton", DialogResult.OK);
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_Customer");
            List<string> names = Pool.Column(grid, "customer_name");
            Assert.Equal(3, names.Count);
            Assert.Contains("h12池甲", names);
            Assert.Contains("h12池乙", names);
            Assert.Equal("合计", names[2]);

            Admin.SelectRow(grid, names.IndexOf("h12池甲"));
            grid.Rows[2].Selected = true;
            string text = Admin.Call(form, "ToolBatDelete_Click", DialogResult.Yes);
            Assert.Equal("你确认要删除所选择的客户吗？", text);
            Assert.Equal(0, Admin.Count("select count(*) from customer_trash_pool where customer_id=" + a));
            Assert.Equal(1, Admin.Count("select count(*) from customer_trash_pool where customer_name like 'h12%'"));
            form.Close();
        }

        [Fact]
        public void CustomerPoolTrashReAllocReturnsCustomersToTheChosenUser()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int a = Pool.AddCustomer("h12取回丁", "13912000101", 0, "customer_trash_pool");
            ReAllocTrashCustomerForm form = Admin.Show(new ReAllocTrashCustomerForm(new List<int> { a, 0 }));
            Admin.Find<ComboBox>(form, "comboBoxUser").SelectedValue = 2;
            Admin.Click(form, "buttonOk", DialogResult.OK);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(2, Admin.Count("select current_user_id from customer where customer_id=" + a));
            Assert.Equal(0, Admin.Count("select count(*) from customer_trash_pool where customer_id=" + a));
        }
    }

    [Collection("program")]
    public class CustomerPoolMoreTests
    {
        [Fact]
        public void CustomerPoolAvgAllocSplitsCustomersInTurnAndRefusesNoUser()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            int a = Pool.AddCustomer("h12平均甲", "13912000111", 0);
            int b = Pool.AddCustomer("h12平均乙", "13912000112", 0);
            AvgAllocCustomerForm form = Admin.Show(new AvgAllocCustomerForm(new List<int> { a, b }));
            Assert.Equal("没有选择工号", Admin.Click(form, "buttonOk", DialogResult.OK));
            CheckedListBox users = Admin.Find<CheckedListBox>(form, "checkedListBoxUser");
            for (int i = 0; i < users.Items.Count; i++)
                users.SetItemChecked(i, true);
            Assert.Equal("客户已分配完成，详情请查看内部短信发件箱", Admin.Click(form, "buttonOk", DialogResult.OK));
            Assert.Equal(1, Admin.Count("select count(*) from customer where current_user_id=1 and customer_id in (" + a + "," + b + ")"));
            Assert.Equal(1, Admin.Count("select count(*) from customer where current_user_id=2 and customer_id in (" + a + "," + b + ")"));
            Assert.Equal(2, Admin.Count("select count(*) from customer_alloc_history where customer_id in (" + a + "," + b + ")"));
        }

        [Fact]
        public void CustomerPoolNoAllocPagesStopAtTheEnds()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Pool.Clean();
            Pool.AddCustomer("h12翻页甲", "13912000121", 0);
            Pool.AddCustomer("h12翻页乙", "13912000122", 0);
            CustomerNoAllocListForm form = Admin.Show(new CustomerNoAllocListForm());
            ToolStrip strip = Admin.Find<ToolStrip>(form, "toolStrip1");
            ((ToolStripTextBox)strip.Items["toolStripTextBoxNumberPerPage"]).Text = "1";
            Admin.Find<TextBox>(form, "searchBox").Text = "h12翻页";
            Admin.Click(form, "searchButton", DialogResult.OK);
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_Customer");
            Assert.Equal("当前第1页/共2页", strip.Items["toolTotalPage"].Text);
            Admin.Call(form, "toolPrev_Click", DialogResult.OK);
            Assert.Equal("当前第1页/共2页", strip.Items["toolTotalPage"].Text);
            Admin.Call(form, "toolNext_Click", DialogResult.OK);
            Admin.Call(form, "toolNext_Click", DialogResult.OK);
            Assert.Equal("当前第2页/共2页", strip.Items["toolTotalPage"].Text);
            Assert.Equal(new List<string> { "h12翻页甲" }, Pool.Column(grid, "customer_name"));
            // a search with no hits shows an empty grid
            Admin.Find<TextBox>(form, "searchBox").Text = "h12没有这个人";
            Admin.Click(form, "searchButton", DialogResult.OK);
            Assert.Equal(0, grid.Rows.Count);
            Assert.Equal("共:0条记录", strip.Items["toolTotalCount"].Text);
            form.Close();
        }
    }
}
