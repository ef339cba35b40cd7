using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.bean;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>
    /// The statistic screens. Rows are seeded with names starting "H8" and
    /// removed afterwards; every count is checked against the same count taken straight from the database.
    /// </summary>
    public static class Stat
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

        public static void Click(Form form)
        {
            ((Button)form.Controls.Find("searchButton", true)[0]).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs an action that opens a save dialog and answers it with the given path (Mono's dialog:
        /// the editable combo is the file name, then "Save").
        /// </summary>
        public static void SaveAs(Action action, string path)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                List<Form> open = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    open.Add(f);
                foreach (Form f in open)
                {
                    if (!f.Visible || !f.Modal || !(f.GetType().FullName.StartsWith("System.Windows.Forms")))
                        continue;
                    Button save = null;
                    foreach (Control c in f.Controls)
                    {
                        if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                            c.Text = path;
                        if (c is Button && c.Text == "Save")
                            save = (Button)c;
                    }
                    if (save != null)
                    {
                        timer.Stop();
                        save.PerformClick();
                    }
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
        }

        public static NPOI.SS.UserModel.ISheet ReadXls(string path)
        {
            using (System.IO.FileStream file = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                return new NPOI.HSSF.UserModel.HSSFWorkbook(file).GetSheetAt(0);
        }

        public static int Count(string sql)
        {
            return Convert.ToInt32(Session.Scalar(sql));
        }

        public static void Clean()
        {
            Session.Scalar("delete from customer where customer_name like 'H8%'");
            Session.Scalar("delete from stock_trade where product_name like 'H8%'");
            Session.Scalar("delete from weixin_rcontact where nick_name like 'H8%'");
            Session.Scalar("delete from wx_add_quest_history where nick_name like 'H8%'");
        }

        public static void AddCustomer(string name, int user_id, int property_id, int status, int is_weixin, string reg_date, string alloc_date, int contact_count, string last_contact_date)
        {
            Session.Scalar("insert into customer(customer_name,current_user_id,group_id,property_id,status,is_weixin,reg_date,alloc_date,contact_count,last_contact_date) values('"
                + name + "'," + user_id + ",1," + property_id + "," + status + "," + is_weixin + "," + reg_date + "," + alloc_date + "," + contact_count + "," + last_contact_date + ")");
        }

        public static void AddRcontact(string nick, string owner_uin, string create_time)
        {
            Session.Scalar("insert into weixin_rcontact(owner_uin,user_name,nick_name,user_id,group_id,rcontact_type,create_time) values('"
                + owner_uin + "','wxid_" + nick.GetHashCode() + "','" + nick + "',1,1,1," + create_time + ")");
        }
    }

    [Collection("program")]
    public class StatisticsAmountTests : IDisposable
    {
        public StatisticsAmountTests()
        {
            Stat.Clean();
        }

        public void Dispose()
        {
            Stat.Clean();
        }

        [Fact]
        public void StatisticsAmountCountsPerEmployeeByCategoryAndStatus()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Stat.AddCustomer("H8甲", 1, 1, 2, 1, "NOW()", "NOW()", 0, "NULL");
            Stat.AddCustomer("H8乙", 1, 1, 3, 0, "NOW()", "NOW()", 0, "NULL");
            Stat.AddCustomer("H8丙", 1, 0, 0, 0, "NOW()", "NOW()", 0, "NULL");
            Session.Scalar("insert into stock_trade(product_name,contracted_time,money,user_id,group_id) values('H8产品',NOW(),1000.5,1,1)");

            CustomerAmountStatForm form = Stat.Show(() => new CustomerAmountStatForm());
            ((CheckBox)form.Controls.Find("checkBoxLimitDate", true)[0]).Checked = false;
            Stat.Click(form);

            List<CustomerPropertyAmountStat> list = Stat.Field<List<CustomerPropertyAmountStat>>(form, "list");
            CustomerPropertyAmountStat admin = list.Find(x => x.user_id == 1 && x.user_name != "-合计-");
            Assert.NotNull(admin);
            Assert.Equal(Stat.Count("select count(*) from customer where current_user_id=1"), admin.total_amount);
            Assert.Equal(Stat.Count("select count(*) from customer where current_user_id=1 and property_id=1"), admin.amount_1);
            Assert.Equal(Stat.Count("select count(*) from customer where current_user_id=1 and property_id=0"), admin.amount_no);
            Assert.Equal(Stat.Count("select count(*) from customer where current_user_id=1 and is_weixin=1"), admin.customerWeiXinNumber);
            Assert.True(admin.money >= 1000.5);
            Assert.Equal("-合计-", list[list.Count - 1].user_name);
            Assert.True(list[list.Count - 1].total_amount >= admin.total_amount);

            // 按客户状态统计：一列一个状态，状态未设置的计入“未知分类”
            ComboBox kind = (ComboBox)form.Controls.Find("comboBoxStatData", true)[0];
            kind.SelectedValue = 1;
            Stat.Click(form);
            DataGridView grid = (DataGridView)form.Controls.Find("dataGridView_Customer", true)[0];
            DataGridViewRow row = null;
            foreach (DataGridViewRow r in grid.Rows)
                if ("管理员".Equals(r.Cells[1].Value))
                    row = r;
            Assert.NotNull(row);
            Assert.Equal(Stat.Count("select count(*) from customer where current_user_id=1").ToString(), row.Cells["总数"].Value);
            Assert.Equal(Stat.Count("select count(*) from customer where current_user_id=1 and status=2").ToString(), row.Cells["跟进中"].Value);
            Assert.Equal(Stat.Count("select count(*) from customer where current_user_id=1 and status<=0").ToString(), row.Cells["未知分类"].Value);
            form.Dispose();
        }

        [Fact]
        public void StatisticsAmountExportNeedsPrivilegeAndDateLimitCounts()
        {
            Assert.Null(Session.Login("sales", "sales"));
            CustomerAmountStatForm form = new CustomerAmountStatForm();
            Assert.False(Stat.Field<ToolStripButton>(form, "toolStripButtonExport").Available);
            form.Dispose();

            Assert.Null(Session.Login("admin", "admin"));
            Stat.AddCustomer("H8旧", 1, 1, 2, 0, "NOW()", "'2001-05-05'", 0, "NULL");
            Stat.AddCustomer("H8新", 1, 1, 2, 0, "NOW()", "NOW()", 0, "NULL");
            form = Stat.Show(() => new CustomerAmountStatForm());
            Assert.True(Stat.Field<ToolStripButton>(form, "toolStripButtonExport").Available);
            ((CheckBox)form.Controls.Find("checkBoxLimitDate", true)[0]).Checked = true;
            Stat.Field<DateTimePicker>(form, "dateTimeBegin").Value = DateTime.Today.AddDays(-1);
            Stat.Field<DateTimePicker>(form, "dateTimeEnd").Value = DateTime.Today;
            Stat.Click(form);
            CustomerPropertyAmountStat admin = Stat.Field<List<CustomerPropertyAmountStat>>(form, "list").Find(x => x.user_id == 1 && x.user_name != "-合计-");
            Assert.Equal(Stat.Count("select count(*) from customer where current_user_id=1 and alloc_date>=CURDATE()-INTERVAL 1 DAY"), admin.total_amount);

            // 导出：表头加每个员工一行，再加合计行
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "h8_amount.xls");
            System.IO.File.Delete(path);
            Stat.SaveAs(() => Stat.Field<ToolStripButton>(form, "toolStripButtonExport").PerformClick(), path);
            NPOI.SS.UserModel.ISheet sheet = Stat.ReadXls(path);
            List<CustomerPropertyAmountStat> list = Stat.Field<List<CustomerPropertyAmountStat>>(form, "list");
            Assert.Equal(list.Count, sheet.LastRowNum);
            bool found = false;
            for (int i = 1; i <= sheet.LastRowNum; i++)
            {
                NPOI.SS.UserModel.IRow row = sheet.GetRow(i);
                for (int j = 0; j < row.LastCellNum; j++)
                    if (row.GetCell(j) != null && row.GetCell(j).ToString() == "管理员")
                        found = true;
            }
            Assert.True(found);
            form.Dispose();
        }
    }

    [Collection("program")]
    public class StatisticsCustomerTests : IDisposable
    {
        public StatisticsCustomerTests()
        {
            Stat.Clean();
        }

        public void Dispose()
        {
            Stat.Clean();
        }

        [Fact]
        public void StatisticsContactShowsContactsAndDaysWithoutContact()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Stat.AddCustomer("H8联系", 1, 1, 2, 0, "NOW()", "NOW()", 3, "NOW() - INTERVAL 5 DAY");
            Stat.AddCustomer("H8未联系", 1, 1, 2, 0, "NOW()", "NOW()", 0, "NULL");
            CustomerContactStatForm form = Stat.Show(() => new CustomerContactStatForm());
            Stat.Field<DateTimePicker>(form, "dateTimeBegin").Value = DateTime.Today.AddDays(-1);
            Stat.Field<DateTimePicker>(form, "dateTimeEnd").Value = DateTime.Today;
            Stat.Click(form);
            List<CustomerFollowInfo> list = Stat.Field<List<CustomerFollowInfo>>(form, "list");
            CustomerFollowInfo info = list.Find(x => x.customer_name == "H8联系");
            Assert.NotNull(info);
            Assert.Equal(3, info.contact_count);
            Assert.Equal(5, info.no_contact_days);
            Assert.NotNull(list.Find(x => x.customer_name == "H8未联系"));

            // 联系情况“已联系”只留下联系过的客户
            ((ComboBox)form.Controls.Find("comboBoxContactCondition", true)[0]).SelectedValue = 1;
            Stat.Click(form);
            list = Stat.Field<List<CustomerFollowInfo>>(form, "list");
            Assert.NotNull(list.Find(x => x.customer_name == "H8联系"));
            Assert.Null(list.Find(x => x.customer_name == "H8未联系"));
            form.Dispose();
        }

        [Fact]
        public void StatisticsPropertyChangeCountsEachDay()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Stat.AddCustomer("H8今天", 1, 1, 2, 0, "NOW()", "NOW()", 0, "NULL");
            Stat.AddCustomer("H8昨天", 1, 0, 2, 0, "NOW()", "NOW() - INTERVAL 1 DAY", 0, "NULL");
            CustomerPropertyChangeAnalyseForm form = Stat.Show(() => new CustomerPropertyChangeAnalyseForm());
            Stat.Field<DateTimePicker>(form, "dateTimeBegin").Value = DateTime.Today.AddDays(-1);
            Stat.Field<DateTimePicker>(form, "dateTimeEnd").Value = DateTime.Today;
            Stat.Click(form);
            List<CustomerPropertyAmountStat> list = Stat.Field<List<CustomerPropertyAmountStat>>(form, "list");
            Assert.Equal(2, list.Count);
            Assert.Equal(Stat.Count("select count(*) from customer where date(alloc_date)=CURDATE()"), list[1].total_amount);
            Assert.Equal(Stat.Count("select count(*) from customer where date(alloc_date)=CURDATE() - INTERVAL 1 DAY and property_id=0"), list[0].amount_no);
            form.Dispose();
        }

        [Fact]
        public void StatisticsNewCustomerTrendByDay()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Stat.AddCustomer("H8新客户", 1, 1, 2, 0, "NOW()", "NOW()", 0, "NULL");
            NewCustomerStatForm form = Stat.Show(() => new NewCustomerStatForm());
            ((ComboBox)form.Controls.Find("comboBoxStatKind", true)[0]).SelectedValue = 2;
            Stat.Field<DateTimePicker>(form, "dateTimeBegin").Value = DateTime.Today;
            Stat.Field<DateTimePicker>(form, "dateTimeEnd").Value = DateTime.Today;
            Stat.Click(form);
            List<CustomerGraphInfo> list = Stat.Field<List<CustomerGraphInfo>>(form, "list");
            Assert.Single(list);
            DateTime t = DateTime.Today;
            Assert.Equal(t.Year + "-" + t.Month + "-" + t.Day, list[0].stat_field_name);
            Assert.Equal(Stat.Count("select count(*) from customer where date(reg_date)=CURDATE()"), (int)list[0].sum);
            form.Dispose();
        }
    }

    [Collection("program")]
    public class StatisticsWeixinTests : IDisposable
    {
        public StatisticsWeixinTests()
        {
            Stat.Clean();
        }

        public void Dispose()
        {
            Stat.Clean();
        }

        [Fact]
        public void StatisticsWeixinContactsPerDay()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Stat.AddRcontact("H8好友1", "h8uin", "NOW()");
            Stat.AddRcontact("H8好友2", "h8uin", "NOW()");
            WeixinCustomerGroupStatForm form = Stat.Show(() => new WeixinCustomerGroupStatForm());
            ((ComboBox)form.Controls.Find("comboBoxStatKind", true)[0]).SelectedValue = 2;
            Stat.Field<DateTimePicker>(form, "dateTimeBegin").Value = DateTime.Today;
            Stat.Field<DateTimePicker>(form, "dateTimeEnd").Value = DateTime.Today;
            Stat.Click(form);
            List<CustomerGraphInfo> list = Stat.Field<List<CustomerGraphInfo>>(form, "list");
            Assert.Single(list);
            Assert.Equal(Stat.Count("select count(*) from weixin_rcontact where date(create_time)=CURDATE()"), (int)list[0].sum);
            form.Dispose();
        }

        [Fact]
        public void StatisticsWeixinAccountTotalAndNew()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Stat.AddRcontact("H8老好友", "h8uin", "NOW() - INTERVAL 30 DAY");
            Stat.AddRcontact("H8新好友", "h8uin", "NOW()");
            WeixinRcontactGroupStatListForm form = Stat.Show(() => new WeixinRcontactGroupStatListForm());
            Stat.Field<DateTimePicker>(form, "dateTimeBegin").Value = DateTime.Today.AddDays(-1);
            Stat.Field<DateTimePicker>(form, "dateTimeEnd").Value = DateTime.Today.AddDays(1);
            Stat.Click(form);
            List<WeixinRcontactStatInfo> list = Stat.Field<List<WeixinRcontactStatInfo>>(form, "mList");
            Assert.Equal(Stat.Count("select count(distinct owner_uin) from weixin_rcontact where owner_uin<>''"), list.Count);
            int total = 0, fresh = 0;
            foreach (WeixinRcontactStatInfo info in list)
            {
                total += info.customer_total;
                fresh += info.new_customer_nember;
            }
            Assert.Equal(Stat.Count("select count(*) from weixin_rcontact where owner_uin<>''"), total);
            Assert.Equal(Stat.Count("select count(*) from weixin_rcontact where owner_uin<>'' and create_time>=CURDATE() - INTERVAL 1 DAY"), fresh);

            // 导出（工具栏“导出”）：表头加每个微信号一行，第4、5列为客户总数、新增客户数量
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "h8_weixin.xls");
            System.IO.File.Delete(path);
            ToolStripItem export = ((ToolStrip)form.Controls.Find("toolStrip1", true)[0]).Items["toolStripLabelExport"];
            Stat.SaveAs(() => export.PerformClick(), path);
            NPOI.SS.UserModel.ISheet sheet = Stat.ReadXls(path);
            Assert.Equal(list.Count, sheet.LastRowNum);
            Assert.Equal("客户总数", sheet.GetRow(0).GetCell(3).StringCellValue);
            double xls_total = 0;
            for (int i = 1; i <= sheet.LastRowNum; i++)
                xls_total += sheet.GetRow(i).GetCell(3).NumericCellValue;
            Assert.Equal(total, (int)xls_total);
            form.Dispose();
        }
            [Fact]
        public void StatisticsWeixinFriendRequestsAndCustomersPerDepartment()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Session.Scalar("insert into wx_add_quest_history(uin,nick_name,user_id,group_id,is_agree,create_time) values('h8uin','H8请求1',1,1,1,NOW()),('h8uin','H8请求2',1,1,0,NOW())");
            Session.Scalar("insert into customer(customer_name,current_user_id,group_id,owner_uin,reg_date) values('H8微信客户',1,1,'h8uin',NOW())");
            WeixinCustomerAddStatForm form = Stat.Show(() => new WeixinCustomerAddStatForm());
            Stat.Field<DateTimePicker>(form, "dateTimeBegin").Value = DateTime.Today;
            Stat.Field<DateTimePicker>(form, "dateTimeEnd").Value = DateTime.Today;
            Stat.Click(form);
            DataGridView grid = (DataGridView)form.Controls.Find("dataGridView_Customer", true)[0];
            Assert.Equal(Stat.Count("select count(*) from wx_add_quest_history where group_id=1 and date(create_time)=CURDATE()").ToString(), total(grid, "总部"));

            // 只统计已同意的请求
            ((ComboBox)form.Controls.Find("comboBoxIsAgree", true)[0]).SelectedValue = 1;
            Stat.Click(form);
            Assert.Equal(Stat.Count("select count(*) from wx_add_quest_history where group_id=1 and is_agree=1 and date(create_time)=CURDATE()").ToString(), total(grid, "总部"));

            // 客户总数：绑定了员工微信号的客户
            ((ComboBox)form.Controls.Find("comboBoxSource", true)[0]).SelectedValue = 1;
            Stat.Click(form);
            Assert.Equal(Stat.Count("select count(*) from customer where group_id=1 and owner_uin<>'' and date(reg_date)=CURDATE()").ToString(), total(grid, "总部"));
            form.Dispose();
        }

        private static string total(DataGridView grid, string name)
        {
            foreach (DataGridViewRow r in grid.Rows)
                if (name.Equals(r.Cells[0].Value))
                    return (string)r.Cells["总数"].Value;
            return null;
        }
    }
}
