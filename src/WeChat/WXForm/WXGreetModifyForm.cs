using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using SampleDocking;

namespace Wechat.WXForm
{
    /// <summary>
    /// 聊天窗口常用语的新建/修改：目录（保存名称）或文本（保存内容），归属于员工自己的一个目录或初始目录。
    /// 保存后把这一条交给mAddListEventHandle（新建）或mModifyEventHandle（修改）
    /// </summary>
    public class WXGreetModifyForm : DotNetMagicForm
    {
        public delegate void addListEventHandler(GreetInfo info);

        public delegate void modifyListEventHandler(GreetInfo info);

        public event addListEventHandler mAddListEventHandle;

        public event modifyListEventHandler mModifyEventHandle;

        /// <summary>
        /// 0为新建
        /// </summary>
        private int id = 0;
        private int status = 0;

        private ComboBox comboBoxParentId;
        private ComboBox comboBoxType;
        private TextBox textBoxContent;
        private Label labelparentid;
        private Label labeltype;
        private Label label1;
        private Button GreetButton_Enter;
        private Button GreetButton_Cancel;

        public WXGreetModifyForm()
        {
            InitializeComponent();
            setSearchBox();
        }

        public WXGreetModifyForm(int id)
        {
            this.id = id;
            InitializeComponent();
            setSearchBox();
            read(id);
        }

        private void read(int id)
        {
            GreetInfo info = new GreetInfo();
            new GreetDB().get(id, info);
            status = info.status;
            comboBoxParentId.SelectedValue = info.parentid;
            comboBoxType.SelectedIndex = info.type == 0 ? 0 : 1;
            textBoxContent.Text = info.type == 0 ? info.name : info.content;
        }

        /// <summary>
        /// 归属目录：初始目录和员工自己的目录
        /// </summary>
        private void setSearchBox()
        {
            List<GreetInfo> lists = new List<GreetInfo>();
            GreetInfo root = new GreetInfo();
            root.id = -1;
            root.name = "初始目录";
            lists.Add(root);

            List<GreetInfo> all = new List<GreetInfo>();
            new GreetDB().getAllByUser(all, WeChatRunContext.getInstance().user_id);
            foreach (GreetInfo info in all)
            {
                if (info.type == 0 && info.id != id)
                    lists.Add(info);
            }
            comboBoxParentId.DisplayMember = "name";
            comboBoxParentId.ValueMember = "id";
            comboBoxParentId.DataSource = lists;

            comboBoxType.Items.Add("目录");
            comboBoxType.Items.Add("文本");
            comboBoxType.SelectedIndex = 1;
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            label1.Text = comboBoxType.SelectedIndex == 0 ? "目录名称：" : "文本内容：";
        }

