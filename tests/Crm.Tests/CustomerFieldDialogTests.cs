using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using com.solvetec.crm.util;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>The single-field dialogs of the customer card (C7, C8, C9), contracts (C15) and the history list (D27).</summary>
    [Collection("program")]
    public class CustomerFieldDialogTests
    {
        internal static int NewCustomer(string name)
        {
            return Convert.ToInt32(Session.Scalar("insert into customer(customer_name, telephone, current_user_id, reg_date) values('" + name + "', '', 1, now()); select last_insert_id()"));
        }

        internal static string Column(int customer_id, string column)
        {
            return Convert.ToString(Session.Scalar("select " + column + " from customer where customer_id=" + customer_id));
        }

        internal static int HistoryCount(int customer_id)
        {
            return Convert.ToInt32(Session.Scalar("select count(*) from customer_modify_history where customer_id=" + customer_id));
        }

        /// <summary>Shows the dialog, types the text, presses the button; returns the text of any message box.</summary>
        internal static string Enter(Form form, string box, string text, string button)
        {
            form.Show();
            if (box != null)
                form.Controls.Find(box, true)[0].Text = text;
            Button b = (Button)form.Controls.Find(button, true)[0];
            return Ui.Answer(() => b.PerformClick(), DialogResult.OK);
        }

        [Fact]
        public void EmailMsnAndQQAreSavedWithHistory()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int cid = NewCustomer("C7客户");

            Assert.Null(Enter(new CustomerEmailModifyForm(cid, 0), "textBoxCustomerName", "c7@example.com", "buttonEnter"));
            Assert.Null(Enter(new CustomerMsnModifyForm(cid, 0), "textBoxCustomerName", "wx_c7_" + cid, "buttonEnter"));
            Assert.Null(Enter(new CustomerQQModifyForm(cid, 0), "textBoxCustomerName", "123456", "buttonEnter"));

            Assert.Equal("c7@example.com", Column(cid, "email"));
            Assert.Equal("wx_c7_" + cid, Column(cid, "weixin"));
            Assert.Equal("123456", Column(cid, "qq"));
            Assert.Equal(3, HistoryCount(cid));
            Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_modify_history where customer_id=" + cid + " and notes='修改MSN/微信号为:wx_c7_" + cid + "' and user_id=1")));

            // The WeChat dialog opens on the id it saves.
            CustomerMsnModifyForm again = new CustomerMsnModifyForm(cid, 0);
            Assert.Equal("wx_c7_" + cid, again.Controls.Find("textBoxCustomerName", true)[0].Text);
            again.Dispose();
        }

        [Fact]
        public void AccountFundsPlatformAndOpenDateAreSaved()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int cid = NewCustomer("C8客户");

            Assert.Null(Enter(new CustomerProductModifyForm(cid, 0), "textBoxCustomerName", "RA-0008", "buttonEnter"));
            Assert.Null(Enter(new CustomerTotalDealMoneyModifyForm(cid, 0), "textBoxCustomerName", "2500.5", "buttonEnter"));

            CustomerPlatformIdModifyForm platform = new CustomerPlatformIdModifyForm(cid, 0);
            platform.Show();
            ((ComboBox)platform.Controls.Find("comboBoxPlatformId", true)[0]).SelectedValue = 2;
            Assert.Null(Enter(platform, null, null, "buttonEnter"));

            CustomerModifyOpenDateForm open = new CustomerModifyOpenDateForm(cid, 0);
            open.Show();
            ((DateTimePicker)open.Controls.Find("dateTimePickerOpenDate", true)[0]).Value = new DateTime(2024, 3, 5);
            Assert.Null(Enter(open, null, null, "buttonEnter"));

            Assert.Equal("RA-0008", Column(cid, "real_account"));
            Assert.Equal(2500.5, Convert.ToDouble(Session.Scalar("select total_deal_money from customer where customer_id=" + cid)));
            Assert.Equal("2", Column(cid, "platform_id"));
            Assert.Equal("C8客户", Column(cid, "customer_name"));
            Assert.Equal("2024-03-05", Convert.ToDateTime(Session.Scalar("select finance_open_date from customer where customer_id=" + cid)).ToString("yyyy-MM-dd"));
            Assert.Equal(4, HistoryCount(cid));
            Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_modify_history where customer_id=" + cid + " and notes='修改平台为:平台二'")));

            // Opened again, the dialogs start from the saved values.
            CustomerPlatformIdModifyForm platform2 = new CustomerPlatformIdModifyForm(cid, 0);
            platform2.Show();
            Assert.Equal(2, ((ComboBox)platform2.Controls.Find("comboBoxPlatformId", true)[0]).SelectedValue);
            platform2.Dispose();
            CustomerModifyOpenDateForm open2 = new CustomerModifyOpenDateForm(cid, 0);
            Assert.Equal(new DateTime(2024, 3, 5), ((DateTimePicker)open2.Controls.Find("dateTimePickerOpenDate", true)[0]).Value.Date);
            open2.Dispose();
        }

        [Fact]
        public void AgeIsLossAndPositionsComeBackToTheCard()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int cid = NewCustomer("C9客户");
            CustomerDB db = new CustomerDB();

            AgeModifyForm age = new AgeModifyForm("年龄", 0);
            Assert.Null(Enter(age, "textBoxAge", "42", "buttonSure"));
            Assert.Equal(DialogResult.OK, age.DialogResult);
            Assert.Equal(0, db.updateColumn(cid, "AGE", age.getAge()));

            IsLossModifyForm loss = new IsLossModifyForm("");
            Assert.Null(Enter(loss, "textBoxIsLoss", "盈利10%", "buttonSure"));
            Assert.Equal(0, db.updateIsLoss(cid, loss.getSelectValue()));

            PositionsModifyForm positions = new PositionsModifyForm("");
            Assert.Null(Enter(positions, "textBoxPOSITION", "半仓", "buttonSURE"));
            Assert.Equal(0, db.updatePostions(cid, positions.str));

            CustomerInfo customer = new CustomerInfo();
            db.get(cid, customer);
            Assert.Equal(42, customer.age);
            Assert.Equal("盈利10%", customer.is_loss);
            Assert.Equal("半仓", customer.positions);
        }

        [Fact]
        public void ContractIsAddedUnauditedAndCanBeEdited()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int cid = NewCustomer("C15客户");
            UserInfoInfo user = RunContext.getInstance().user;

            StockTradeModifyForm add = new StockTradeModifyForm(cid, user.user_id, user.group_id, false);
            add.Show();
            ((DateTimePicker)add.Controls.Find("dateTimePicker_expire_time", true)[0]).Value = new DateTime(2030, 1, 31, 9, 30, 0);
            add.Controls.Find("StockTradeTextBox_product_name", true)[0].Text = "年度服务";
            Assert.Null(Enter(add, "StockTradeTextBox_money", "3000", "StockTradeButton_Enter"));

            List<StockTradeInfo> list = new List<StockTradeInfo>();
            new StockTradeDB().search(list, user.user_id, cid);
            Assert.Single(list);
            Assert.Equal("年度服务", list[0].product_name);
            Assert.Equal(3000f, list[0].money);
            Assert.Equal(0, list[0].status);
            Assert.Equal("2030-01-31 09:30:00", list[0].expire_time);
            Assert.Equal(user.group_id, list[0].group_id);

            StockTradeModifyForm edit = new StockTradeModifyForm(list[0].id, user.user_id, user.group_id);
            Assert.Equal("年度服务", edit.Controls.Find("StockTradeTextBox_product_name", true)[0].Text);
            Assert.Equal("未审核", edit.Controls.Find("StockTradeTextBox_status", true)[0].Text);
            // a large sum with cents keeps every digit
            Assert.Null(Enter(edit, "StockTradeTextBox_money", "12345678.91", "StockTradeButton_Enter"));
            Assert.Equal(12345678.91, Convert.ToDouble(Session.Scalar("select money from stock_trade where id=" + list[0].id)));
            Assert.Equal(0, Convert.ToInt32(Session.Scalar("select status from stock_trade where id=" + list[0].id)));

            Assert.Equal(0, new StockTradeDB().delete(list[0].id));
            Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from stock_trade where customer_id=" + cid)));
        }

        [Fact]
        public void HistoryListShowsTheRowsWritten()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int cid = NewCustomer("D27客户");
            Enter(new CustomerQQModifyForm(cid, 0), "textBoxCustomerName", "10001", "buttonEnter");
            Enter(new CustomerEmailModifyForm(cid, 0), "textBoxCustomerName", "d27@example.com", "buttonEnter");

            CustomerModifyHistoryListForm form = new CustomerModifyHistoryListForm(cid);
            form.Show();
            DataGridView grid = (DataGridView)form.Controls.Find("dataGridView_CustomerModifyHistory", true)[0];
            int rows = 0;
            foreach (DataGridViewRow row in grid.Rows)
                rows += row.IsNewRow ? 0 : 1;
            Assert.Equal(2, rows);
            Assert.Equal("修改Email为:d27@example.com", grid.Rows[0].Cells["notes"].Value);
            Assert.Equal("修改QQ为:10001", grid.Rows[1].Cells["notes"].Value);
            Assert.Equal("管理员", grid.Rows[0].Cells["user_name"].Value);
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), (string)grid.Rows[0].Cells["pdate"].Value);
            Assert.Equal("修改时间", grid.Columns["pdate"].HeaderText);
            Assert.False(grid.Columns["user_id"].Visible);
            Assert.Equal("修改人", grid.Columns["user_name"].HeaderText);
            form.Dispose();
        }
    }

    /// <summary>Rules the dialogs rest on: refused values keep the dialog open and write nothing.</summary>
    [Collection("program")]
    public class CustomerFieldDialogRuleTests
    {
        [Fact]
        public void DuplicateWeixinIsRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int first = CustomerFieldDialogTests.NewCustomer("微信甲");
            int second = CustomerFieldDialogTests.NewCustomer("微信乙");
            string weixin = "wx_" + first;
            bool unique = Config.WEIXIN_MUST_UNIQUE;
            Config.WEIXIN_MUST_UNIQUE = true;
            try
            {
                Assert.Null(CustomerFieldDialogTests.Enter(new CustomerMsnModifyForm(first, 0), "textBoxCustomerName", weixin, "buttonEnter"));
                CustomerDB db = new CustomerDB();
                Assert.True(db.existWeixin(second, weixin));
                Assert.False(db.existWeixin(first, weixin));

                CustomerMsnModifyForm form = new CustomerMsnModifyForm(second, 0);
                Assert.Equal("微信号不能重复！", CustomerFieldDialogTests.Enter(form, "textBoxCustomerName", weixin, "buttonEnter"));
                Assert.Equal(DialogResult.None, form.DialogResult);
                form.Dispose();
                Assert.Equal("", CustomerFieldDialogTests.Column(second, "weixin"));
                Assert.Equal(0, CustomerFieldDialogTests.HistoryCount(second));
            }
            finally
            {
                Config.WEIXIN_MUST_UNIQUE = unique;
            }
        }

        [Fact]
        public void InvalidNumbersAreRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int cid = CustomerFieldDialogTests.NewCustomer("数值客户");

            CustomerTotalDealMoneyModifyForm money = new CustomerTotalDealMoneyModifyForm(cid, 0);
            Assert.Equal("资金量不能为空！", CustomerFieldDialogTests.Enter(money, "textBoxCustomerName", "", "buttonEnter"));
            Assert.Equal("资金量必须是数值！", CustomerFieldDialogTests.Enter(money, "textBoxCustomerName", "十万", "buttonEnter"));
            Assert.Equal(DialogResult.None, money.DialogResult);
            money.Dispose();
            Assert.Equal(0, CustomerFieldDialogTests.HistoryCount(cid));

            AgeModifyForm age = new AgeModifyForm("股龄", 3);
            Assert.Equal("请输入正确的数值", CustomerFieldDialogTests.Enter(age, "textBoxAge", "150", "buttonSure"));
            Assert.Equal(DialogResult.None, age.DialogResult);
            Assert.Equal(-1, age.getAge());
            age.Dispose();

            PositionsModifyForm positions = new PositionsModifyForm("满仓");
            Assert.Equal("请输入仓位情况", CustomerFieldDialogTests.Enter(positions, "textBoxPOSITION", "  ", "buttonSURE"));
            Assert.Equal("", positions.str);
            positions.Dispose();
        }

        [Fact]
        public void ContractWithBadMoneyOrUnknownCustomerIsNotSaved()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int cid = CustomerFieldDialogTests.NewCustomer("合同客户");

            StockTradeModifyForm form = new StockTradeModifyForm(cid, 1, 1, false);
            Assert.Equal("输入的金额有误", CustomerFieldDialogTests.Enter(form, "StockTradeTextBox_money", "abc", "StockTradeButton_Enter"));
            Assert.True(form.Visible);
            form.Dispose();

            StockTradeModifyForm unknown = new StockTradeModifyForm(999999, 1, 1, false);
            Assert.Equal("输入的客户ID不存在", CustomerFieldDialogTests.Enter(unknown, "StockTradeTextBox_money", "100", "StockTradeButton_Enter"));
            unknown.Dispose();
            Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from stock_trade where customer_id in (" + cid + ", 999999)")));
        }
    }
}
