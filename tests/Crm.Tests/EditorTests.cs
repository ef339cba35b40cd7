using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Controls;
using SampleDocking;
using Xunit;

namespace Crm.Tests
{
    /// <summary>Helpers for the WeChat-data editors (greetings, copywriting, documents, materials, stocks, platforms, versions).</summary>
    public static class Editor
    {
        /// <summary>Runs an action that opens a modal T; act fills and closes it.</summary>
        public static void WithDialog<T>(Action open, Action<T> act) where T : Form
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
                    T t = f as T;
                    if (t != null && t.Visible)
                    {
                        done = true;
                        act(t);
                        break;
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
        }

        public static void Invoke(object form, string method, params object[] args)
        {
            MethodInfo m = form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            m.Invoke(form, args);
        }

        public static void SetField(object form, string name, object value)
        {
            form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
        }

        public static int Id(string sql)
        {
            return Convert.ToInt32(Session.Scalar(sql));
        }

        public static string TempFile(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, text);
            return path;
        }

        public static string DocumentDir()
        {
            return Path.Combine(RunContext.getInstance().CurrentDirectory, "document");
        }
    }

    [Collection("program")]
    public class EditorGreetTests
    {
        [Fact]
        public void EditorGreet_AddEditSearchDetailAndDelete()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from greet");

            // new folder, then a text under it (as the list's 新建 opens the editor)
            GreetListForm list = Admin.Show(new GreetListForm());
            Editor.WithDialog<GreetModifyForm>(() => Editor.Invoke(list, "toolNew_Click", null, EventArgs.Empty), f =>
            {
                Admin.Find<ComboBox>(f, "comboBoxType").SelectedValue = 0;
                Admin.Find<TextBox>(f, "textBoxContent").Text = "问候目录";
                Admin.Find<Button>(f, "GreetButton_Enter").PerformClick();
            });
            int folder = Editor.Id("select id from greet where name='问候目录' and type=0 and parentid=-1 and status=1");
            // the new folder is offered in the list's folder filter at once
            Assert.Equal(2, Admin.Find<ComboBox>(list, "comboBoxParentId").Items.Count);
            GreetModifyForm text = Admin.Show(new GreetModifyForm());
            Admin.Find<ComboBox>(text, "comboBoxParentId").SelectedValue = folder;
            Admin.Find<ComboBox>(text, "comboBoxType").SelectedValue = 1;
            Admin.Find<TextBox>(text, "textBoxContent").Text = "您好，欢迎";
            Admin.Click(text, "GreetButton_Enter", DialogResult.OK);
            int textId = Editor.Id("select id from greet where content='您好，欢迎' and type=1 and parentid=" + folder);

            // editing a folder shows and saves its name
            GreetModifyForm edit = Admin.Show(new GreetModifyForm(folder));
            Assert.Equal("问候目录", Admin.Find<TextBox>(edit, "textBoxContent").Text);
            Admin.Find<TextBox>(edit, "textBoxContent").Text = "问候";
            Admin.Click(edit, "GreetButton_Enter", DialogResult.OK);
            Assert.Equal(1, Admin.Count("select count(*) from greet where id=" + folder + " and name='问候'"));

            list.Close();
            list = Admin.Show(new GreetListForm());
            DataGridView grid = Admin.Find<DataGridView>(list, "dataGridView_Greet");
            Assert.Equal(2, grid.Rows.Count);
            Admin.Find<ComboBox>(list, "comboBoxParentId").SelectedValue = folder;
            Admin.Click(list, "searchButton", DialogResult.OK);
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("问候", "" + grid.Rows[0].Cells["parentid_name"].Value);
            Assert.Equal("文件", "" + grid.Rows[0].Cells["type_name"].Value);

            GreetDetailForm detail = Admin.Show(new GreetDetailForm(textId));
            Assert.Equal("您好，欢迎", Admin.Find<TextBox>(detail, "textBoxContent").Text);
            detail.Close();

            // a folder with a text in it is refused; the text itself is deleted
            Admin.Find<ComboBox>(list, "comboBoxParentId").SelectedValue = -1;
            Admin.Click(list, "searchButton", DialogResult.OK);
            Admin.SelectRow(grid, Admin.RowOf(grid, "id", "" + folder));
            string said = Admin.Call(list, "ToolBatDelete_Click", DialogResult.Yes);
            Assert.Contains("该目录下有子文件", said);
            Assert.Equal(2, Admin.Count("select count(*) from greet"));
            Admin.SelectRow(grid, Admin.RowOf(grid, "id", "" + textId));
            Admin.Call(list, "ToolBatDelete_Click", DialogResult.Yes);
            Assert.Equal(0, Admin.Count("select count(*) from greet where id=" + textId));
            Assert.Equal(1, grid.Rows.Count);
            list.Close();
        }

        [Fact]
        public void EditorGreet_EmptyTextRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            int before = Admin.Count("select count(*) from greet");
            GreetModifyForm f = Admin.Show(new GreetModifyForm());
            Admin.Find<ComboBox>(f, "comboBoxType").SelectedValue = 1;
            string said = Admin.Click(f, "GreetButton_Enter", DialogResult.OK);
            f.Close();
            Assert.Contains("请输入文本内容", said);
            Assert.Equal(before, Admin.Count("select count(*) from greet"));
        }
    }

    [Collection("program")]
    public class EditorCopyWriteTests
    {
        [Fact]
        public void EditorCopyWrite_AddWithTextThenEdit()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from copy_write where title like 'h15%'");
            CopyWriteModifyForm f = Admin.Show(new CopyWriteModifyForm());
            Admin.Find<TextBox>(f, "CopyWriteTextBox_title").Text = "h15文案";
            Editor.WithDialog<AddTextForm>(() => Editor.Invoke(f, "ToolStripMenuItemAddText_Click", null, EventArgs.Empty), t =>
            {
                Admin.Find<TextBox>(t, "textBoxEditText").Text = "第一段";
                Admin.Find<Button>(t, "buttonEnter").PerformClick();
            });
            // 确认 and the content panel are inside the dialog, where a user sees and presses them
            Assert.True(f.ClientRectangle.Contains(Admin.Find<Button>(f, "CopyWriteButton_Enter").Bounds), "确认 is outside the dialog");
            Assert.True(f.ClientRectangle.Contains(Admin.Find<TableLayoutPanel>(f, "tableLayoutPanel_content").Bounds), "the content is cut off");
            Admin.Click(f, "CopyWriteButton_Enter", DialogResult.OK);
            Assert.Equal(DialogResult.OK, f.DialogResult);
            int id = Editor.Id("select id from copy_write where title='h15文案' and status=0");
            Assert.Equal("<xml><text>第一段</text></xml>", "" + Session.Scalar("select content from copy_write where id=" + id));

            CopyWriteModifyForm edit = Admin.Show(new CopyWriteModifyForm(id));
            Assert.Equal("h15文案", Admin.Find<TextBox>(edit, "CopyWriteTextBox_title").Text);
            Admin.Find<TextBox>(edit, "CopyWriteTextBox_title").Text = "h15文案2";
            Admin.Find<ComboBox>(edit, "comboBox_status").Text = "完成";
            Admin.Click(edit, "CopyWriteButton_Enter", DialogResult.OK);
            Assert.Equal(1, Admin.Count("select count(*) from copy_write where id=" + id + " and title='h15文案2' and status=1 and content like '%第一段%'"));
        }

        [Fact]
        public void EditorCopyWrite_EmptyTitleRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            CopyWriteModifyForm f = Admin.Show(new CopyWriteModifyForm());
            string said = Admin.Click(f, "CopyWriteButton_Enter", DialogResult.OK);
            f.Close();
            Assert.Contains("请输入标题", said);
        }
    }

    [Collection("program")]
    public class EditorDocumentTests
    {
        [Fact]
        public void EditorDocumentKind_AddRenameAndDelete()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from document_kind");
            DocumentKindModifyForm f = Admin.Show(new DocumentKindModifyForm());
            Admin.Find<TextBox>(f, "textBoxKindName").Text = "合同";
            Admin.Click(f, "buttonSave", DialogResult.OK);
            int kind = Editor.Id("select kind_id from document_kind where kind_name='合同' and parent_id=0");
            TreeControl tree = Admin.Find<TreeControl>(f, "treeControl1");
            Assert.Equal("合同", tree.Nodes[0].Nodes[0].Text);
            // the new top-level kind is offered as a parent straight away
            Assert.Equal(2, Admin.Find<ComboBox>(f, "comboBoxDocKind").Items.Count);

            tree.SelectedNode = (Node)tree.Nodes[0].Nodes[0];
            Editor.Invoke(f, "tc_Click", tree, EventArgs.Empty);
            Assert.Equal("合同", Admin.Find<TextBox>(f, "textBoxKindName").Text);
            Admin.Find<TextBox>(f, "textBoxKindName").Text = "合同范本";
            Admin.Click(f, "buttonModify", DialogResult.OK);
            Assert.Equal(1, Admin.Count("select count(*) from document_kind where kind_id=" + kind + " and kind_name='合同范本'"));
            // it cannot become its own parent
            Admin.Find<ComboBox>(f, "comboBoxDocKind").SelectedValue = kind;
            Assert.Contains("上级分类不能是自己", Admin.Click(f, "buttonModify", DialogResult.OK));
            Assert.Equal(1, Admin.Count("select count(*) from document_kind where kind_id=" + kind + " and parent_id=0"));

            tree.SelectedNode = (Node)tree.Nodes[0].Nodes[0];
            Editor.Invoke(f, "tc_Click", tree, EventArgs.Empty);
            Admin.Click(f, "buttonDelete", DialogResult.Yes);
            Assert.Equal(0, Admin.Count("select count(*) from document_kind where kind_id=" + kind));
            f.Close();
        }

        [Fact]
        public void EditorDocument_AddWithUploadThenEdit()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from document where subject like 'h15%'");
            Admin.Exec("insert into document_kind (kind_name,parent_id) values ('h15资料',0)");
            int kind = Editor.Id("select max(kind_id) from document_kind where kind_name='h15资料'");
            string path = Editor.TempFile("h15说明.txt", "hello");

            DocumentModifyForm f = Admin.Show(new DocumentModifyForm());
            Admin.Find<TextBox>(f, "DocumentTextBox_subject").Text = "h15产品说明";
            Admin.Find<RichTextBox>(f, "DocumentTextBox_file_describe").Text = "说明书";
            Admin.Find<TextBox>(f, "DocumentTextBox_org_file_name").Text = path;
            Admin.Find<ComboBox>(f, "comboBoxDocKind").SelectedValue = kind;
            Editor.SetField(f, "has_select_new_file", true);
            Admin.Click(f, "DocumentButton_Enter", DialogResult.OK);
            int id = Editor.Id("select doc_id from document where subject='h15产品说明' and org_file_name='h15说明.txt' and doc_kind_id=" + kind);
            string saved = "" + Session.Scalar("select save_file_name from document where doc_id=" + id);
            Assert.StartsWith("document\\", saved);
            Assert.True(File.Exists(Path.Combine(Editor.DocumentDir(), saved.Substring("document\\".Length))));

            DocumentModifyForm edit = Admin.Show(new DocumentModifyForm(id));
            Assert.Equal("h15产品说明", Admin.Find<TextBox>(edit, "DocumentTextBox_subject").Text);
            Admin.Find<TextBox>(edit, "DocumentTextBox_subject").Text = "h15产品说明2";
            Admin.Click(edit, "DocumentButton_Enter", DialogResult.OK);
            Assert.Equal(1, Admin.Count("select count(*) from document where doc_id=" + id + " and subject='h15产品说明2' and save_file_name='" + saved.Replace("\\", "\\\\") + "'"));
        }

        [Fact]
        public void EditorDocument_EmptySubjectRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            DocumentModifyForm f = Admin.Show(new DocumentModifyForm());
            string said = Admin.Click(f, "DocumentButton_Enter", DialogResult.OK);
            f.Close();
            Assert.Contains("文档主题不能为空", said);
        }
    }

    [Collection("program")]
    public class EditorFriendTests
    {
        [Fact]
        public void EditorFriendMaterial_AddEditAndPhoto()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from friend_material where notes like 'h15%'");
            int property = Editor.Id("select min(property_id) from customer_property");
            FriendMaterialModifyForm f = Admin.Show(new FriendMaterialModifyForm());
            Admin.Find<TextBox>(f, "FriendMaterialTextBox_notes").Text = "h15素材";
            Admin.Find<TextBox>(f, "FriendMaterialTextBox_content").Text = "今日行情";
            Admin.Find<TextBox>(f, "FriendMaterialTextBox_source").Text = "公司";
            Admin.Find<ComboBox>(f, "comboBox_Status").SelectedValue = property;
            Admin.Click(f, "FriendMaterialButton_Enter", DialogResult.OK);
            int id = Editor.Id("select id from friend_material where notes='h15素材' and content='今日行情' and label_list='" + property + "'");

            FriendMaterialModifyForm edit = Admin.Show(new FriendMaterialModifyForm(id));
            Assert.Equal(property, Convert.ToInt32(Admin.Find<ComboBox>(edit, "comboBox_Status").SelectedValue));
            Admin.Find<TextBox>(edit, "FriendMaterialTextBox_content").Text = "明日行情";
            Admin.Click(edit, "FriendMaterialButton_Enter", DialogResult.OK);
            Assert.Equal(1, Admin.Count("select count(*) from friend_material where id=" + id + " and content='明日行情'"));

            Admin.Exec("delete from friend_photo where friend_id=" + id);
            string png = Path.Combine(Path.GetTempPath(), "h15photo.png");
            File.Copy(Path.Combine(Session.Root, "res", "blank.png"), png, true);
            FriendPhotoModifyForm photo = Admin.Show(new FriendPhotoModifyForm(id));
            Admin.Find<TextBox>(photo, "textBox_Path").Text = png;
            Admin.Click(photo, "FriendPhotoButton_Enter", DialogResult.OK);
            string stored = "" + Session.Scalar("select restore_path from friend_photo where friend_id=" + id + " and org_name='h15photo.png'");
            Assert.StartsWith("upload_file\\", stored);
            Assert.True(File.Exists(Path.Combine(Editor.DocumentDir(), stored.Substring("upload_file\\".Length))));
        }

        [Fact]
        public void EditorFriendMaterial_NoCategoryRefused()
        {
            Assert.Null(Session.Login("admin", "admin"));
            FriendMaterialModifyForm f = Admin.Show(new FriendMaterialModifyForm());
            Admin.Find<TextBox>(f, "FriendMaterialTextBox_notes").Text = "h15无分类";
            Admin.Find<TextBox>(f, "FriendMaterialTextBox_content").Text = "x";
            string said = Admin.Click(f, "FriendMaterialButton_Enter", DialogResult.OK);
            f.Close();
            Assert.Contains("请选择对应的分类", said);
            Assert.Equal(0, Admin.Count("select count(*) from friend_material where notes='h15无分类'"));
        }
    }

    [Collection("program")]
    public class EditorReferenceTests
    {
        [Fact]
        public void EditorStock_AddByCodeAndEdit()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from stock where stock_id in ('915001','915002')");
            StockModifyForm f = Admin.Show(new StockModifyForm());
            Admin.Find<TextBox>(f, "StockTextBox_stock_id").Text = "915001";
            Admin.Find<TextBox>(f, "StockTextBox_stock_name").Text = "十五股份";
            Admin.Click(f, "StockButton_Enter", DialogResult.OK);
            int id = Editor.Id("select id from stock where stock_id='915001' and stock_name='十五股份' and enabled=1");

            StockModifyForm byCode = Admin.Show(new StockModifyForm("915001"));
            Assert.Equal("十五股份", Admin.Find<TextBox>(byCode, "StockTextBox_stock_name").Text);
            byCode.Close();

            StockModifyForm edit = Admin.Show(new StockModifyForm(id));
            Admin.Find<TextBox>(edit, "StockTextBox_stock_id").Text = "915002";
            Admin.Find<CheckBox>(edit, "checkBox_enabled").Checked = false;
            Admin.Click(edit, "StockButton_Enter", DialogResult.OK);
            Assert.Equal(1, Admin.Count("select count(*) from stock where id=" + id + " and stock_id='915002' and enabled=0"));
        }

        [Fact]
        public void EditorStock_CodeMustBeSixDigits()
        {
            Assert.Null(Session.Login("admin", "admin"));
            string said = null;
            // shown as the menu shows it: after a refused code the dialog is still open for the Abort sent later
            Editor.WithDialog<StockModifyForm>(() => Assert.Equal(DialogResult.Abort, new StockModifyForm().ShowDialog()), f =>
            {
                Admin.Find<TextBox>(f, "StockTextBox_stock_id").Text = "9150";
                Admin.Find<TextBox>(f, "StockTextBox_stock_name").Text = "短码";
                said = Admin.Click(f, "StockButton_Enter", DialogResult.OK);
                Timer later = new Timer();
                later.Interval = 300;
                later.Tick += delegate { later.Stop(); f.DialogResult = DialogResult.Abort; };
                later.Start();
            });
            Assert.Contains("6位数", said);
            Assert.Equal(0, Admin.Count("select count(*) from stock where stock_name='短码'"));
        }

        [Fact]
        public void EditorFinancePlatform_AddAndRename()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from finance_platform where platform_name like 'h15%'");
            FinancePlatformModifyForm f = Admin.Show(new FinancePlatformModifyForm());
            Admin.Find<TextBox>(f, "FinancePlatformTextBox_platform_name").Text = "h15平台";
            Admin.Click(f, "FinancePlatformButton_Enter", DialogResult.OK);
            int id = Editor.Id("select platform_id from finance_platform where platform_name='h15平台'");
            FinancePlatformModifyForm edit = Admin.Show(new FinancePlatformModifyForm(id));
            Assert.Equal("h15平台", Admin.Find<TextBox>(edit, "FinancePlatformTextBox_platform_name").Text);
            Admin.Find<TextBox>(edit, "FinancePlatformTextBox_platform_name").Text = "h15平台2";
            Admin.Click(edit, "FinancePlatformButton_Enter", DialogResult.OK);
            Assert.Equal(1, Admin.Count("select count(*) from finance_platform where platform_id=" + id + " and platform_name='h15平台2'"));

            FinancePlatformModifyForm empty = Admin.Show(new FinancePlatformModifyForm());
            Assert.Contains("平台名称不能为空", Admin.Click(empty, "FinancePlatformButton_Enter", DialogResult.OK));
            empty.Close();
        }

        [Fact]
        public void EditorJoinVersion_AddAndEdit()
        {
            Assert.Null(Session.Login("admin", "admin"));
            Admin.Exec("delete from join_version where name like 'h15%'");
            JoinVersionModifyForm f = Admin.Show(new JoinVersionModifyForm());
            Admin.Find<TextBox>(f, "JoinVersionTextBox_name").Text = "h15版本";
            Admin.Find<TextBox>(f, "JoinVersionTextBox_note").Text = "试用";
            Admin.Click(f, "JoinVersionButton_Enter", DialogResult.OK);
            int id = Editor.Id("select id from join_version where name='h15版本' and note='试用' and is_effective=1");
            JoinVersionModifyForm edit = Admin.Show(new JoinVersionModifyForm(id));
            Admin.Find<CheckBox>(edit, "checkBoxEFFECTIVE").Checked = false;
            Admin.Click(edit, "JoinVersionButton_Enter", DialogResult.OK);
            Assert.Equal(1, Admin.Count("select count(*) from join_version where id=" + id + " and is_effective=0"));

            JoinVersionModifyForm empty = Admin.Show(new JoinVersionModifyForm());
            Admin.Find<TextBox>(empty, "JoinVersionTextBox_name").Text = "  ";
            Assert.Contains("请输入名称", Admin.Click(empty, "JoinVersionButton_Enter", DialogResult.OK));
            empty.Close();
        }
    }
}