        private void GreetButton_Enter_Click(object sender, EventArgs e)
        {
            GreetInfo info = new GreetInfo();
            info.type = comboBoxType.SelectedIndex == 0 ? 0 : 1;
            string text = textBoxContent.Text.Trim();
            if (text.Length == 0)
            {
                CrmMessageBox.Show(info.type == 0 ? "请输入目录名称" : "请输入文本内容", "提醒窗口");
                return;
            }
            // 文本在树的第一层显示名称，名称取内容的前128个字
            info.name = text.Length > 128 ? text.Substring(0, 128) : text;
            if (info.type != 0)
                info.content = text;
            info.parentid = comboBoxParentId.SelectedValue == null ? -1 : Convert.ToInt32(comboBoxParentId.SelectedValue);
            info.user_id = WeChatRunContext.getInstance().user_id;
            info.status = status;

            GreetDB db = new GreetDB();
            if (id == 0)
            {
                if (db.add(info) != 0)
                {
                    CrmMessageBox.Show("保存失败", "提醒窗口");
                    return;
                }
                if (mAddListEventHandle != null)
                    mAddListEventHandle(info);
            }
            else
            {
                info.id = id;
                if (db.update(id, info) != 0)
                {
                    CrmMessageBox.Show("保存失败", "提醒窗口");
                    return;
                }
                if (mModifyEventHandle != null)
                    mModifyEventHandle(info);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void GreetButton_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.comboBoxParentId = new ComboBox();
            this.comboBoxType = new ComboBox();
            this.textBoxContent = new TextBox();
            this.labelparentid = new Label();
            this.labeltype = new Label();
            this.label1 = new Label();
            this.GreetButton_Enter = new Button();
            this.GreetButton_Cancel = new Button();
            this.SuspendLayout();
            // 
            // labelparentid
            // 
            this.labelparentid.AutoSize = true;
            this.labelparentid.Location = new Point(13, 13);
            this.labelparentid.Name = "labelparentid";
            this.labelparentid.Text = "归属目录：";
            // 
            // comboBoxParentId
            // 
            this.comboBoxParentId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxParentId.Location = new Point(75, 9);
            this.comboBoxParentId.Name = "comboBoxParentId";
            this.comboBoxParentId.Size = new Size(116, 20);
            this.comboBoxParentId.TabIndex = 1;
            // 
            // labeltype
            // 
            this.labeltype.AutoSize = true;
            this.labeltype.Location = new Point(206, 13);
            this.labeltype.Name = "labeltype";
            this.labeltype.Text = "类型：";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxType.Location = new Point(246, 9);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new Size(103, 20);
            this.comboBoxType.TabIndex = 2;
            this.comboBoxType.SelectedIndexChanged += new EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 43);
            this.label1.Name = "label1";
            this.label1.Text = "文本内容：";
            // 
            // textBoxContent
            // 
            this.textBoxContent.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxContent.Location = new Point(75, 40);
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.Size = new Size(275, 117);
            this.textBoxContent.TabIndex = 3;
            // 
            // GreetButton_Enter
            // 
            this.GreetButton_Enter.BackColor = Color.FromArgb(42, 86, 155);
            this.GreetButton_Enter.FlatStyle = FlatStyle.Popup;
            this.GreetButton_Enter.ForeColor = Color.White;
            this.GreetButton_Enter.Location = new Point(184, 163);
            this.GreetButton_Enter.Name = "GreetButton_Enter";
            this.GreetButton_Enter.Size = new Size(75, 23);
            this.GreetButton_Enter.TabIndex = 4;
            this.GreetButton_Enter.Text = "确定";
            this.GreetButton_Enter.UseVisualStyleBackColor = false;
            this.GreetButton_Enter.Click += new EventHandler(this.GreetButton_Enter_Click);
            // 
            // GreetButton_Cancel
            // 
            this.GreetButton_Cancel.BackColor = Color.FromArgb(42, 86, 155);
            this.GreetButton_Cancel.DialogResult = DialogResult.Cancel;
            this.GreetButton_Cancel.FlatStyle = FlatStyle.Popup;
            this.GreetButton_Cancel.ForeColor = Color.White;
            this.GreetButton_Cancel.Location = new Point(274, 163);
            this.GreetButton_Cancel.Name = "GreetButton_Cancel";
            this.GreetButton_Cancel.Size = new Size(75, 23);
            this.GreetButton_Cancel.TabIndex = 5;
            this.GreetButton_Cancel.Text = "取消";
            this.GreetButton_Cancel.UseVisualStyleBackColor = false;
            this.GreetButton_Cancel.Click += new EventHandler(this.GreetButton_Cancel_Click);
            // 
            // WXGreetModifyForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.CancelButton = this.GreetButton_Cancel;
            this.ClientSize = new Size(362, 194);
            this.Controls.Add(this.labelparentid);
            this.Controls.Add(this.comboBoxParentId);
            this.Controls.Add(this.labeltype);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.GreetButton_Enter);
            this.Controls.Add(this.GreetButton_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WXGreetModifyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Silver;
            this.Text = "常用语";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
