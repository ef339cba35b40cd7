using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.util;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>Helpers for the staff and privilege admin screens.</summary>
    public static class Admin
    {
        public static T Find<T>(Form form, string name) where T : Control
        {
            Control[] found = form.Controls.Find(name, true);
            Assert.True(found.Length == 1, "control " + name);
            return (T)found[0];
        }

        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Calls a private handler of the form, answering its message boxes; returns the last text.</summary>
        public static string Call(object form, string handler, DialogResult answer)
        {
            MethodInfo m = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            Assert.NotNull(m);
            return Ui.Answer(() => m.Invoke(form, new object[] { null, EventArgs.Empty }), answer);
        }

        public static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static string Click(Form form, string button, DialogResult answer)
        {
            Button b = Find<Button>(form, button);
            string text = Ui.Answer(() => b.PerformClick(), answer);
            Application.DoEvents();
            return text;
        }

        public static int Count(string sql)
        {
            return Convert.ToInt32(Session.Scalar(sql));
        }

        public static void Exec(string sql)
        {
            Session.Scalar(sql);
        }

        public static void SelectRow(DataGridView grid, int row)
        {
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[row].Cells[firstVisible(grid)];
            grid.Rows[row].Selected = true;
        }

        private static int firstVisible(DataGridView grid)
        {
            foreach (DataGridViewColumn c in grid.Columns)
            {
                if (c.Visible)
                    return c.Index;
            }
            return 0;
        }

        public static int RowOf(DataGridView grid, string column, string value)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (("" + grid.Rows[i].Cells[column].Value) == value)
                    return i;
            }
            return -1;
        }
    }

    [Collection("program")]
    public class AdminUserTests
    {
        [Fact]
        public void AdminUserList_SearchFindsStaffAndPrivilegesGateTheActions()
        {
            Assert.Null(Session.Login("admin", "admin"));
            UserInfoListForm form = Admin.Show(new UserInfoListForm());
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_UserInfo");
            Assert.True(grid.Rows.Count >= 2);
            // bound in the constructor: headers and hidden columns must survive showing the form
            Assert.Equal("登陆名", grid.Columns["user_name"].HeaderText);
            Assert.False(grid.Columns["password"].Visible);
            Admin.Find<TextBox>(form, "searchBox").Text = "sales";
            Admin.Click(form, "searchButton", DialogResult.OK);
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("sales", "" + grid.Rows[0].Cells["user_name"].Value);
            Assert.True(grid.Columns["user_name"].Visible);
            ToolStrip bar = Admin.Find<ToolStrip>(form, "toolStrip1");
            Assert.True(bar.Items["toolNew"].Visible);
            form.Close();

            // the salesman's role has none of 17/16/14/15: new, modify and delete are hidden
            Assert.Null(Session.Login("sales", "sales"));
            form = Admin.Show(new UserInfoListForm());
            bar = Admin.Find<ToolStrip>(form, "toolStrip1");
            Assert.False(bar.Items["toolNew"].Visible);
            Assert.False(bar.Items["toolDelete"].Visible);
            Assert.False(bar.Items["toolModify"].Visible);
            form.Close();
        }

        [Fact]
        public void AdminUserModify_AddRefusesDuplicateAndDeleteRemoves()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_info where user_name='h7add'");
            Admin.Exec("delete from user_log where operators like '%h7add%'");
            UserInfoModifyForm add = Admin.Show(new UserInfoModifyForm());
            Admin.Find<TextBox>(add, "UserInfoTextBox_user_name").Text = "h7add";
            Admin.Find<TextBox>(add, "UserInfoTextBox_real_name").Text = "七号员工";
            Admin.Click(add, "UserInfoButton_Enter", DialogResult.OK);
            add.Close();
            Assert.Equal(1, Admin.Count("select count(*) from user_info where user_name='h7add' and real_name='七号员工'"));
            Assert.Equal(1, Admin.Count("select count(*) from user_log where operators like '%h7add%' and `describe`='添加成功'"));

            UserInfoModifyForm again = Admin.Show(new UserInfoModifyForm());
            Admin.Find<TextBox>(again, "UserInfoTextBox_user_name").Text = "h7add";
            Admin.Find<TextBox>(again, "UserInfoTextBox_real_name").Text = "重复";
            string text = Admin.Click(again, "UserInfoButton_Enter", DialogResult.OK);
            again.Close();
            Assert.Contains("已存在相同的工号", text);
            Assert.Equal(1, Admin.Count("select count(*) from user_info where user_name='h7add'"));

            UserInfoModifyForm bad = Admin.Show(new UserInfoModifyForm());
            Admin.Find<TextBox>(bad, "UserInfoTextBox_user_name").Text = "h7bad";
            Admin.Find<TextBox>(bad, "UserInfoTextBox_real_name").Text = "坏邮箱";
            Admin.Find<TextBox>(bad, "UserInfoTextBox_email").Text = "not-a-mail";
            text = Admin.Click(bad, "UserInfoButton_Enter", DialogResult.OK);
            bad.Close();
            Assert.Contains("邮箱格式不正确", text);
            Assert.Equal(0, Admin.Count("select count(*) from user_info where user_name='h7bad'"));

            UserInfoListForm list = Admin.Show(new UserInfoListForm());
            Admin.Find<TextBox>(list, "searchBox").Text = "h7add";
            Admin.Click(list, "searchButton", DialogResult.OK);
            DataGridView grid = Admin.Find<DataGridView>(list, "dataGridView_UserInfo");
            Assert.Equal(1, grid.Rows.Count);
            Admin.SelectRow(grid, 0);
            Admin.Call(list, "DeleteToolStripMenuItem_Click", DialogResult.Yes);
            list.Close();
            Assert.Equal(0, Admin.Count("select count(*) from user_info where user_name='h7add'"));
        }

        [Fact]
        public void AdminPassword_SetNewPasswordLetsTheUserLogIn()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_info where user_name='h7pw'");
            Admin.Exec("insert into user_info(user_name, real_name, password, role_id, group_id, status) values('h7pw', '改密', '', 2, 1, 1)");
            SetNewPasswordForm form = Admin.Show(new SetNewPasswordForm("h7pw"));
            Admin.Find<TextBox>(form, "textBoxPassword").Text = "Secret7";
            Admin.Find<TextBox>(form, "textBoxPassword2").Text = "Secret8";
            Assert.Contains("不一致", Admin.Click(form, "buttonEnter", DialogResult.OK));
            Assert.Equal("", "" + Session.Scalar("select password from user_info where user_name='h7pw'"));
            Admin.Find<TextBox>(form, "textBoxPassword2").Text = "Secret7";
            Admin.Click(form, "buttonEnter", DialogResult.OK);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(Tools.GetMD5Hash("Secret7").ToLower(), "" + Session.Scalar("select password from user_info where user_name='h7pw'"));
            Assert.Null(Session.Login("h7pw", "Secret7"));
            Assert.NotNull(Session.Login("h7pw", "Secret8"));
            Admin.Exec("delete from user_info where user_name='h7pw'");
        }

        [Fact]
        public void AdminBatAdd_AddsNumberedLoginsAndSkipsExisting()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_info where user_name like 'h7b%'");
            Admin.Exec("insert into user_info(user_name, real_name, role_id, group_id, status) values('h7b2', '已有', 2, 1, 1)");
            UserInfoBatAddForm form = Admin.Show(new UserInfoBatAddForm());
            Admin.Find<TextBox>(form, "textBoxPrefix").Text = "h7b";
            Admin.Find<NumericUpDown>(form, "numericStart").Value = 1;
            Admin.Find<NumericUpDown>(form, "numericCount").Value = 3;
            Admin.Find<TextBox>(form, "textBoxPassword").Text = "pw";
            string text = Admin.Click(form, "buttonEnter", DialogResult.OK);
            Assert.Contains("成功添加2个工号", text);
            Assert.Equal(3, Admin.Count("select count(*) from user_info where user_name in ('h7b1','h7b2','h7b3')"));
            Assert.Equal(Tools.GetMD5Hash("pw").ToLower(), "" + Session.Scalar("select password from user_info where user_name='h7b3'"));
            Admin.Exec("delete from user_info where user_name like 'h7b%'");
        }

        [Fact]
        public void AdminUserPickers_GroupLimitSurvivesCancelAndUserPickReturnsId()
        {
            Assert.Null(Session.Login("admin", "admin"));
            UserGroupSelectForm groups = Admin.Show(new UserGroupSelectForm("2"));
            CheckedListBox box = Admin.Find<CheckedListBox>(groups, "checkedListBoxGroup");
            Assert.Equal(1, box.CheckedItems.Count);
            box.SetItemChecked(0, true);
            Admin.Click(groups, "buttonCancel", DialogResult.OK);
            Assert.Equal("2", groups.selected_group_id);
            groups = Admin.Show(new UserGroupSelectForm("2"));
            box = Admin.Find<CheckedListBox>(groups, "checkedListBoxGroup");
            box.SetItemChecked(0, true);
            Admin.Click(groups, "buttonEnter", DialogResult.OK);
            Assert.Equal("1,2", groups.selected_group_id);

            SelectUserForm users = Admin.Show(new SelectUserForm());
            Admin.Find<TextBox>(users, "textBoxSearch").Text = "sales";
            Admin.Click(users, "buttonSearch", DialogResult.OK);
            ListBox found = Admin.Find<ListBox>(users, "listBoxUser");
            Assert.Equal(1, found.Items.Count);
            found.SelectedIndex = 0;
            Admin.Click(users, "buttonEnter", DialogResult.OK);
            Assert.Equal(DialogResult.OK, users.DialogResult);
            Assert.Equal(2, users.getUserId());
        }

        [Fact]
        public void AdminGroupSetting_AddRenameAndRefuseDeletingUsedDepartment()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_group where group_name like 'h7部门%'");
            UserGroupSettingForm form = Admin.Show(new UserGroupSettingForm());
            Admin.Find<TextBox>(form, "textBoxGroupName").Text = "h7部门";
            Admin.Click(form, "buttonAdd", DialogResult.OK);
            Assert.Equal(1, Admin.Count("select count(*) from user_group where group_name='h7部门'"));

            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_Group");
            int row = Admin.RowOf(grid, "group_name", "h7部门");
            Assert.True(row >= 0);
            Admin.SelectRow(grid, row);
            Admin.Find<TextBox>(form, "textBoxGroupName").Text = "h7部门二";
            Admin.Click(form, "buttonModify", DialogResult.OK);
            Assert.Equal(1, Admin.Count("select count(*) from user_group where group_name='h7部门二'"));

            // 总部 has staff and a sub-department: refused
            Admin.SelectRow(grid, Admin.RowOf(grid, "group_id", "1"));
            Assert.Contains("不能删除", Admin.Click(form, "buttonDelete", DialogResult.Yes));
            Assert.Equal(1, Admin.Count("select count(*) from user_group where group_id=1"));

            Admin.SelectRow(grid, Admin.RowOf(grid, "group_name", "h7部门二"));
            Admin.Click(form, "buttonDelete", DialogResult.Yes);
            Assert.Equal(0, Admin.Count("select count(*) from user_group where group_name like 'h7部门%'"));
            form.Close();
        }

        [Fact]
        public void AdminUserPrivilegeDetail_ListsRoleGroupAndOwnGrants()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_privilege where user_id=2 and resource_id=40");
            Admin.Exec("insert into user_privilege(user_id, resource_id) values(2, 40)");
            UserPrivilegeDetailForm form = Admin.Show(new UserPrivilegeDetailForm(2));
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_Privilege");
            int row = Admin.RowOf(grid, "功能号", "40");
            Assert.True(row >= 0);
            Assert.Equal("个人", "" + grid.Rows[row].Cells["来源"].Value);
            Assert.Equal("权限资源管理", "" + grid.Rows[row].Cells["功能名称"].Value);
            Assert.True(Admin.RowOf(grid, "功能号", "118") >= 0);
            form.Close();
            Admin.Exec("delete from user_privilege where user_id=2 and resource_id=40");
        }
    }

    [Collection("program")]
    public class AdminPrivilegeTests
    {
        [Fact]
        public void AdminPrivilegeResources_GrantToDepartmentShowsHolderAndRevokes()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from group_privilege where group_id=2 and resource_id in (79,80)");
            GroupPrivilegeModifyForm grant = Admin.Show(new GroupPrivilegeModifyForm(new List<int> { 79, 80 }));
            Admin.Find<ComboBox>(grant, "comboBoxTarget").SelectedValue = 2;
            Assert.Contains("授予成功", Admin.Click(grant, "buttonEnter", DialogResult.OK));
            Assert.Equal(2, Admin.Count("select count(*) from group_privilege where group_id=2 and resource_id in (79,80)"));

            PrivilegeResourceListForm list = Admin.Show(new PrivilegeResourceListForm());
            Admin.Find<TextBox>(list, "searchBox").Text = "设置部门权限";
            Admin.Click(list, "searchButton", DialogResult.OK);
            DataGridView grid = Admin.Find<DataGridView>(list, "dataGridView_PrivilegeResource");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("79", "" + grid.Rows[0].Cells["resource_id"].Value);
            Assert.Contains("销售一部", "" + grid.Rows[0].Cells["has_group_list"].Value);
            Assert.Equal("权限资源管理", "" + grid.Rows[0].Cells["parent_name"].Value);
            list.Close();

            GroupPrivilegeModifyForm revoke = Admin.Show(new GroupPrivilegeModifyForm(new List<int> { 79, 80 }));
            Admin.Find<ComboBox>(revoke, "comboBoxTarget").SelectedValue = 2;
            Admin.Click(revoke, "buttonRevoke", DialogResult.OK);
            Assert.Equal(0, Admin.Count("select count(*) from group_privilege where group_id=2 and resource_id in (79,80)"));
        }

        [Fact]
        public void AdminPrivilegeResources_ActionsHiddenWithoutPrivilege()
        {
            Assert.Null(Session.Login("sales", "sales"));
            PrivilegeResourceListForm list = Admin.Show(new PrivilegeResourceListForm());
            ToolStrip bar = Admin.Find<ToolStrip>(list, "toolStrip1");
            Assert.False(bar.Items["toolGroupPriv"].Visible);
            Assert.False(Admin.Find<LinkLabel>(list, "linkLabelClear").Visible);
            list.Close();
            Assert.Null(Session.Login("admin", "admin"));
            list = Admin.Show(new PrivilegeResourceListForm());
            bar = Admin.Find<ToolStrip>(list, "toolStrip1");
            Assert.True(bar.Items["toolGroupPriv"].Visible);
            Assert.False(bar.Items["toolNew"].Visible);
            list.Close();
        }

        [Fact]
        public void AdminPrivilegeCopy_RoleToRoleReplacesTheTargetGrants()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_role where role_id=7702");
            Admin.Exec("delete from role_privilege where role_id=7702");
            Admin.Exec("insert into user_role(role_id, role_name) values(7702, 'h7角色')");
            Admin.Exec("insert into role_privilege(role_id, resource_id) values(7702, 999)");
            PrivilegeCopyForm form = Admin.Show(new PrivilegeCopyForm());
            Admin.Find<ComboBox>(form, "comboBoxRoleSource").SelectedValue = 2;
            Admin.Find<ComboBox>(form, "comboBoxRoleDest").SelectedValue = 2;
            Assert.Contains("不能相同", Admin.Click(form, "btnRoleCopy", DialogResult.Yes));
            Admin.Find<ComboBox>(form, "comboBoxRoleDest").SelectedValue = 7702;
            Assert.Contains("复制成功", Admin.Click(form, "btnRoleCopy", DialogResult.Yes));
            form.Close();
            Assert.Equal(Admin.Count("select count(*) from role_privilege where role_id=2"), Admin.Count("select count(*) from role_privilege where role_id=7702"));
            Assert.Equal(0, Admin.Count("select count(*) from role_privilege where role_id=7702 and resource_id=999"));
            Admin.Exec("delete from role_privilege where role_id=7702");
            Admin.Exec("delete from user_role where role_id=7702");
        }

        [Fact]
        public void AdminSimplePrivilege_WizardSetsExactlyTheCheckedResources()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_role where role_id=7703");
            Admin.Exec("delete from role_privilege where role_id=7703");
            Admin.Exec("insert into user_role(role_id, role_name) values(7703, 'h7向导')");
            Admin.Exec("insert into role_privilege(role_id, resource_id) values(7703, 40)");
            SimplePrivilegeSettingForm form = Admin.Show(new SimplePrivilegeSettingForm());
            Admin.Find<ComboBox>(form, "comboBoxRole").SelectedValue = 7703;
            Application.DoEvents();
            CheckedListBox box = Admin.Find<CheckedListBox>(form, "checkedListBoxResource");
            Assert.Equal("h7向导", Admin.Find<ComboBox>(form, "comboBoxRole").Text);
            Assert.True(box.Items.Count >= 5, "resources " + box.Items.Count);
            Admin.Call(form, "comboBoxRole_SelectedIndexChanged", DialogResult.OK);
            Assert.Equal(1, box.CheckedItems.Count);
            for (int i = 0; i < box.Items.Count; i++)
                box.SetItemChecked(i, ((com.solvetec.crm.bean.PrivilegeResourceInfo)box.Items[i]).resource_id == 61);
            Assert.Contains("保存成功", Admin.Click(form, "buttonEnter", DialogResult.OK));
            form.Close();
            Assert.Equal(61, Admin.Count("select resource_id from role_privilege where role_id=7703"));
            Assert.Equal(1, Admin.Count("select count(*) from role_privilege where role_id=7703"));
            Admin.Exec("delete from role_privilege where role_id=7703");
            Admin.Exec("delete from user_role where role_id=7703");
        }
    }

    [Collection("program")]
    public class AdminLevelPhoneTests
    {
        [Fact]
        public void AdminLevel_AddShowsInListAndDeleteRemoves()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_level where level_name like 'h7级%'");
            UserLevelModifyForm add = Admin.Show(new UserLevelModifyForm());
            Assert.Contains("不能为空", Admin.Click(add, "buttonEnter", DialogResult.OK));
            Admin.Find<TextBox>(add, "textBoxLevelName").Text = "h7级";
            Admin.Find<NumericUpDown>(add, "numericAllocScale").Value = 30;
            Admin.Click(add, "buttonEnter", DialogResult.OK);
            Assert.Equal(30, Admin.Count("select alloc_scale from user_level where level_name='h7级'"));

            UserLevelListForm list = Admin.Show(new UserLevelListForm());
            DataGridView grid = Admin.Find<DataGridView>(list, "dataGridView_UserLevel");
            Assert.False(grid.Columns["level_id"].Visible);
            int row = Admin.RowOf(grid, "level_name", "h7级");
            Assert.True(row >= 0);
            Admin.SelectRow(grid, row);
            Admin.Call(list, "DeleteToolStripMenuItemClick", DialogResult.Yes);
            list.Close();
            Assert.Equal(0, Admin.Count("select count(*) from user_level where level_name='h7级'"));
        }

        [Fact]
        public void AdminPhones_ListMyPhonesControlAndReconnect()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_mobile where device_id='h7dev'");
            Admin.Exec("delete from usb_device where device_id='h7dev'");
            Admin.Exec("insert into user_mobile(user_id, group_id, mobile, device_id, model) values(1, 1, '13900000007', 'h7dev', 'h7型号')");
            Admin.Exec("insert into user_mobile(user_id, group_id, mobile, device_id) values(2, 1, '13900000008', 'h7dev')");
            Admin.Exec("insert into usb_device(device_id, device_ip, nvc_link_status, mobile) values('h7dev', '127.0.0.1', 1, '13900000007')");
            UserMobilePersonListForm form = Admin.Show(new UserMobilePersonListForm());
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_UserMobile");
            // only the logged-in user's phones
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("13900000007", "" + grid.Rows[0].Cells["mobile"].Value);
            Admin.SelectRow(grid, 0);

            Admin.Call(form, "toolConnect_Click", DialogResult.OK);
            Form control = Application.OpenForms["MBForm"];
            Assert.NotNull(control);
            Assert.Contains("h7dev", control.Controls["labelDevice"].Text);
            Assert.Contains("手机助手", control.Controls["labelDevice"].Text);
            control.Close();

            Assert.Contains("重连请求", Admin.Call(form, "toolReConnect_Click", DialogResult.OK));
            Assert.Equal(0, Admin.Count("select count(*) from usb_device where device_id='h7dev'"));
            Assert.Contains("没有连接", Admin.Call(form, "toolConnect_Click", DialogResult.OK));
            form.Close();

            int id = Admin.Count("select mobile_id from user_mobile where mobile='13900000007'");
            UserMobileModifyForm modify = Admin.Show(new UserMobileModifyForm(id));
            Admin.Find<TextBox>(modify, "textBox_label").Text = "h7标签";
            Admin.Click(modify, "buttonEnter", DialogResult.OK);
            Assert.Equal("h7标签", "" + Session.Scalar("select label from user_mobile where mobile_id=" + id));
            UserMobileDetailForm detail = Admin.Show(new UserMobileDetailForm(id));
            DataGridView rows = Admin.Find<DataGridView>(detail, "dataGridView_Detail");
            Assert.Equal("h7型号", "" + rows.Rows[Admin.RowOf(rows, "项目", "型号")].Cells["内容"].Value);
            detail.Close();
            Admin.Exec("delete from user_mobile where device_id='h7dev'");
        }

        [Fact]
        public void AdminPhones_DoubleClickDetailNeedsTheDetailPrivilege()
        {
            Admin.Exec("delete from user_mobile where device_id='h7dev2'");
            Admin.Exec("insert into user_mobile(user_id, group_id, mobile, device_id) values(2, 1, '13900000009', 'h7dev2')");
            Assert.Null(Session.Login("sales", "sales"));
            UserMobilePersonListForm form = Admin.Show(new UserMobilePersonListForm());
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_UserMobile");
            Assert.Equal(1, grid.Rows.Count);
            Admin.SelectRow(grid, 0);
            bool opened = false;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form detail = Application.OpenForms["UserMobileDetailForm"];
                if (detail != null)
                {
                    opened = true;
                    detail.Close();
                }
            };
            timer.Start();
            Admin.Call(form, "DetailToolStripMenuItem_Click", DialogResult.OK);
            timer.Stop();
            Assert.False(opened);
            form.Close();
            Admin.Exec("delete from user_mobile where device_id='h7dev2'");
        }

        [Fact]
        public void AdminTelephone_DirectoryListsActiveStaffAndPickerSearches()
        {
            Assert.Null(Session.Login("sales", "sales"));
            Admin.Exec("delete from user_info where user_name='h7off'");
            Admin.Exec("insert into user_info(user_name, real_name, telephone, role_id, group_id, status) values('h7off', '停用七', '8007', 2, 1, 0)");
            UserTelephoneListForm form = Admin.Show(new UserTelephoneListForm());
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_UserInfo");
            Assert.True(Admin.RowOf(grid, "user_name", "admin") >= 0);
            Assert.Equal(-1, Admin.RowOf(grid, "user_name", "h7off"));
            form.Close();

            UserTelephoneSelectForm select = Admin.Show(new UserTelephoneSelectForm());
            Admin.Find<TextBox>(select, "searchBox").Text = "业务";
            Admin.Click(select, "searchButton", DialogResult.OK);
            DataGridView picked = Admin.Find<DataGridView>(select, "dataGridView_UserInfo");
            Assert.Equal(1, picked.Rows.Count);
            select.Close();
            Admin.Exec("delete from user_info where user_name='h7off'");
        }
    }

    [Collection("program")]
    public class AdminWeixinTests
    {
        [Fact]
        public void AdminWeixin_SearchEditReassignAndDelete()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_weixin where weixin_number like 'h7wx%'");
            Admin.Exec("insert into user_weixin(uin, nick_name, weixin_number, password, user_id, group_id, status) values('h7uin', '七号微信', 'h7wx1', 'pw7', 1, 1, 1)");
            int id = Admin.Count("select weixin_id from user_weixin where weixin_number='h7wx1'");

            UserWeixinListForm list = Admin.Show(new UserWeixinListForm());
            Admin.Find<TextBox>(list, "searchBoxWeixinNumber").Text = "h7wx";
            Admin.Click(list, "searchButton", DialogResult.OK);
            DataGridView grid = Admin.Find<DataGridView>(list, "dataGridView_UserWeixin");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("pw7", "" + grid.Rows[0].Cells["password"].Value);
            // an offline account is listed under 离线 and not under 在线
            ComboBox online = Admin.Find<ComboBox>(list, "comboBoxIsOnline");
            online.SelectedIndex = 1;
            Admin.Click(list, "searchButton", DialogResult.OK);
            Assert.Equal(0, grid.Rows.Count);
            online.SelectedIndex = 2;
            Admin.Click(list, "searchButton", DialogResult.OK);
            Assert.Equal(1, grid.Rows.Count);

            UserWeixinModifyForm modify = Admin.Show(new UserWeixinModifyForm(id));
            Assert.Equal("七号微信", Admin.Find<TextBox>(modify, "textBox_nick_name").Text);
            Admin.Find<TextBox>(modify, "textBox_nick_name").Text = "七号改名";
            Admin.Click(modify, "buttonEnter", DialogResult.OK);
            Assert.Equal("七号改名", "" + Session.Scalar("select nick_name from user_weixin where weixin_id=" + id));

            ReAllocUserWeixinForm realloc = Admin.Show(new ReAllocUserWeixinForm(id));
            Admin.Find<ComboBox>(realloc, "comboBoxUser").SelectedValue = 2;
            Admin.Click(realloc, "CityInfoButton_Enter", DialogResult.OK);
            Assert.Equal(2, Admin.Count("select user_id from user_weixin where weixin_id=" + id));

            Admin.Click(list, "searchButton", DialogResult.OK);
            Admin.SelectRow(grid, 0);
            Assert.Contains("是否确定删除", Admin.Call(list, "ToolBatDelete_Click", DialogResult.Yes));
            Assert.Equal(0, Admin.Count("select count(*) from user_weixin where weixin_id=" + id));
            Assert.Equal(0, grid.Rows.Count);
            list.Close();
        }

        [Fact]
        public void AdminWeixin_GroupSendHistoryAndDetail()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from user_weixin where weixin_number like 'h7wx%'");
            Admin.Exec("delete from weixin_group_send_history where uin='h7uin2'");
            Admin.Exec("insert into user_weixin(uin, nick_name, weixin_number, user_id, group_id) values('h7uin2', '群发号', 'h7wx2', 1, 1)");
            Admin.Exec("insert into weixin_group_send_history(uin, content, send_count, failed_count, create_time) values('h7uin2', '节日快乐', 5, 1, NOW())");
            int id = Admin.Count("select weixin_id from user_weixin where weixin_number='h7wx2'");
            GroupSendDetailForm form = Admin.Show(new GroupSendDetailForm(id));
            DataGridView grid = Admin.Find<DataGridView>(form, "dataGridView_GroupSend");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("节日快乐", "" + grid.Rows[0].Cells["content"].Value);
            form.Close();
            UserWeixinDetailForm detail = Admin.Show(new UserWeixinDetailForm(id));
            DataGridView rows = Admin.Find<DataGridView>(detail, "dataGridView_Detail");
            Assert.Equal("群发号", "" + rows.Rows[Admin.RowOf(rows, "项目", "昵称")].Cells["内容"].Value);
            detail.Close();
            Admin.Exec("delete from user_weixin where weixin_number like 'h7wx%'");
            Admin.Exec("delete from weixin_group_send_history where uin='h7uin2'");
        }
    }
}
