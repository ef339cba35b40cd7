using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using com.solvetec.crm.util;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>Helpers for the all-customer list (CustomerListForm) and the personal list (CustomerMePersonListForm).</summary>
    public static class Lists
    {
        public static string Tag(string prefix)
        {
            return prefix + DateTime.Now.Ticks % 100000;
        }

        /// <summary>Shows a main window for the logged-in user.</summary>
        public static MainForm Main()
        {
            MainForm main = new MainForm();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>The item of the main window's menu with this title, or null when the user may not see it.</summary>
        public static ToolStripMenuItem Item(MainForm main, string title)
        {
            MenuStrip menu = (MenuStrip)main.Controls.Find("menuStripMain", true)[0];
            foreach (ToolStripMenuItem top in menu.Items)
            {
                foreach (ToolStripItem item in top.DropDownItems)
                {
                    if (item.Text == title)
                        return (ToolStripMenuItem)item;
                }
            }
            return null;
        }

        /// <summary>Opens a screen from the menu as the program does and returns it, docked as a tab.</summary>
        public static Form Open(MainForm main, string title)
        {
            Item(main, title).PerformClick();
            Application.DoEvents();
            TabControl tabs = (TabControl)main.Controls.Find("tabControlMain", true)[0];
            return (Form)tabs.SelectedTab.Tag;
        }

        public static DataGridView Grid(Form form)
        {
            return Admin.Find<DataGridView>(form, "dataGridView_Customer");
        }

        public static ToolStripItem Bar(Form form, string name)
        {
            foreach (Control c in form.Controls)
            {
                ToolStrip strip = c as ToolStrip;
                if (strip != null && strip.Items.Find(name, true).Length > 0)
                    return strip.Items.Find(name, true)[0];
            }
            return null;
        }

        /// <summary>Types the text into the search box and presses 搜索; returns the grid.</summary>
        public static DataGridView Search(Form form, string text)
        {
            Admin.Find<TextBox>(form, "searchBox").Text = text;
            Admin.Click(form, "searchButton", DialogResult.OK);
            return Grid(form);
        }

        /// <summary>Selects the rows of these customers.</summary>
        public static void Select(DataGridView grid, params string[] names)
        {
            grid.ClearSelection();
            foreach (string name in names)
            {
                int row = Admin.RowOf(grid, "customer_name", name);
                Assert.True(row >= 0, "row " + name);
                grid.CurrentCell = grid.Rows[row].Cells["customer_id"];
            }
            foreach (string name in names)
                grid.Rows[Admin.RowOf(grid, "customer_name", name)].Selected = true;
        }

        public static int Id(string name)
        {
            return Admin.Count("SELECT MAX(customer_id) FROM customer WHERE customer_name='" + name + "'");
        }

        private static object field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return f.GetValue(o);
            }
            return null;
        }

        /// <summary>
        /// Runs open; each file dialog (Mono's) it shows is answered with the next path, as a user types the
        /// name and presses Save/Open. Returns how many dialogs were answered.
        /// </summary>
        public static int Files(Action open, params string[] paths)
        {
            int answered = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    FileDialog dialog = field(f, "owner") as FileDialog;
                    if (dialog == null || !f.Visible || answered >= paths.Length)
                        continue;
                    ((ComboBox)field(dialog, "fileNameComboBox")).Text = paths[answered++];
                    ((Button)field(dialog, "openSaveButton")).PerformClick();
                    return;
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
            return answered;
        }

        /// <summary>Runs the export button: chooses format, range and fields in the export dialog, then saves as file.</summary>
        public static void Export(Form form, bool txt, string range, string fields, string file)
        {
            File.Delete(file);
            // a message box instead of the file is answered, so the test fails on the missing file
            Ui.Answer(() => Files(() => CustomerPickerUi.Drive<CustomerExportForm>(() => CustomerPickerUi.Call(form, "toolExport_Click"), f =>
            {
                CustomerPickerUi.Get<RadioButton>(f, txt ? "radioButtonTxt" : "radioButtonExcel").Checked = true;
                CustomerPickerUi.Get<RadioButton>(f, range).Checked = true;
                CustomerPickerUi.Get<RadioButton>(f, fields).Checked = true;
                CustomerPickerUi.Get<Button>(f, "buttonSure").PerformClick();
            }), file), DialogResult.OK);
            Assert.True(File.Exists(file), "exported " + file);
        }

        public static List<string> Cells(string xls, int column)
        {
            List<string> cells = new List<string>();
            using (FileStream s = File.OpenRead(xls))
            {
                NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(s).GetSheetAt(0);
                for (int i = 0; i <= sheet.LastRowNum; i++)
                    cells.Add(sheet.GetRow(i).GetCell(column).ToString());
            }
            return cells;
        }
    }

    [Collection("program")]
    public class CustomerListMenuTests
    {
        [Fact]
        public void ListsOpenFromTheMenuWithTheirHeadersAndFollowThePrivileges()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("insert into sms(from_user_id, to_user_id, content, pdate) values(1, 2, '表头', now())");
            MainForm main = Lists.Main();
            try
            {
                // bound in the constructor, before the screen is docked: the headers and hidden columns stay
                DataGridView grid = Lists.Grid(Lists.Open(main, "全部客户"));
                Assert.Equal("编号", grid.Columns["customer_id"].HeaderText);
                Assert.False(grid.Columns["group_id"].Visible);
                Assert.Equal(0, grid.Columns["customer_id"].DisplayIndex);
                Assert.Equal(1, grid.Columns["customer_name"].DisplayIndex);
                grid = Lists.Grid(Lists.Open(main, "我的个人客户"));
                Assert.Equal("编号", grid.Columns["customer_id"].HeaderText);
                Assert.False(grid.Columns["user_name"].Visible);
                grid = Admin.Find<DataGridView>(Lists.Open(main, "我发送的站内短信"), "dataGridView_Sms");
                Assert.Equal("发送时间", grid.Columns["pdate"].HeaderText);
                Assert.False(grid.Columns["sms_id"].Visible);
            }
            finally
            {
                main.Close();
            }

            // the salesman's role holds his own screens, not the all-customer list or the managers' screens
            Assert.Null(Session.Login("sales", "sales"));
            main = Lists.Main();
            try
            {
                foreach (string own in new string[] { "我的客户", "我的个人客户", "我的回访记录", "我收到的短信", "共享给我的客户" })
                    Assert.NotNull(Lists.Item(main, own));
                Assert.Null(Lists.Item(main, "全部客户"));
                Assert.Null(Lists.Item(main, "员工管理"));
            }
            finally
            {
                main.Close();
            }
        }
    }

    [Collection("program")]
    public class AllCustomerSearchTests
    {
        [Fact]
        public void AllCustomerSearchFiltersPagesAndTotals()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tag = Lists.Tag("L1");
            MyCustomers.Add(tag + "甲", 1, ", status, total_deal_money, contact_count", ", 2, 100, 1");
            MyCustomers.Add(tag + "乙", 2, ", status, total_deal_money, contact_count", ", 3, 200, 0");
            MyCustomers.Add(tag + "丙", 2, ", status, total_deal_money, contact_count", ", 2, 300, 0");
            MainForm main = Lists.Main();
            try
            {
                Form form = Lists.Open(main, "全部客户");
                DataGridView grid = Lists.Search(form, tag);
                Assert.Equal(new List<string> { tag + "丙", tag + "乙", tag + "甲", "合计" }, MyCustomers.Names(grid));
                Assert.Equal("共:3客户", Lists.Bar(form, "toolTotalCount").Text);
                Assert.Equal(600.0, Convert.ToDouble(grid.Rows[3].Cells["total_deal_money"].Value));

                // status, the special condition (有回访) and the owner narrow the list
                Admin.Find<ComboBox>(form, "comboBoxStatus").SelectedValue = 3;
                Assert.Equal(new List<string> { tag + "乙", "合计" }, MyCustomers.Names(Lists.Search(form, tag)));
                Admin.Find<ComboBox>(form, "comboBoxStatus").SelectedValue = -1;
                Admin.Find<ComboBox>(form, "comboBoxCustomerTalkback").SelectedValue = 1;
                Assert.Equal(new List<string> { tag + "甲", "合计" }, MyCustomers.Names(Lists.Search(form, tag)));
                Admin.Find<ComboBox>(form, "comboBoxCustomerTalkback").SelectedValue = -1;
                Admin.Find<ComboBox>(form, "comboBoxGroup").SelectedValue = 1;
                Admin.Find<ComboBox>(form, "comboBoxUserId").SelectedValue = 2;
                Assert.Equal(new List<string> { tag + "丙", tag + "乙", "合计" }, MyCustomers.Names(Lists.Search(form, tag)));
                Admin.Find<ComboBox>(form, "comboBoxGroup").SelectedValue = 0;

                // two per page
                ((ToolStripTextBox)Lists.Bar(form, "toolStripTextBoxNumberPerPage")).Text = "2";
                Lists.Search(form, tag);
                Assert.Equal("1/2页", Lists.Bar(form, "toolTotalPage").Text);
                CustomerPickerUi.Call(form, "toolNext_Click");
                Assert.Equal(new List<string> { tag + "甲", "合计" }, MyCustomers.Names(Lists.Grid(form)));
                Assert.Equal("2/2页", Lists.Bar(form, "toolTotalPage").Text);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void AllCustomerSearchTakesInSubgroupsAndTheGroupLimitShowsThem()
        {
            // 总部 → 销售一部 → a team under it
            Admin.Exec("insert into user_group(group_id, parent_id, group_name) values(3, 2, 'L9小组')");
            string tag = Lists.Tag("L9");
            Admin.Exec("update customer set group_id=3 where customer_id=" + MyCustomers.Add(tag + "甲", 2, "", ""));
            MainForm main = null;
            try
            {
                Assert.Null(Session.Login("admin", "admin"));
                main = Lists.Main();
                Form form = Lists.Open(main, "全部客户");
                Admin.Find<ComboBox>(form, "comboBoxGroup").SelectedValue = 2;
                Assert.Equal(new List<string> { tag + "甲", "合计" }, MyCustomers.Names(Lists.Search(form, tag)));
                main.Close();

                // a salesman limited to 总部 is offered its subgroups as well
                Admin.Exec("update user_info set group_id_limit='1' where user_id=2");
                Card.Grant(2, 77);
                Assert.Null(Session.Login("sales", "sales"));
                main = Lists.Main();
                List<string> groups = new List<string>();
                foreach (com.solvetec.crm.bean.UserGroupInfo g in (List<com.solvetec.crm.bean.UserGroupInfo>)Admin.Find<ComboBox>(Lists.Open(main, "全部客户"), "comboBoxGroup").DataSource)
                    groups.Add(g.group_name.Trim());
                Assert.Equal(new List<string> { "-部门-", "总部", "∟销售一部", "∟L9小组" }, groups);
            }
            finally
            {
                if (main != null)
                    main.Close();
                Card.Revoke(2, 77);
                Admin.Exec("update user_info set group_id_limit='' where user_id=2");
                Admin.Exec("delete from user_group where group_id=3");
            }
        }

        [Fact]
        public void AllCustomerSearchByIdAndPagingEdges()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tag = Lists.Tag("L2");
            int id = MyCustomers.Add(tag + "一", 2, "", "");
            MyCustomers.Add(tag + "二", 2, "", "");
            CustomerListForm form = Admin.Show(new CustomerListForm());
            try
            {
                // an existing id finds that customer whatever the other filters say
                Admin.Find<ComboBox>(form, "comboBoxStatus").SelectedValue = 3;
                Assert.Equal(new List<string> { tag + "一", "合计" }, MyCustomers.Names(Lists.Search(form, "" + id)));
                Admin.Find<ComboBox>(form, "comboBoxStatus").SelectedValue = -1;

                // nothing found, then a search that finds: the page counts from 1 again
                Lists.Search(form, tag + "无此人");
                Assert.Equal("共:0客户", Lists.Bar(form, "toolTotalCount").Text);
                ToolStripTextBox page = (ToolStripTextBox)Lists.Bar(form, "toolStripTextBox_page");
                Admin.Find<TextBox>(form, "searchBox").Text = tag;
                CustomerPickerUi.Call(form, "toolRefresh_Click");
                Assert.Equal("1/1页", Lists.Bar(form, "toolTotalPage").Text);
                Assert.Equal(3, Lists.Grid(form).Rows.Count);

                // page 0 typed into the page box is the first page
                page.Text = "0";
                CustomerPickerUi.Call(form, "toolStripLabel_go_Click");
                Assert.Equal("1/1页", Lists.Bar(form, "toolTotalPage").Text);
                Assert.Equal(3, Lists.Grid(form).Rows.Count);
            }
            finally
            {
                form.Dispose();
            }
        }
    }

    [Collection("program")]
    public class PersonalCustomerSearchTests
    {
        [Fact]
        public void PersonalListSearchesInAdvancedAndSimpleMode()
        {
            Assert.Null(Session.Login("sales", "sales"));
            string tag = Lists.Tag("L3");
            MyCustomers.Add(tag + "意向", 2, "", "");
            MyCustomers.Add(tag + "普通", 2, "", "");
            Admin.Exec("UPDATE customer SET property_id=2 WHERE customer_name='" + tag + "普通'");
            MyCustomers.Add(tag + "别人", 1, "", "");
            MainForm main = Lists.Main();
            try
            {
                Form form = Lists.Open(main, "我的个人客户");
                Panel panel = Admin.Find<Panel>(form, "panel1");
                Assert.Equal(105, panel.Height);
                DataGridView grid = Lists.Search(form, tag);
                Assert.Equal(new List<string> { tag + "普通", tag + "意向", "合计" }, MyCustomers.Names(grid));
                Assert.Equal("共:2个客户", Lists.Bar(form, "toolTotalCount").Text);
                Admin.Find<ComboBox>(form, "comboBoxPropertyId").SelectedValue = 2;
                Assert.Equal(new List<string> { tag + "普通", "合计" }, MyCustomers.Names(Lists.Search(form, tag)));

                // simple mode: the kind links choose the category, the advanced filters hide
                Assert.Equal("简洁模式", Admin.Find<LinkLabel>(form, "linkLabelMethod").Text);
                CustomerPickerUi.Call(form, "linkLabelMethod_LinkClicked");
                Assert.Equal(59, panel.Height);
                Assert.False(Admin.Find<ComboBox>(form, "comboBoxPropertyId").Visible);
                LinkLabel kind = Admin.Find<LinkLabel>(form, "link_1");
                Assert.True(kind.Visible);
                typeof(CustomerMePersonListForm).GetMethod("linkLabelKindA_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { kind, null });
                Assert.Equal(new List<string> { tag + "意向", "合计" }, MyCustomers.Names(Lists.Grid(form)));
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void PersonalListHidesTheActionsTheUserMayNotUse()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CustomerMePersonListForm form = Admin.Show(new CustomerMePersonListForm());
            Assert.True(Lists.Bar(form, "toolDelete").Visible);
            Assert.True(Lists.Bar(form, "toolNew").Visible);
            form.Dispose();
            // the salesman's role has neither 1020 (delete) nor 356 (new)
            Assert.Null(Session.Login("sales", "sales"));
            form = Admin.Show(new CustomerMePersonListForm());
            Assert.False(Lists.Bar(form, "toolDelete").Visible);
            Assert.False(Lists.Bar(form, "toolNew").Visible);
            Assert.False(Lists.Bar(form, "toolDeleteMore").Visible);
            form.Dispose();
        }
    }

    [Collection("program")]
    public class CustomerListExportTests
    {
        [Fact]
        public void AllCustomerExportWritesTextAndExcelFiles()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tag = Lists.Tag("L5");
            MyCustomers.Add(tag + "甲", 1, ", telephone", ", '13955501111'");
            MyCustomers.Add(tag + "乙", 2, ", telephone", ", '13955502222'");
            string txt = Path.Combine(Path.GetTempPath(), tag + ".txt");
            string xls = Path.Combine(Path.GetTempPath(), tag + ".xls");
            CustomerListForm form = Admin.Show(new CustomerListForm());
            try
            {
                DataGridView grid = Lists.Search(form, tag);
                Lists.Select(grid, tag + "乙");
                Lists.Export(form, true, "radioButtonRangeSelect", "radioButtonFieldContact", txt);
                string text = File.ReadAllText(txt, Encoding.UTF8);
                Assert.Contains("联系人：" + tag + "乙", text);
                Assert.Contains("联系电话：13955502222", text);
                Assert.DoesNotContain(tag + "甲", text);

                // the current page to .xls: the customers, not the totals row
                Lists.Export(form, false, "radioButtonRangePage", "radioButtonFieldBase", xls);
                Assert.Equal(new List<string> { "客户名", tag + "乙", tag + "甲" }, Lists.Cells(xls, 1));
                Assert.Equal("13955501111", Lists.Cells(xls, 2)[2]);
            }
            finally
            {
                form.Dispose();
                File.Delete(txt);
                File.Delete(xls);
            }
        }

        [Fact]
        public void PersonalExportWritesTextAndExcelFiles()
        {
            Assert.Null(Session.Login("sales", "sales"));
            string tag = Lists.Tag("L7");
            MyCustomers.Add(tag + "先生", 2, ", sex, telephone, child_source_id", ", 0, '13966601111', 1");
            MyCustomers.Add(tag + "女士", 2, ", sex, telephone", ", 1, '13966602222'");
            string txt = Path.Combine(Path.GetTempPath(), tag + ".txt");
            string xls = Path.Combine(Path.GetTempPath(), tag + ".xls");
            CustomerMePersonListForm form = Admin.Show(new CustomerMePersonListForm());
            try
            {
                Lists.Search(form, tag);
                Lists.Export(form, true, "radioButtonRangePage", "radioButtonFieldBase", txt);
                string text = File.ReadAllText(txt, Encoding.UTF8);
                Assert.Contains("联系人：" + tag + "先生(先生)", text);
                Assert.Contains("联系人：" + tag + "女士(小姐)", text);
                Assert.DoesNotContain("合计", text);
                // a file that cannot be made is reported
                MethodInfo export_txt = typeof(CustomerMePersonListForm).GetMethod("export_txt", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.StartsWith("导出失败：", Ui.Answer(() => export_txt.Invoke(form, new object[] { 1, 0, Path.Combine(txt + "-none", "a.txt") }), DialogResult.OK));

                Lists.Export(form, false, "radioButtonRangeQuery", "radioButtonFieldAll", xls);
                List<string> names = Lists.Cells(xls, 1);
                Assert.Equal(3, names.Count);
                Assert.Contains(tag + "先生", names);
                // 子来源 holds the child source
                Assert.Equal("子来源", Lists.Cells(xls, 24)[0]);
                Assert.Contains(com.solvetec.crm.cache.CommonDataCache.getInstance().getChildSourceName(1), Lists.Cells(xls, 24));
            }
            finally
            {
                form.Dispose();
                File.Delete(txt);
                File.Delete(xls);
            }
        }
    }

    [Collection("program")]
    public class CustomerListImportTests
    {
        [Fact]
        public void ImportOpensTheWizardThroughThePipeOnce()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Thread listener = new Thread(new CustomerImportCheckThread().ThreadProc);
            listener.IsBackground = true;
            listener.Start();
            CustomerListForm form = Admin.Show(new CustomerListForm());
            Form wizard = null;
            try
            {
                CustomerPickerUi.Call(form, "toolImport_Click");
                for (int i = 0; i < 100 && wizard == null; i++)
                {
                    Thread.Sleep(100);
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f is CustomerImportForm && "import".Equals(f.Tag))
                            wizard = f;
                    }
                }
                Assert.NotNull(wizard);
                Assert.StartsWith("导入客户资料，开始时间：", (string)wizard.Invoke(new Func<string>(() => wizard.Text)));
                // a second import while the wizard is open is refused
                Assert.Equal("已经有一个导入窗口在运行了，请稍后再执行导入", Admin.Call(form, "toolImport_Click", DialogResult.OK));
            }
            finally
            {
                if (wizard != null)
                    wizard.Invoke(new MethodInvoker(wizard.Close));
                form.Dispose();
            }
        }

        [Fact]
        public void FastImportAddsTheListedCustomersOnce()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tag = Lists.Tag("L8");
            MyCustomers.Add(tag + "已有", 2, ", telephone", ", '13977703333'");
            CustomerListForm form = Admin.Show(new CustomerListForm());
            try
            {
                string shown = null;
                CustomerPickerUi.Drive<CustomerImportFastForm>(() => CustomerPickerUi.Call(form, "toolStripMenuItemImportFast_Click"), f =>
                {
                    Assert.Equal("请输入要导入的客户，每行一个：姓名 电话", Admin.Click(f, "buttonImport", DialogResult.OK));
                    Admin.Find<TextBox>(f, "textBoxContent").Text = tag + "甲 13977701111\r\n139-7770-2222\r\n" + tag + "重复,13977703333\r\n" + tag + "无电话\r\n";
                    shown = Admin.Click(f, "buttonImport", DialogResult.OK);
                });
                Assert.Equal("共4行,成功导入2个客户,1个电话已存在", shown);
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer WHERE customer_name='" + tag + "甲' AND telephone='13977701111' AND current_user_id=1 AND group_id=1"));
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer WHERE customer_name='13977702222' AND telephone='13977702222'"));
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer WHERE telephone='13977703333'"));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void EncryptedExportImportsBack()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tag = Lists.Tag("L9");
            int a = MyCustomers.Add(tag + "甲", 2, ", telephone, addr", ", '13988801111', '某路1号'");
            MyCustomers.Add(tag + "乙", 2, ", telephone", ", '13988802222'");
            Admin.Exec("INSERT INTO customer_talkback (customer_id, user_id, talk_content, talkback_date) VALUES (" + a + ", 2, '导出的回访', NOW())");
            string cus = Path.Combine(Path.GetTempPath(), tag + ".cus");
            string bad = Path.Combine(Path.GetTempPath(), tag + "bad.cus");
            CustomerListForm form = Admin.Show(new CustomerListForm());
            try
            {
                Lists.Select(Lists.Search(form, tag), tag + "甲", tag + "乙");
                File.Delete(cus);
                Assert.Equal(1, Lists.Files(() => CustomerPickerUi.Call(form, "toolEncExport_Click"), cus));
                Assert.True(new FileInfo(cus).Length > 0);

                Admin.Exec("DELETE FROM customer WHERE customer_name LIKE '" + tag + "%'");
                string text = null;
                Lists.Files(() => text = Admin.Call(form, "toolEncImport_Click", DialogResult.OK), cus);
                Assert.Equal("选择的文件共有2条记录, 成功导入2条记录", text);
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer WHERE customer_name='" + tag + "甲' AND telephone='13988801111' AND addr='某路1号'"));
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer WHERE customer_name='" + tag + "乙' AND telephone='13988802222'"));

                // the same file again: the numbers exist, nothing is added
                Lists.Files(() => text = Admin.Call(form, "toolEncImport_Click", DialogResult.OK), cus);
                Assert.Equal("选择的文件共有2条记录, 成功导入0条记录", text);
                File.WriteAllText(bad, "not a customer file");
                Lists.Files(() => text = Admin.Call(form, "toolEncImport_Click", DialogResult.OK), bad);
                Assert.Equal("文件格式不正确", text);
            }
            finally
            {
                form.Dispose();
                File.Delete(cus);
                File.Delete(bad);
            }
        }
    }

    [Collection("program")]
    public class CustomerListBatchTests
    {
        [Fact]
        public void ClearingFollowUpsCallsAndNotesTouchesOnlyTheSelected()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tag = Lists.Tag("LA");
            int a = MyCustomers.Add(tag + "清", 2, ", content, contact_count, last_contact_text", ", '备注甲', 1, '回访甲'");
            int b = MyCustomers.Add(tag + "留", 2, ", content, contact_count", ", '备注乙', 1");
            foreach (int id in new int[] { a, b })
            {
                Admin.Exec("INSERT INTO customer_talkback (customer_id, user_id, talk_content, talkback_date) VALUES (" + id + ", 1, '回访', NOW())");
                Admin.Exec("INSERT INTO call_telphone (customer_id, user_id, to_telephone, call_date) VALUES (" + id + ", 1, '13900000000', NOW())");
            }
            CustomerListForm form = Admin.Show(new CustomerListForm());
            try
            {
                Lists.Select(Lists.Search(form, tag), tag + "清");
                // answering no leaves the follow-ups
                Assert.Equal("你确认要删除所选择的1个客户的回访记录吗？", Admin.Call(form, "toolDeleteCustomerTalk_Click", DialogResult.No));
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer_talkback WHERE customer_id=" + a));
                Admin.Call(form, "toolDeleteCustomerTalk_Click", DialogResult.Yes);
                Assert.Equal(0, Admin.Count("SELECT COUNT(*) FROM customer_talkback WHERE customer_id=" + a));
                Assert.Equal(0, Admin.Count("SELECT contact_count FROM customer WHERE customer_id=" + a));

                Lists.Select(Lists.Grid(form), tag + "清");
                Admin.Call(form, "toolStripDeleteCallTelphone_Click", DialogResult.Yes);
                Assert.Equal(0, Admin.Count("SELECT COUNT(*) FROM call_telphone WHERE customer_id=" + a));
                Assert.Equal("你确认要删除所选择的1个客户的备注吗？", Admin.Call(form, "toolStripDeleteNotes_Click", DialogResult.Yes));
                Assert.Equal("", Convert.ToString(Session.Scalar("SELECT content FROM customer WHERE customer_id=" + a)));

                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM customer_talkback WHERE customer_id=" + b));
                Assert.Equal(1, Admin.Count("SELECT COUNT(*) FROM call_telphone WHERE customer_id=" + b));
                Assert.Equal("备注乙", Convert.ToString(Session.Scalar("SELECT content FROM customer WHERE customer_id=" + b)));
            }
            finally
            {
                form.Dispose();
                Admin.Exec("DELETE FROM call_telphone WHERE to_telephone='13900000000'");
            }
        }

        [Fact]
        public void CategoryAndSourceChangeForTheSelected()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tag = Lists.Tag("LB");
            int a = MyCustomers.Add(tag + "甲", 2, "", "");
            int b = MyCustomers.Add(tag + "乙", 2, "", "");
            CustomerListForm form = Admin.Show(new CustomerListForm());
            try
            {
                Lists.Select(Lists.Search(form, tag), tag + "甲", tag + "乙");
                Assert.True(CustomerPickerUi.Drive<CustomerPropertyChangeForm>(() => CustomerPickerUi.Call(form, "ToolStripMenuItemPrpoertyChange_Click"), f =>
                {
                    Admin.Find<ComboBox>(f, "comboBoxProperty").SelectedValue = 2;
                    Admin.Click(f, "buttonEnter", DialogResult.OK);
                }));
                Assert.Equal(2, Admin.Count("SELECT COUNT(*) FROM customer WHERE property_id=2 AND customer_id IN (" + a + "," + b + ")"));

                Lists.Select(Lists.Grid(form), tag + "乙");
                Assert.True(CustomerPickerUi.Drive<CustomerResourceModifyForm>(() => CustomerPickerUi.Call(form, "toolStripMenuItemModifyResource_Click"), f =>
                {
                    Admin.Find<ComboBox>(f, "comboBoxSource").SelectedValue = 2;
                    Admin.Click(f, "buttonEnter", DialogResult.OK);
                }));
                Assert.Equal(2, Admin.Count("SELECT source_id FROM customer WHERE customer_id=" + b));
                Assert.Equal(0, Admin.Count("SELECT source_id FROM customer WHERE customer_id=" + a));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void LockedCategoryIsChangedOnlyWithThePrivilege()
        {
            Admin.Exec("UPDATE customer_property SET need_can_modify_customer=1 WHERE property_id=3");
            try
            {
                Assert.Null(Session.Login("sales", "sales"));
                string tag = Lists.Tag("LC");
                MyCustomers.Add(tag + "锁定", 2, "", "");
                Admin.Exec("UPDATE customer SET property_id=3 WHERE customer_name='" + tag + "锁定'");
                CustomerMePersonListForm form = Admin.Show(new CustomerMePersonListForm());
                try
                {
                    Lists.Select(Lists.Search(form, tag), tag + "锁定");
                    Assert.Equal("客户" + tag + "锁定的分类不允许再修改 ,请联系管理员", Admin.Call(form, "toolStripLabelChangeProperty_Click", DialogResult.OK));
                }
                finally
                {
                    form.Dispose();
                }
            }
            finally
            {
                Admin.Exec("UPDATE customer_property SET need_can_modify_customer=0 WHERE property_id=3");
            }
        }

        [Fact]
        public void ReminderIsSetOnTheSelected()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tag = Lists.Tag("LD");
            int a = MyCustomers.Add(tag + "甲", 2, "", "");
            int b = MyCustomers.Add(tag + "乙", 2, "", "");
            CustomerListForm form = Admin.Show(new CustomerListForm());
            try
            {
                Lists.Select(Lists.Search(form, tag), tag + "甲", tag + "乙");
                Assert.True(CustomerPickerUi.Drive<AlertModifyForm>(() => CustomerPickerUi.Call(form, "toolAlert_Click"), f =>
                {
                    Assert.Equal("提醒内容不能为空", Admin.Click(f, "buttonEnter", DialogResult.OK));
                    Admin.Find<RichTextBox>(f, "richTextBoxContent").Text = tag + "回电";
                    Admin.Click(f, "buttonEnter", DialogResult.OK);
                }));
                Assert.Equal(2, Admin.Count("SELECT COUNT(*) FROM alert WHERE content='" + tag + "回电' AND kind=0 AND user_id=1 AND customer_id IN (" + a + "," + b + ")"));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void BatchFollowUpWritesOneNoteForEachSelected()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string tag = Lists.Tag("LE");
            int a = MyCustomers.Add(tag + "甲", 2, "", "");
            int b = MyCustomers.Add(tag + "乙", 2, "", "");
            int c = MyCustomers.Add(tag + "丙", 2, "", "");
            CustomerListForm form = Admin.Show(new CustomerListForm());
            try
            {
                Lists.Select(Lists.Search(form, tag), tag + "甲", tag + "丙");
                Assert.True(CustomerPickerUi.Drive<CustomerTalkbackBatModifyForm>(() => CustomerPickerUi.Call(form, "toolStripButtonBatCustomerTalkback_Click"), f =>
                {
                    Assert.Equal("谈话内容不能为空！", Admin.Click(f, "buttonEnter", DialogResult.OK));
                    Admin.Find<TextBox>(f, "textBoxContent").Text = tag + "统一回访";
                    Admin.Click(f, "buttonEnter", DialogResult.OK);
                }));
                Assert.Equal(2, Admin.Count("SELECT COUNT(*) FROM customer_talkback WHERE talk_content='" + tag + "统一回访' AND user_id=1 AND customer_id IN (" + a + "," + c + ")"));
                Assert.Equal(0, Admin.Count("SELECT COUNT(*) FROM customer_talkback WHERE customer_id=" + b));
                Assert.Equal(tag + "统一回访", Convert.ToString(Session.Scalar("SELECT last_contact_text FROM customer WHERE customer_id=" + c)));
            }
            finally
            {
                form.Dispose();
            }
        }
    }

    [Collection("program")]
    public class PersonalListOutsideTests
    {
        [Fact]
        public void PreDialListSendsTheSelectedToTheDialler()
        {
            Assert.Null(Session.Login("sales", "sales"));
            string tag = Lists.Tag("LF");
            int a = MyCustomers.Add(tag + "甲", 2, ", telephone", ", '13999901111'");
            int b = MyCustomers.Add(tag + "乙", 2, ", telephone", ", '13999902222'");
            Stub dialler = new Stub(Session.StartStub("pipe-event", "listen prepare count=2"));
            CustomerMePersonListForm form = Admin.Show(new CustomerMePersonListForm());
            try
            {
                Assert.StartsWith("listening on", dialler.NextLine());
                Lists.Select(Lists.Search(form, tag), tag + "甲", tag + "乙");
                Assert.Equal("你确认要将所选择的客户加入预呼列表吗？", Admin.Call(form, "toolAddPrepareList_Click", DialogResult.Yes));
                List<string> got = new List<string> { dialler.NextLine(), dialler.NextLine() };
                Assert.Contains("received prepare customer_id=" + a + " telephone=\"13999901111\" customer_name=\"" + tag + "甲\"", got);
                Assert.Contains("received prepare customer_id=" + b + " telephone=\"13999902222\" customer_name=\"" + tag + "乙\"", got);
            }
            finally
            {
                form.Dispose();
                Card.Stop(dialler);
            }
        }

        [Fact]
        public void AddWeixinFriendSendsTheVcardToTheWorkPhone()
        {
            Session.Scalar("delete from user_weixin where uin='wx_list_sales'");
            Session.Scalar("delete from user_mobile where mobile='13922223333'");
            Session.Scalar("delete from usb_device where device_id='dev-list-1'");
            Session.Scalar("insert into user_weixin(uin, nick_name, weixin_number, user_id, group_id, bridge_number) values('wx_list_sales', '销售微信', 'sales_list_wx', 2, 1, '13922223333')");
            Session.Scalar("insert into user_mobile(user_id, group_id, mobile, device_id) values(2, 1, '13922223333', 'dev-list-1')");
            Session.Scalar("insert into usb_device(device_id, device_ip, nvc_link_status) values('dev-list-1', '127.0.0.1', 0)");
            Assert.Null(Session.Login("sales", "sales"));
            string tag = Lists.Tag("LG");
            int a = MyCustomers.Add(tag + "好友", 2, ", telephone", ", '13999903333'");
            Stub server = Card.StartServer(9748, 9999);
            CustomerMePersonListForm form = Admin.Show(new CustomerMePersonListForm());
            try
            {
                Lists.Select(Lists.Search(form, tag), tag + "好友");
                // a work phone that is not online sends nothing
                Assert.Equal("该手机不在线,无法加好友", Admin.Call(form, "toolStripMenuItemAddWeixin_Click", DialogResult.OK));
                Session.Scalar("update usb_device set nvc_link_status=1 where device_id='dev-list-1'");
                Admin.Call(form, "toolStripMenuItemAddWeixin_Click", DialogResult.OK);
                string first = Card.NextFrame(server);
                string second = Card.NextFrame(server);
                string frame = first.Contains(" cmd=2 ") ? first : second;
                Assert.StartsWith("frame 8001 v0 need_response=0", frame);
                Assert.Contains("ADB device_id=\"dev-list-1\" cmd=2 customer_id=" + a + " vcard=\"BEGIN:VCARD\\r\\nVERSION:3.0\\r\\nFN;CHARSET=UTF-8:" + tag + "好友\\r\\nTEL;TYPE=CELL:13999903333\\r\\nEND:VCARD\\r\\n\"", frame);
                Assert.Contains("ADB device_id=\"dev-list-1\" cmd=6", first.Contains(" cmd=2 ") ? second : first);
                Assert.Equal("sales_list_wx", Convert.ToString(Session.Scalar("select owner_weixin_number from rcontact where customer_id=" + a + " and user_id=2 and telephone='13999903333'")));
            }
            finally
            {
                form.Dispose();
                Card.Stop(server);
                Session.Scalar("delete from user_weixin where uin='wx_list_sales'");
                Session.Scalar("delete from user_mobile where mobile='13922223333'");
                Session.Scalar("delete from usb_device where device_id='dev-list-1'");
            }
        }
    }
}
