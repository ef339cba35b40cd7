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
    /// <summary>Shared steps of the customer dialog tests: a fresh customer row and pressing a dialog's button.</summary>
    static class CustomerDialog
    {
        /// <summary>Inserts a customer of the admin user and returns its id.</summary>
        public static int NewCustomer(string name, string telephone)
        {
            return Convert.ToInt32(Session.Scalar("insert into customer (customer_name, sex, telephone, province_id, city_id, property_id, status, source_id, current_user_id, first_user_id, group_id, reg_date) values ('"
                + name + "', 0, '" + telephone + "', 1, 477, 1, 1, 1, 1, 1, 1, now()); select last_insert_id()"));
        }

        public static string Column(int customer_id, string column)
        {
            object o = Session.Scalar("select " + column + " from customer where customer_id=" + customer_id);
            return (o == null || o is DBNull) ? "" : o.ToString();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Shows the dialog, presses the button and answers any message box; returns the box text or null.</summary>
        public static string Press(Form form, string button)
        {
            form.Show();
            Button b = Find<Button>(form, button);
            return Ui.Answer(() => b.PerformClick(), DialogResult.OK);
        }

        /// <summary>A unique 11-digit mobile number.</summary>
        public static string NewMobile()
        {
            return "139" + (DateTime.Now.Ticks % 100000000).ToString("D8");
        }
    }

    [Collection("program")]
    public class CustomerDialogFieldEditTests
    {
        [Fact]
        public void NameEditChangesTheRowAndWritesHistory()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("改名前", CustomerDialog.NewMobile());
            CustomerNameModifyForm form = new CustomerNameModifyForm(id, 0);
            Assert.Equal("改名前", CustomerDialog.Find<TextBox>(form, "textBoxCustomerName").Text);
            CustomerDialog.Find<TextBox>(form, "textBoxCustomerName").Text = "改名后";
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("改名后", CustomerDialog.Column(id, "customer_name"));
            Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_modify_history where customer_id=" + id + " and notes like '%改名后%'")));
        }

        [Fact]
        public void EmptyNameIsRefusedAndNothingChanges()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("不改", CustomerDialog.NewMobile());
            CustomerNameModifyForm form = new CustomerNameModifyForm(id, 0);
            CustomerDialog.Find<TextBox>(form, "textBoxCustomerName").Text = "  ";
            Assert.Equal("客户名不能为空", CustomerDialog.Press(form, "buttonEnter"));
            Assert.True(form.Visible);
            form.Close();
            Assert.Equal("不改", CustomerDialog.Column(id, "customer_name"));
        }

        [Fact]
        public void CityEditStoresProvinceAndCity()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("城市", CustomerDialog.NewMobile());
            CustomerCityModifyForm form = new CustomerCityModifyForm(id, 0);
            form.Show();
            Assert.Equal(477, Convert.ToInt32(CustomerDialog.Find<ComboBox>(form, "comboBoxCity").SelectedValue));
            CustomerDialog.Find<ComboBox>(form, "comboBoxProvince").SelectedValue = 9;
            CustomerDialog.Find<ComboBox>(form, "comboBoxCity").SelectedValue = 479;
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal("9", CustomerDialog.Column(id, "province_id"));
            Assert.Equal("479", CustomerDialog.Column(id, "city_id"));
        }

        [Fact]
        public void SexEditStoresTheChosenSex()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("性别", CustomerDialog.NewMobile());
            CustomerSexModifyForm form = new CustomerSexModifyForm(id, 0);
            Assert.True(CustomerDialog.Find<RadioButton>(form, "radioButtonMale").Checked);
            CustomerDialog.Find<RadioButton>(form, "radioButtonFemale").Checked = true;
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal("1", CustomerDialog.Column(id, "sex"));
        }

        [Fact]
        public void SourceEditChangesOneCustomerOrTheSelection()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("来源", CustomerDialog.NewMobile());
            CustomerResourceModifyForm form = new CustomerResourceModifyForm(id, 0);
            form.Show();
            CustomerDialog.Find<ComboBox>(form, "comboBoxSource").SelectedValue = 2;
            CustomerDialog.Find<ComboBox>(form, "comboBoxChildSource").SelectedValue = 1;
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal("2", CustomerDialog.Column(id, "source_id"));
            Assert.Equal("1", CustomerDialog.Column(id, "child_source_id"));

            int a = CustomerDialog.NewCustomer("批量一", CustomerDialog.NewMobile());
            int b = CustomerDialog.NewCustomer("批量二", CustomerDialog.NewMobile() + "1");
            CustomerResourceModifyForm batch = new CustomerResourceModifyForm(new List<int>() { a, b }, 0);
            batch.Show();
            CustomerDialog.Find<ComboBox>(batch, "comboBoxSource").SelectedValue = 3;
            Assert.Null(CustomerDialog.Press(batch, "buttonEnter"));
            Assert.Equal("3", CustomerDialog.Column(a, "source_id"));
            Assert.Equal("3", CustomerDialog.Column(b, "source_id"));
        }

        [Fact]
        public void SourceIsRequired()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("来源必填", CustomerDialog.NewMobile());
            CustomerResourceModifyForm form = new CustomerResourceModifyForm(id, 0);
            form.Show();
            CustomerDialog.Find<ComboBox>(form, "comboBoxSource").SelectedValue = 0;
            Assert.Equal("请选择客户来源", CustomerDialog.Press(form, "buttonEnter"));
            form.Close();
            Assert.Equal("1", CustomerDialog.Column(id, "source_id"));
        }

        [Fact]
        public void AddressIdCardAndStatusEditsChangeTheRow()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("地址", CustomerDialog.NewMobile());

            CustomerAddressModifyForm addr = new CustomerAddressModifyForm(id, 0);
            CustomerDialog.Find<TextBox>(addr, "textBoxAddr").Text = "北京市海淀区一号";
            Assert.Null(CustomerDialog.Press(addr, "buttonEnter"));
            Assert.Equal("北京市海淀区一号", CustomerDialog.Column(id, "addr"));

            CustomerModifyPostForm post = new CustomerModifyPostForm(id, 0);
            CustomerDialog.Find<TextBox>(post, "textBoxIdCard").Text = "110101199001011234";
            Assert.Null(CustomerDialog.Press(post, "buttonEnter"));
            Assert.Equal("110101199001011234", CustomerDialog.Column(id, "id_card"));

            CustomerStatusChangeForm status = new CustomerStatusChangeForm(id, 0);
            status.Show();
            CustomerDialog.Find<ComboBox>(status, "comboBoxStatus").SelectedValue = 3;
            Assert.Null(CustomerDialog.Press(status, "buttonEnter"));
            Assert.Equal("3", CustomerDialog.Column(id, "status"));
        }
    }

    [Collection("program")]
    public class CustomerDialogModifyTests
    {
        [Fact]
        public void AddModeCreatesACustomerOwnedByTheUser()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tel = CustomerDialog.NewMobile();
            CustomerModifyForm form = new CustomerModifyForm();
            form.Show();
            CustomerDialog.Find<TextBox>(form, "textBoxCustomerName").Text = "新客户";
            CustomerDialog.Find<TextBox>(form, "textBoxTelephone").Text = tel;
            CustomerDialog.Find<ComboBox>(form, "comboBoxSex").SelectedValue = 1;
            CustomerDialog.Find<ComboBox>(form, "comboBoxProvince").SelectedValue = 19;
            CustomerDialog.Find<ComboBox>(form, "comboBoxCity").SelectedValue = 500;
            CustomerDialog.Find<ComboBox>(form, "comboBoxProperty").SelectedValue = 1;
            CustomerDialog.Find<ComboBox>(form, "comboBoxChildProperty").SelectedValue = 2;
            CustomerDialog.Find<TextBox>(form, "textBoxQQ").Text = "12345";
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            int id = Convert.ToInt32(Session.Scalar("select customer_id from customer where telephone='" + tel + "'"));
            Assert.Equal("新客户", CustomerDialog.Column(id, "customer_name"));
            Assert.Equal("1", CustomerDialog.Column(id, "sex"));
            Assert.Equal("500", CustomerDialog.Column(id, "city_id"));
            Assert.Equal("2", CustomerDialog.Column(id, "ad_tel_id"));
            Assert.Equal("12345", CustomerDialog.Column(id, "qq"));
            Assert.Equal(RunContext.getInstance().user.user_id.ToString(), CustomerDialog.Column(id, "current_user_id"));
        }

        [Fact]
        public void TelephoneModePrefillsTheNumber()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tel = CustomerDialog.NewMobile();
            CustomerModifyForm form = new CustomerModifyForm(tel);
            Assert.Equal(tel, CustomerDialog.Find<TextBox>(form, "textBoxTelephone").Text);
            CustomerDialog.Find<TextBox>(form, "textBoxCustomerName").Text = "来电客户";
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer where telephone='" + tel + "' and customer_name='来电客户'")));
        }

        [Fact]
        public void EditModeRewritesTheRecord()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("修改前", CustomerDialog.NewMobile());
            CustomerModifyForm form = new CustomerModifyForm(id);
            form.Show();
            Assert.Equal("修改前", CustomerDialog.Find<TextBox>(form, "textBoxCustomerName").Text);
            CustomerDialog.Find<TextBox>(form, "textBoxCustomerName").Text = "修改后";
            CustomerDialog.Find<TextBox>(form, "textBoxEmail").Text = "a@b.cn";
            CustomerDialog.Find<ComboBox>(form, "comboBoxProperty").SelectedValue = 3;
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal("修改后", CustomerDialog.Column(id, "customer_name"));
            Assert.Equal("a@b.cn", CustomerDialog.Column(id, "email"));
            Assert.Equal("3", CustomerDialog.Column(id, "property_id"));
            Assert.NotEqual("", CustomerDialog.Column(id, "last_modify_property_date"));
        }

        [Fact]
        public void EmptyNameAndDuplicatePhoneAreRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tel = CustomerDialog.NewMobile();
            CustomerDialog.NewCustomer("已有号码", tel);
            long before = Convert.ToInt64(Session.Scalar("select count(*) from customer"));

            CustomerModifyForm noName = new CustomerModifyForm(CustomerDialog.NewMobile() + "9");
            Assert.Equal("客户名不能为空", CustomerDialog.Press(noName, "buttonEnter"));
            noName.Close();

            bool unique = Config.TELPHONE_MUST_UNIQUE;
            Config.TELPHONE_MUST_UNIQUE = true;
            try
            {
                CustomerModifyForm dup = new CustomerModifyForm(tel);
                CustomerDialog.Find<TextBox>(dup, "textBoxCustomerName").Text = "重复";
                Assert.Equal("电话号码" + tel + "已经存在，不能重复录入", CustomerDialog.Press(dup, "buttonEnter"));
                dup.Close();
            }
            finally
            {
                Config.TELPHONE_MUST_UNIQUE = unique;
            }
            Assert.Equal(before, Convert.ToInt64(Session.Scalar("select count(*) from customer")));
        }
    }

    [Collection("program")]
    public class CustomerDialogTeleTests
    {
        [Fact]
        public void ExtraPhoneGoesToTheFirstEmptySlot()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("多号码", CustomerDialog.NewMobile());
            string second = CustomerDialog.NewMobile() + "2";
            CustomerTeleAddForm form = new CustomerTeleAddForm(id);
            CustomerDialog.Find<TextBox>(form, "textBoxTelephone").Text = second;
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal(second, CustomerDialog.Column(id, "second_tele"));

            string third = CustomerDialog.NewMobile() + "3";
            CustomerTeleAddForm form3 = new CustomerTeleAddForm(id);
            CustomerDialog.Find<TextBox>(form3, "textBoxTelephone").Text = third;
            Assert.Null(CustomerDialog.Press(form3, "buttonEnter"));
            Assert.Equal(third, CustomerDialog.Column(id, "third_tele"));

            CustomerTeleAddForm full = new CustomerTeleAddForm(id);
            CustomerDialog.Find<TextBox>(full, "textBoxTelephone").Text = "01012345678";
            Assert.Equal("该客户已经有三个电话号码，不能再添加", CustomerDialog.Press(full, "buttonEnter"));
            full.Close();
        }

        [Fact]
        public void PhoneOfAnotherCustomerIsRefusedWhenPhonesAreUnique()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tel = CustomerDialog.NewMobile();
            CustomerDialog.NewCustomer("号码主人", tel);
            int id = CustomerDialog.NewCustomer("另一位", CustomerDialog.NewMobile() + "4");
            bool unique = Config.TELPHONE_MUST_UNIQUE;
            Config.TELPHONE_MUST_UNIQUE = true;
            try
            {
                CustomerTeleAddForm form = new CustomerTeleAddForm(id);
                CustomerDialog.Find<TextBox>(form, "textBoxTelephone").Text = tel;
                Assert.Equal("电话号码" + tel + "已经是其他客户的号码", CustomerDialog.Press(form, "buttonEnter"));
                form.Close();
                CustomerTeleAddForm letters = new CustomerTeleAddForm(id);
                CustomerDialog.Find<TextBox>(letters, "textBoxTelephone").Text = "abc";
                Assert.Equal("电话号码只能是数字", CustomerDialog.Press(letters, "buttonEnter"));
                letters.Close();
            }
            finally
            {
                Config.TELPHONE_MUST_UNIQUE = unique;
            }
            Assert.Equal("", CustomerDialog.Column(id, "second_tele"));
        }
    }

    [Collection("program")]
    public class CustomerDialogRecordTests
    {
        [Fact]
        public void ServiceRecordIsAddedForTheCustomer()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("服务", CustomerDialog.NewMobile());
            CustomerServiceModifyForm empty = new CustomerServiceModifyForm(id);
            Assert.Equal("标题不能为空", CustomerDialog.Press(empty, "buttonEnter"));
            empty.Close();

            CustomerServiceModifyForm form = new CustomerServiceModifyForm(id);
            CustomerDialog.Find<TextBox>(form, "textBoxTitle").Text = "上门安装";
            CustomerDialog.Find<RichTextBox>(form, "richTextBoxContent").Text = "安装完成";
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal("安装完成", Session.Scalar("select content from customer_service where customer_id=" + id + " and title='上门安装'"));
            Assert.Equal(RunContext.getInstance().user.user_id, Convert.ToInt32(Session.Scalar("select user_id from customer_service where customer_id=" + id)));
        }

        [Fact]
        public void NextContactDateIsStored()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("下次联系", CustomerDialog.NewMobile());
            CustomerNextContactDateSetForm form = new CustomerNextContactDateSetForm(id);
            DateTime next = DateTime.Today.AddDays(3).AddHours(10);
            CustomerDialog.Find<DateTimePicker>(form, "dateTimePickerNext").Value = next;
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal(next, Convert.ToDateTime(Session.Scalar("select next_contact_date from customer where customer_id=" + id)));

            CustomerNextContactDateSetForm past = new CustomerNextContactDateSetForm(id);
            CustomerDialog.Find<DateTimePicker>(past, "dateTimePickerNext").Value = DateTime.Now.AddDays(-1);
            Assert.Equal("下次联系时间不能早于现在", CustomerDialog.Press(past, "buttonEnter"));
            past.Close();
        }

        [Fact]
        public void AlertIsSetForEachSelectedCustomer()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int a = CustomerDialog.NewCustomer("提醒一", CustomerDialog.NewMobile());
            int b = CustomerDialog.NewCustomer("提醒二", CustomerDialog.NewMobile() + "5");
            AlertModifyForm one = new AlertModifyForm(new List<int>() { a }, 2, "提醒一");
            Assert.Equal("联系客户提醒一", CustomerDialog.Find<RichTextBox>(one, "richTextBoxContent").Text);
            Assert.Null(CustomerDialog.Press(one, "buttonEnter"));
            Assert.Equal("联系客户提醒一", Session.Scalar("select content from alert where customer_id=" + a + " and kind=2"));

            AlertModifyForm batch = new AlertModifyForm(new List<int>() { a, b }, 0, "");
            Assert.Equal("提醒内容不能为空", CustomerDialog.Press(batch, "buttonEnter"));
            CustomerDialog.Find<RichTextBox>(batch, "richTextBoxContent").Text = "回访";
            Assert.Null(CustomerDialog.Press(batch, "buttonEnter"));
            Assert.Equal(2L, Convert.ToInt64(Session.Scalar("select count(*) from alert where content='回访' and customer_id in (" + a + "," + b + ")")));
        }

        [Fact]
        public void CallIsRecommendedOnce()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("推荐", CustomerDialog.NewMobile());
            int tel_id = Convert.ToInt32(Session.Scalar("insert into call_telphone (customer_id, user_id, group_id, from_telephone, to_telephone, direction, call_date) values ("
                + id + ", 2, 1, '13800000000', '8000', 0, now()); select last_insert_id()"));
            CallTelephoneRecommendModifyForm form = new CallTelephoneRecommendModifyForm(tel_id);
            form.Show();
            CustomerDialog.Find<ComboBox>(form, "comboBoxKind").SelectedValue = 1;
            CustomerDialog.Find<TextBox>(form, "textBoxNotes").Text = "好录音";
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal(id, Convert.ToInt32(Session.Scalar("select customer_id from call_telephone_recommend where tel_id=" + tel_id + " and notes='好录音' and user_id=2")));

            CallTelephoneRecommendModifyForm again = new CallTelephoneRecommendModifyForm(tel_id);
            again.Show();
            CustomerDialog.Find<ComboBox>(again, "comboBoxKind").SelectedValue = 1;
            Assert.Equal("这个通话录音已经推荐过了", CustomerDialog.Press(again, "buttonEnter"));
            again.Close();
        }

        [Fact]
        public void RecommendedCallsAreFoundByNotesKindAndUserAndCanBeRemoved()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("推荐查询", CustomerDialog.NewMobile());
            int tel_id = Convert.ToInt32(Session.Scalar("insert into call_telphone (customer_id, user_id, group_id, from_telephone, to_telephone, direction, call_date) values ("
                + id + ", 2, 1, '13800000001', '8000', 0, now()); select last_insert_id()"));
            CallTelephoneRecommendModifyForm form = new CallTelephoneRecommendModifyForm(tel_id);
            form.Show();
            CustomerDialog.Find<ComboBox>(form, "comboBoxKind").SelectedValue = 2;
            CustomerDialog.Find<TextBox>(form, "textBoxNotes").Text = "查询用录音" + tel_id;
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));

            com.solvetec.crm.dao.CallTelephoneRecommendDB db = new com.solvetec.crm.dao.CallTelephoneRecommendDB();
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            Assert.Equal(1, db.searchCount("查询用录音" + tel_id, today, today, new List<int>() { 1 }, 2, 2));
            Assert.Equal(0, db.searchCount("查询用录音" + tel_id, null, null, new List<int>(), 2, 1));
            Assert.Equal(0, db.searchCount("查询用录音" + tel_id, null, null, new List<int>(), 1, 0));
            List<com.solvetec.crm.bean.CallTelephoneRecommendInfo> list = new List<com.solvetec.crm.bean.CallTelephoneRecommendInfo>();
            db.search("查询用录音" + tel_id, null, null, new List<int>(), -1, 0, list, 20, 0);
            Assert.Single(list);
            Assert.Equal("推荐查询", list[0].customer_name);
            Assert.Equal(0, db.delete(list[0].recommend_id));
            Assert.Equal(0, db.searchCount("查询用录音" + tel_id, null, null, null, -1, 0));
        }
    }

    [Collection("program")]
    public class CustomerDialogTalkbackTests
    {
        [Fact]
        public void FollowUpNoteIsAddedAndContactDatesSet()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("跟进", CustomerDialog.NewMobile());
            CustomerTalkbackModifyForm form = new CustomerTalkbackModifyForm(id);
            Assert.Equal("沟通记录:跟进", form.Text);
            CustomerDialog.Find<RichTextBox>(form, "CustomerTalkbackTextBox_talk_content").Text = "客户有意向";
            Assert.Null(CustomerDialog.Press(form, "CustomerTalkbackButton_Enter"));
            Assert.Equal(1L, Convert.ToInt64(Session.Scalar("select count(*) from customer_talkback where customer_id=" + id + " and talk_content='客户有意向' and talkback_date is not null")));
            Assert.NotEqual("", CustomerDialog.Column(id, "first_contact_date"));
            Assert.NotEqual("", CustomerDialog.Column(id, "last_contact_date"));
        }

        [Fact]
        public void EmptyNoteAndPhoneInNoteAreRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("空记录", CustomerDialog.NewMobile());
            CustomerTalkbackModifyForm form = new CustomerTalkbackModifyForm(id);
            Assert.Equal("谈话内容不能为空！", CustomerDialog.Press(form, "CustomerTalkbackButton_Enter"));
            bool allow = Config.TALKBACK_ALLOW_TELEPONE;
            Config.TALKBACK_ALLOW_TELEPONE = false;
            try
            {
                CustomerDialog.Find<RichTextBox>(form, "CustomerTalkbackTextBox_talk_content").Text = "打13800138000";
                Assert.Equal("沟通记录中不允许输入电话号码！", CustomerDialog.Press(form, "CustomerTalkbackButton_Enter"));
            }
            finally
            {
                Config.TALKBACK_ALLOW_TELEPONE = allow;
            }
            form.Close();
            Assert.Equal(0L, Convert.ToInt64(Session.Scalar("select count(*) from customer_talkback where customer_id=" + id)));
        }

        [Fact]
        public void OwnNoteCanBeEditedInTheDetail()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("详情", CustomerDialog.NewMobile());
            int talk_id = Convert.ToInt32(Session.Scalar("insert into customer_talkback (customer_id, user_id, group_id, talk_content, talkback_date, contact_number) values ("
                + id + ", " + RunContext.getInstance().user.user_id + ", 1, '原内容', now(), ''); select last_insert_id()"));
            CustomerTalkbackDetailForm form = new CustomerTalkbackDetailForm(talk_id);
            Assert.Equal("详情", CustomerDialog.Find<Label>(form, "labelCustomerName").Text);
            CustomerDialog.Find<RichTextBox>(form, "richTextBoxContent").Text = "新内容";
            Assert.Null(CustomerDialog.Press(form, "buttonEnter"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("新内容", Session.Scalar("select talk_content from customer_talkback where talk_id=" + talk_id));
        }

        [Fact]
        public void ScriptSearchFindsKnowledgeAndShowsIt()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int kind = Convert.ToInt32(Session.Scalar("insert into telephone_knowledge_kind (parent_id, kind_name) values (0, '开场'); select last_insert_id()"));
            int know = Convert.ToInt32(Session.Scalar("insert into telephone_knowledge (title, answer, pdate, kind_id, user_id) values ('客户说没时间', '那我晚点再打给您', now(), "
                + kind + ", 1); select last_insert_id()"));
            int id = CustomerDialog.NewCustomer("话术", CustomerDialog.NewMobile());
            CustomerTalkbackModifyForm form = new CustomerTalkbackModifyForm(id);
            form.Show();
            Assert.Equal(1, new com.solvetec.crm.dao.TelephoneKnowledgeDB().searchCount(kind, "没时间"));
            // the 话术参照 link opens the search panel
            typeof(CustomerTalkbackModifyForm).GetMethod("linkLabelKnowledge_LinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(form, new object[] { null, null });
            CustomerDialog.Find<TextBox>(form, "searchBox").Text = "没时间";
            CustomerDialog.Find<ComboBox>(form, "comboBoxDocKind").SelectedValue = kind;
            CustomerDialog.Find<Button>(form, "searchButton").PerformClick();
            DataGridView grid = CustomerDialog.Find<DataGridView>(form, "dataGridView_TelephoneKnowledge");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("那我晚点再打给您", grid.Rows[0].Cells["answer"].Value);
            form.Close();

            TelephoneKnowledgeDetailForm detail = new TelephoneKnowledgeDetailForm(know);
            Assert.Equal("客户说没时间", CustomerDialog.Find<TextBox>(detail, "textBoxTitle").Text);
            Assert.Equal("那我晚点再打给您", CustomerDialog.Find<RichTextBox>(detail, "richTextBoxAnswer").Text);
        }
    }

    [Collection("program")]
    public class CustomerDialogDailTests
    {
        [Fact]
        public void DailSendsTheCustomersNumberToTheEventServer()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tel = CustomerDialog.NewMobile();
            int id = CustomerDialog.NewCustomer("拨号", tel);
            string dir = Path.Combine(Path.GetTempPath(), "crm-dail");
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "\\Config.cfg", "host=127.0.0.1\nport=9873\n");
            LoginServlet.getInstance().CurrentDirectory = dir;
            Process server = Session.StartStub("crm-server", "9873 9874");
            bool add_zero = Config.OUTSIDE_MOBILE_ADD_ZERO;
            try
            {
                Assert.StartsWith("crm-server listening", server.StandardOutput.ReadLine());
                RunContext.getInstance().reconnect();
                RunContext.getInstance().user_cannel_id_one = 3;
                Config.OUTSIDE_MOBILE_ADD_ZERO = false;
                DailForm form = new DailForm(id);
                Assert.Null(CustomerDialog.Press(form, "buttonDail"));
                // the stand-in is killed if the frame never comes, so the read below ends
                System.Threading.Timer guard = new System.Threading.Timer(delegate { try { server.Kill(); } catch (Exception) { } }, null, 15000, System.Threading.Timeout.Infinite);
                string line;
                do
                {
                    line = server.StandardOutput.ReadLine();
                } while (line != null && !line.StartsWith("frame 1001"));
                guard.Dispose();
                Assert.StartsWith("frame 1001", line);
                Assert.Contains("telephone=\"" + tel + "\"", line);
                Assert.Contains("customer_id=" + id, line);
                Assert.Contains("channel_id=3", line);
                Assert.Equal("1", CustomerDialog.Column(id, "call_out_times"));
            }
            finally
            {
                Config.OUTSIDE_MOBILE_ADD_ZERO = add_zero;
                RunContext.getInstance().user_cannel_id_one = -1;
                try { server.Kill(); } catch (Exception) { }
                LoginServlet.getInstance().CurrentDirectory = null;
            }
        }

        [Fact]
        public void DailWithoutABoundLineIsRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int id = CustomerDialog.NewCustomer("无线路", CustomerDialog.NewMobile());
            RunContext.getInstance().user_cannel_id_one = -1;
            RunContext.getInstance().user_cannel_id_two = -1;
            DailForm form = new DailForm(id, "01087654321");
            form.Show();
            Assert.Equal("01087654321", CustomerDialog.Find<ComboBox>(form, "comboBoxTelephone").SelectedValue);
            Assert.Equal("您的登陆IP没有相应的电话绑定，您暂时不能拨打电话，请联系管理员", CustomerDialog.Press(form, "buttonDail"));
            form.Close();
            Assert.Equal("0", CustomerDialog.Column(id, "call_out_times"));
        }
    }
}
