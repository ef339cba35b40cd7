using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.util;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>Drives the card's handlers and the modal dialogs they open.</summary>
    public static class CustomerPickerUi
    {
        /// <summary>Calls a handler of the form (private or not) with null sender and arguments.</summary>
        public static void Call(object target, string handler)
        {
            MethodInfo m = target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            int n = m.GetParameters().Length;
            m.Invoke(target, new object[n]);
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs open (which shows a modal T) and, once the T is visible, runs act on it; act must
        /// close it. Returns true when a T was shown.
        /// </summary>
        public static bool Drive<T>(Action open, Action<T> act) where T : Form
        {
            bool done = false;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                if (done)
                    return;
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        done = true;
                        timer.Stop();
                        act((T)f);
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return done;
        }

        /// <summary>A customer of the admin (user 1, group 1) with a valid mobile number.</summary>
        public static void NewCustomer(int id, string name)
        {
            Session.Scalar("delete from customer where customer_id=" + id);
            Session.Scalar("delete from customer_share_pool where customer_id=" + id);
            Session.Scalar("insert into customer (customer_id, customer_name, telephone, current_user_id, first_user_id, group_id, property_id, status, reg_date, alloc_date) values ("
                + id + ", '" + name + "', '1390000" + id + "', 1, 1, 1, 1, 1, NOW(), NOW())");
        }

        /// <summary>Removes the rows the tests made (customers 9400-9499) so later tests see the seed data only.</summary>
        public static void Cleanup()
        {
            foreach (string table in new string[] { "customer", "customer_share_pool", "customer_share", "customer_own_stock", "stock_trade", "mobile_send_sms", "customer_modify_history", "customer_get_history" })
                Session.Scalar("delete from " + table + " where customer_id between 9400 and 9499");
            Session.Scalar("delete from customer_get_history where customer_id=1 and user_id=1");
            Session.Scalar("delete from stock where id=901");
        }

        public static CustomerDetailForm2 OpenCard(int id)
        {
            CustomerDetailForm2 card = null;
            Ui.Answer(() => { card = new CustomerDetailForm2(id); card.Show(); }, DialogResult.OK);
            return card;
        }

        public static void CloseCard(CustomerDetailForm2 card)
        {
            Ui.Answer(() => { card.Close(); card.Dispose(); }, DialogResult.Yes);
        }
    }

    [Collection("program")]
    public class CustomerPickerEditTests : IDisposable
    {
        public void Dispose()
        {
            CustomerPickerUi.Cleanup();
        }

        [Fact]
        public void JoinVersionAndHasJoinChosenOnTheCardAreStored()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9401, "版本客户");
            CustomerDetailForm2 card = CustomerPickerUi.OpenCard(9401);
            try
            {
                Assert.True(CustomerPickerUi.Drive<SelectJoinVersionForm>(
                    () => CustomerPickerUi.Call(card, "linkLabelMODIFY_JOINVERSION_LinkClicked"),
                    f =>
                    {
                        CustomerPickerUi.Get<ComboBox>(f, "comboBoxJoinVersion").SelectedValue = 1;
                        CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
                    }));
                Assert.Equal(1, Convert.ToInt32(Session.Scalar("select join_version_id from customer where customer_id=9401")));
                Assert.NotNull(Session.Scalar("select join_version_time from customer where customer_id=9401"));

                Assert.True(CustomerPickerUi.Drive<SelectHasJoinForm>(
                    () => CustomerPickerUi.Call(card, "linkLabelMODIFY_HAS_JOIN_LinkClicked"),
                    f =>
                    {
                        CustomerPickerUi.Get<ComboBox>(f, "comboBoxHasJoin").SelectedValue = 0;
                        CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
                    }));
                Assert.Equal(0, Convert.ToInt32(Session.Scalar("select has_join from customer where customer_id=9401")));

                // Cancelling a picker leaves the stored value alone.
                Assert.True(CustomerPickerUi.Drive<SelectHasJoinForm>(
                    () => CustomerPickerUi.Call(card, "linkLabelMODIFY_HAS_JOIN_LinkClicked"),
                    f =>
                    {
                        CustomerPickerUi.Get<ComboBox>(f, "comboBoxHasJoin").SelectedValue = 1;
                        CustomerPickerUi.Get<Button>(f, "buttonCancel").PerformClick();
                    }));
                Assert.Equal(0, Convert.ToInt32(Session.Scalar("select has_join from customer where customer_id=9401")));
            }
            finally
            {
                CustomerPickerUi.CloseCard(card);
            }
        }

        [Fact]
        public void VipAndVipMoneyChosenOnTheCardAreStored()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9402, "会员客户");
            CustomerDetailForm2 card = CustomerPickerUi.OpenCard(9402);
            try
            {
                Assert.True(CustomerPickerUi.Drive<SelectCustomerVipForm>(
                    () => CustomerPickerUi.Call(card, "linkLabelMODIFY_VIP_LinkClicked"),
                    f =>
                    {
                        CustomerPickerUi.Get<ComboBox>(f, "comboBoxVip").SelectedValue = 2;
                        DateTimePicker start = CustomerPickerUi.Get<DateTimePicker>(f, "dateTimePickerStart");
                        start.Value = new DateTime(2026, 1, 1);
                        start.Checked = true;
                        DateTimePicker over = CustomerPickerUi.Get<DateTimePicker>(f, "dateTimePickerOver");
                        over.Value = new DateTime(2026, 12, 31);
                        over.Checked = true;
                        CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
                    }));
                Assert.Equal(2, Convert.ToInt32(Session.Scalar("select vip_id from customer where customer_id=9402")));
                Assert.Equal(new DateTime(2026, 12, 31), Convert.ToDateTime(Session.Scalar("select vip_over_date from customer where customer_id=9402")));
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_modify_history where customer_id=9402 and notes like '合作用户%'")));
                Assert.Equal("高级会员", CustomerPickerUi.Get<Label>(card, "labelVIP_NAME").Text);

                Assert.True(CustomerPickerUi.Drive<VipMoneyModifyForm>(
                    () => CustomerPickerUi.Call(card, "linkLabelMODIFY_VIP_MONEY_LinkClicked"),
                    f =>
                    {
                        CustomerPickerUi.Get<TextBox>(f, "textBoxMoney").Text = "1888.5";
                        CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
                    }));
                Assert.Equal(1888.5, Convert.ToDouble(Session.Scalar("select vip_money from customer where customer_id=9402")));
            }
            finally
            {
                CustomerPickerUi.CloseCard(card);
            }
        }

        [Fact]
        public void BadAmountsAndDatesAreRefusedByThePickers()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9403, "拒绝客户");
            VipMoneyModifyForm money = new VipMoneyModifyForm(100);
            money.Show();
            CustomerPickerUi.Get<TextBox>(money, "textBoxMoney").Text = "abc";
            Assert.Equal("请输入正确的金额", Ui.Answer(() => CustomerPickerUi.Get<Button>(money, "buttonSure").PerformClick(), DialogResult.OK));
            Assert.Equal(-1, money.money);
            money.Dispose();

            SelectCustomerVipForm vip = new SelectCustomerVipForm(9403);
            vip.Show();
            CustomerPickerUi.Get<ComboBox>(vip, "comboBoxVip").SelectedValue = 1;
            DateTimePicker start = CustomerPickerUi.Get<DateTimePicker>(vip, "dateTimePickerStart");
            start.Value = new DateTime(2026, 6, 1);
            start.Checked = true;
            DateTimePicker over = CustomerPickerUi.Get<DateTimePicker>(vip, "dateTimePickerOver");
            over.Value = new DateTime(2026, 5, 1);
            over.Checked = true;
            Assert.Equal("到期日期不能早于开始日期", Ui.Answer(() => CustomerPickerUi.Get<Button>(vip, "buttonSure").PerformClick(), DialogResult.OK));
            Assert.Equal(0, Convert.ToInt32(Session.Scalar("select vip_id from customer where customer_id=9403")));
            vip.Dispose();
        }
    }

    [Collection("program")]
    public class CustomerPickerPoolTests : IDisposable
    {
        public void Dispose()
        {
            CustomerPickerUi.Cleanup();
        }

        private static void toSharePool(int id)
        {
            Session.Scalar("insert into customer_share_pool select * from customer where customer_id=" + id);
            Session.Scalar("delete from customer where customer_id=" + id);
        }

        [Fact]
        public void ClaimFromTheSharePoolMakesTheCustomerMine()
        {
            Session.Scalar("update user_role set get_customer_from_share_limit=0 where role_id=1");
            Assert.Null(Session.Login("admin", "admin"));
            Session.Scalar("delete from customer_get_history where user_id=1");
            CustomerPickerUi.NewCustomer(9411, "池中客户");
            Session.Scalar("update customer set current_user_id=2 where customer_id=9411");
            toSharePool(9411);
            CustomerDetailForm2 card = null;
            Ui.Answer(() => { card = new CustomerDetailForm2(9411, 1); card.Show(); }, DialogResult.OK);
            try
            {
                Assert.True(CustomerPickerUi.Drive<GetCustomerFromShareForm>(
                    () => CustomerPickerUi.Get<Button>(card, "buttonToNormal").PerformClick(),
                    f => CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick()));
                Assert.True(card.IsDisposed || !card.Visible);
            }
            finally
            {
                if (!card.IsDisposed)
                    CustomerPickerUi.CloseCard(card);
            }
            Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from customer_share_pool where customer_id=9411")));
            Assert.Equal(1, Convert.ToInt32(Session.Scalar("select current_user_id from customer where customer_id=9411")));
            Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_get_history where user_id=1 and customer_id=9411 and get_date>=CURDATE()")));
        }

        [Fact]
        public void ClaimIsRefusedWhenTodaysCountReachesTheRoleLimit()
        {
            Session.Scalar("update user_role set get_customer_from_share_limit=2 where role_id=1");
            try
            {
                Assert.Null(Session.Login("admin", "admin"));
                Session.Scalar("delete from customer_get_history where user_id=1");
                Session.Scalar("insert into customer_get_history (customer_id, user_id, group_id, get_date) values (1, 1, 1, NOW())");
                CustomerPickerUi.NewCustomer(9412, "池中客户乙");
                CustomerPickerUi.NewCustomer(9413, "池中客户丙");
                toSharePool(9412);
                toSharePool(9413);

                // One claimed today and a limit of 2: two more would pass the limit.
                GetCustomerFromShareForm form = new GetCustomerFromShareForm(new List<int>() { 9412, 9413 });
                form.Show();
                Assert.Equal("你今天从共享池中获取的数量已超过限制", Ui.Answer(() => CustomerPickerUi.Get<Button>(form, "buttonSure").PerformClick(), DialogResult.OK));
                form.Dispose();
                Assert.Equal(2L, Convert.ToInt64(Session.Scalar("select count(*) from customer_share_pool where customer_id in (9412, 9413)")));

                // One more fits.
                form = new GetCustomerFromShareForm(new List<int>() { 9412 });
                form.Show();
                Assert.Null(Ui.Answer(() => CustomerPickerUi.Get<Button>(form, "buttonSure").PerformClick(), DialogResult.OK));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                form.Dispose();

                // Now today's count is 2: the card refuses before the dialog opens.
                CustomerDetailForm2 card = null;
                Ui.Answer(() => { card = new CustomerDetailForm2(9413, 1); card.Show(); }, DialogResult.OK);
                Assert.Equal("你今天从共享池中获取的数量已超过限制", Ui.Answer(() => CustomerPickerUi.Get<Button>(card, "buttonToNormal").PerformClick(), DialogResult.OK));
                CustomerPickerUi.CloseCard(card);
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_share_pool where customer_id=9413")));
            }
            finally
            {
                Session.Scalar("update user_role set get_customer_from_share_limit=0 where role_id=1");
            }
        }
    }

    [Collection("program")]
    public class CustomerPickerStockTests : IDisposable
    {
        public void Dispose()
        {
            CustomerPickerUi.Cleanup();
        }

        [Fact]
        public void HoldingIsAddedAndEditedFromTheCard()
        {
            Session.Scalar("delete from stock where id=901");
            Session.Scalar("insert into stock (id, stock_id, stock_name, enabled) values (901, '600901', '测试股票', 1)");
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9421, "股票客户");
            Session.Scalar("delete from customer_own_stock where customer_id=9421");
            CustomerDetailForm2 card = CustomerPickerUi.OpenCard(9421);
            try
            {
                Assert.True(CustomerPickerUi.Drive<CustomerStockModifyForm>(
                    () => CustomerPickerUi.Call(card, "NewToolStripMenuItem_Click"),
                    f =>
                    {
                        CustomerPickerUi.Get<ComboBox>(f, "comboBoxStock").SelectedValue = 901;
                        CustomerPickerUi.Get<TextBox>(f, "textBoxCost").Text = "10.5";
                        CustomerPickerUi.Get<TextBox>(f, "textBoxCount").Text = "200";
                        CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
                    }));
                Assert.Equal("600901", Session.Scalar("select stock_code from customer_own_stock where customer_id=9421"));
                Assert.Equal(200, Convert.ToInt32(Session.Scalar("select stock_count from customer_own_stock where customer_id=9421")));

                DataGridView grid = CustomerPickerUi.Get<DataGridView>(card, "dataGridView_stock");
                Assert.Equal(1, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[0].Cells["stock_name"];
                Assert.True(CustomerPickerUi.Drive<CustomerStockModifyForm>(
                    () => CustomerPickerUi.Call(card, "ModifyStockToolStripMenuItem_Click"),
                    f =>
                    {
                        Assert.Equal("200", CustomerPickerUi.Get<TextBox>(f, "textBoxCount").Text);
                        CustomerPickerUi.Get<TextBox>(f, "textBoxCount").Text = "300";
                        CustomerPickerUi.Get<ComboBox>(f, "comboBoxStatus").SelectedValue = 1;
                        DateTimePicker sell = CustomerPickerUi.Get<DateTimePicker>(f, "dateTimePickerSell");
                        sell.Checked = true;
                        CustomerPickerUi.Get<TextBox>(f, "textBoxLoss").Text = "-120";
                        CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
                    }));
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_own_stock where customer_id=9421")));
                Assert.Equal(300, Convert.ToInt32(Session.Scalar("select stock_count from customer_own_stock where customer_id=9421")));
                Assert.Equal(1, Convert.ToInt32(Session.Scalar("select status from customer_own_stock where customer_id=9421")));
                Assert.Equal("平仓", grid.Rows[0].Cells["status_name"].Value);
            }
            finally
            {
                CustomerPickerUi.CloseCard(card);
            }
        }

        [Fact]
        public void HoldingWithoutStockOrCostIsRefused()
        {
            Session.Scalar("delete from stock where id=901");
            Session.Scalar("insert into stock (id, stock_id, stock_name, enabled) values (901, '600901', '测试股票', 1)");
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9422, "股票客户乙");
            Session.Scalar("delete from customer_own_stock where customer_id=9422");
            CustomerStockModifyForm form = new CustomerStockModifyForm(9422);
            form.Show();
            Button sure = CustomerPickerUi.Get<Button>(form, "buttonSure");
            Assert.Equal("请选择股票", Ui.Answer(() => sure.PerformClick(), DialogResult.OK));
            CustomerPickerUi.Get<ComboBox>(form, "comboBoxStock").SelectedIndex = 0;
            CustomerPickerUi.Get<TextBox>(form, "textBoxCount").Text = "100";
            Assert.Equal("请输入正确的成本价", Ui.Answer(() => sure.PerformClick(), DialogResult.OK));
            form.Dispose();
            Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from customer_own_stock where customer_id=9422")));
        }

        [Fact]
        public void ContractDetailShowsTheRow()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9431, "签约客户");
            Session.Scalar("delete from stock_trade where customer_id=9431");
            Session.Scalar("insert into stock_trade (customer_id, product_name, contracted_time, money, expire_time, create_time, status, user_id, group_id) values (9431, '年度服务', '2026-01-02 10:00:00', 5000, '2027-01-02 10:00:00', NOW(), 1, 1, 1)");
            CustomerDetailForm2 card = CustomerPickerUi.OpenCard(9431);
            try
            {
                CustomerPickerUi.Call(card, "setStockTradeData");
                DataGridView grid = CustomerPickerUi.Get<DataGridView>(card, "dataGridViewStockTrade");
                Assert.Equal(1, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[0].Cells["product_name"];
                string product = null, status = null, customer = null;
                Assert.True(CustomerPickerUi.Drive<StockTradeDetailForm>(
                    () => CustomerPickerUi.Call(card, "DetailToolStripMenuItem_Click"),
                    f =>
                    {
                        product = CustomerPickerUi.Get<Label>(f, "labelProductNameValue").Text;
                        status = CustomerPickerUi.Get<Label>(f, "labelStatusValue").Text;
                        customer = CustomerPickerUi.Get<Label>(f, "labelCustomerNameValue").Text;
                        CustomerPickerUi.Get<Button>(f, "buttonClose").PerformClick();
                    }));
                Assert.Equal("年度服务", product);
                Assert.Equal("已审核", status);
                Assert.Equal("签约客户", customer);
            }
            finally
            {
                CustomerPickerUi.CloseCard(card);
            }
        }
    }

    [Collection("program")]
    public class CustomerPickerShareTests : IDisposable
    {
        public void Dispose()
        {
            CustomerPickerUi.Cleanup();
        }

        [Fact]
        public void ShareWithAColleagueStoresRowsAndOpensMyShares()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9441, "共享客户");
            Session.Scalar("delete from customer_share where customer_id=9441");
            MainForm main = new MainForm();
            RunContext.getInstance().application = main;
            CustomerDetailForm2 card = CustomerPickerUi.OpenCard(9441);
            try
            {
                Assert.True(CustomerPickerUi.Drive<CustomerShareModifyForm>(
                    () => CustomerPickerUi.Get<Button>(card, "buttonShare").PerformClick(),
                    f =>
                    {
                        Assert.True(CustomerPickerUi.Drive<UserSelectMoreForm>(
                            () => CustomerPickerUi.Call(f, "linkLabelSelectUser_LinkClicked"),
                            u =>
                            {
                                foreach (ListViewItem item in CustomerPickerUi.Get<ListView>(u, "listViewList").Items)
                                {
                                    if ((int)item.Tag == 2)
                                        item.Checked = true;
                                }
                                CustomerPickerUi.Get<Button>(u, "UserPrivilegeButton_Enter").PerformClick();
                            }));
                        Assert.Equal("业务员", CustomerPickerUi.Get<TextBox>(f, "textBoxToUser").Text);
                        CustomerPickerUi.Get<RichTextBox>(f, "richTextBoxContent").Text = "请帮忙跟进";
                        CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
                    }));
                Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_share where customer_id=9441 and user_id=1 and to_user_id=2 and content='请帮忙跟进'")));

                TabControl tabs = CustomerPickerUi.Get<TabControl>(main, "tabControlMain");
                CustomerMyShareListForm list = null;
                foreach (TabPage page in tabs.TabPages)
                {
                    if (page.Tag is CustomerMyShareListForm)
                        list = (CustomerMyShareListForm)page.Tag;
                }
                Assert.NotNull(list);
                DataGridView grid = CustomerPickerUi.Get<DataGridView>(list, "dataGridView_CustomerShare");
                bool found = false;
                foreach (DataGridViewRow row in grid.Rows)
                {
                    if ("共享客户".Equals(row.Cells["customer_name"].Value) && "业务员".Equals(row.Cells["to_user_name"].Value))
                        found = true;
                }
                Assert.True(found);
            }
            finally
            {
                CustomerPickerUi.CloseCard(card);
                main.Dispose();
                RunContext.getInstance().application = null;
            }
        }

        [Fact]
        public void MySharesListTakesAShareBack()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9443, "共享客户丙");
            Session.Scalar("insert into customer_share (customer_id, user_id, to_user_id, begin_date, end_date, content) values (9443, 1, 2, NOW(), NOW(), '收回我')");
            CustomerMyShareListForm list = new CustomerMyShareListForm();
            list.Show();
            DataGridView grid = CustomerPickerUi.Get<DataGridView>(list, "dataGridView_CustomerShare");
            int index = -1;
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if ("收回我".Equals(grid.Rows[i].Cells["content"].Value))
                    index = i;
            }
            Assert.True(index >= 0);
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[index].Cells["customer_name"];
            grid.Rows[index].Selected = true;
            Assert.Equal("你确认要收回所选的共享吗？", Ui.Answer(() => CustomerPickerUi.Call(list, "DeleteToolStripMenuItem_Click"), DialogResult.Yes));
            Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from customer_share where customer_id=9443")));
            list.Dispose();
        }

        [Fact]
        public void ShareWithoutColleagueIsRefusedAndThrowingToThePoolDropsShares()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9442, "共享客户乙");
            CustomerShareModifyForm form = new CustomerShareModifyForm(new List<int>() { 9442 });
            form.Show();
            Assert.Equal("请选择共享给哪些同事", Ui.Answer(() => CustomerPickerUi.Get<Button>(form, "buttonSure").PerformClick(), DialogResult.OK));
            form.Dispose();

            Session.Scalar("delete from customer_share where customer_id=9442");
            Session.Scalar("insert into customer_share (customer_id, user_id, to_user_id, content) values (9442, 1, 2, 'x')");
            new com.solvetec.crm.dao.CustomerShareDB().deleteByCustomer(9442);
            Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from customer_share where customer_id=9442")));
        }
    }

    [Collection("program")]
    public class CustomerPickerSmsTests : IDisposable
    {
        public void Dispose()
        {
            CustomerPickerUi.Cleanup();
        }

        [Fact]
        public void MobileSmsWrittenFromTheCardIsStored()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9451, "短信客户");
            Session.Scalar("delete from mobile_send_sms where customer_id=9451");
            CustomerDetailForm2 card = CustomerPickerUi.OpenCard(9451);
            try
            {
                Assert.True(CustomerPickerUi.Drive<MobileSendSmsModifyForm>(
                    () => CustomerPickerUi.Get<Button>(card, "buttonSendSms").PerformClick(),
                    f =>
                    {
                        Assert.Equal("短信客户", CustomerPickerUi.Get<TextBox>(f, "labelCustomerName").Text);
                        CustomerPickerUi.Get<RichTextBox>(f, "MobileSendSmsTextBox_content").Text = new string('好', 150);
                        CustomerPickerUi.Get<Button>(f, "MobileSendSmsButton_Enter").PerformClick();
                    }));
            }
            finally
            {
                CustomerPickerUi.CloseCard(card);
            }
            // 150 characters are stored as three rows of 70, 70 and 10 sharing one bill_sn.
            Assert.Equal(3L, Convert.ToInt64(Session.Scalar("select count(*) from mobile_send_sms where customer_id=9451")));
            Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(distinct bill_sn) from mobile_send_sms where customer_id=9451")));
            Assert.Equal("13900009451", Session.Scalar("select org_telephone from mobile_send_sms where customer_id=9451 limit 1"));
            Assert.Equal("13900009451", Session.Scalar("select telephone from mobile_send_sms where customer_id=9451 limit 1"));
            Assert.Equal(1, Convert.ToInt32(Session.Scalar("select min(is_auth) from mobile_send_sms where customer_id=9451")));
        }

        [Fact]
        public void EmptyContentAndBadNumberAreRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            MobileSendSmsModifyForm form = new MobileSendSmsModifyForm("13800000000");
            form.Show();
            Button send = CustomerPickerUi.Get<Button>(form, "MobileSendSmsButton_Enter");
            Assert.Equal("短信内容不能空", Ui.Answer(() => send.PerformClick(), DialogResult.OK));
            CustomerPickerUi.Get<TextBox>(form, "MobileSendSmsTextBox_org_telephone").Text = "12-34";
            CustomerPickerUi.Get<RichTextBox>(form, "MobileSendSmsTextBox_content").Text = "你好";
            Assert.Equal("手机/电话号码格式不正确，只允许数字，不要写分机号", Ui.Answer(() => send.PerformClick(), DialogResult.OK));
            CustomerPickerUi.Get<TextBox>(form, "MobileSendSmsTextBox_org_telephone").Text = "010-12345678-8001";
            Assert.Equal("手机/电话号码格式不正确，只允许数字，不要写分机号", Ui.Answer(() => send.PerformClick(), DialogResult.OK));
            form.Dispose();
            Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from mobile_send_sms where org_telephone in ('12-34', '010-12345678-8001')")));
        }

        [Fact]
        public void CommonPhraseIsInsertedWithThePlaceholdersFilled()
        {
            Assert.Null(Session.Login("admin", "admin"));
            MobileSendSmsModifyForm form = new MobileSendSmsModifyForm("13800000000");
            form.Show();
            Assert.True(CustomerPickerUi.Drive<CommonSmsSelectForm>(
                () => CustomerPickerUi.Call(form, "linkLabelSelectCommonSms_LinkClicked"),
                f =>
                {
                    DataGridView grid = CustomerPickerUi.Get<DataGridView>(f, "dataGridView_CommonSms");
                    Assert.Equal(2, grid.Rows.Count);
                    grid.CurrentCell = grid.Rows[0].Cells["content"];
                    CustomerPickerUi.Get<Button>(f, "ContactButton_Enter").PerformClick();
                }));
            string text = CustomerPickerUi.Get<RichTextBox>(form, "MobileSendSmsTextBox_content").Text;
            Assert.StartsWith("您好，我是管理员，", text);
            Assert.DoesNotContain("#", text);
            form.Dispose();
        }
    }

    [Collection("program")]
    public class CustomerPickerLiveRoomTests : IDisposable
    {
        public void Dispose()
        {
            CustomerPickerUi.Cleanup();
        }

        [Fact]
        public void LiveRoomIsOpenedFromTheCardAndAFurtherApplicationIsRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerPickerUi.NewCustomer(9461, "直播客户");
            CustomerDetailForm2 card = CustomerPickerUi.OpenCard(9461);
            try
            {
                Assert.True(CustomerPickerUi.Drive<CompanyStatusDirectBroadcastForm>(
                    () => CustomerPickerUi.Get<Button>(card, "buttonDirectBroadcast").PerformClick(),
                    f =>
                    {
                        CustomerPickerUi.Get<DateTimePicker>(f, "dateTimePickerDate").Value = new DateTime(2026, 3, 5);
                        CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
                    }));
                Assert.Equal(1, Convert.ToInt32(Session.Scalar("select is_apply_direct_broadcast from customer where customer_id=9461")));
                Assert.Equal(new DateTime(2026, 3, 5), Convert.ToDateTime(Session.Scalar("select apply_direct_broadcast_date from customer where customer_id=9461")));
                Assert.StartsWith("2026-03-05", CustomerPickerUi.Get<Label>(card, "labelDirectBroadcast").Text);

                string refused = null;
                Assert.True(CustomerPickerUi.Drive<CompanyStatusApplyDirectBroadcastForm>(
                    () => CustomerPickerUi.Get<Button>(card, "buttonApplyDirectBroadcast").PerformClick(),
                    f =>
                    {
                        refused = Ui.Answer(() => CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick(), DialogResult.OK);
                        CustomerPickerUi.Get<Button>(f, "buttonCancel").PerformClick();
                    }));
                Assert.Equal("该客户已开通直播室", refused);
            }
            finally
            {
                CustomerPickerUi.CloseCard(card);
            }
        }
    }
}
