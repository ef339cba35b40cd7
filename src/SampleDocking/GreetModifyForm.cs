/*
 * Shows a dialog that creates or edits one greeting entry and writes it through GreetDB. Both
 * constructors build the controls, then fill the parent list with a placeholder plus the root
 * folders and the type list with two rows; the id constructor then loads the stored entry into
 * those controls. On confirm the handler reads both lists and the text box, checks that the text
 * for the chosen type is not empty, and then adds or updates. The read method and the type list's
 * change handler switch the one text box's caption between folder name and text content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.dao;
using com.solvetec.crm.bean;

namespace SampleDocking
{
    /// <summary>
    /// Dialog that adds or edits one greeting entry. An entry is either a folder (type 0, which
    /// stores its name) or a text (type 1, which stores its content) placed under a parent folder.
    /// </summary>
    public class GreetModifyForm : DotNetMagicForm
    {
        /// <summary>
        /// Stays 0 when the form is made for a new entry. Saving then calls add; any other value
        /// calls update for that id.
        /// </summary>
        private int id;

        private IContainer components;
        private ComboBox comboBoxParentId;
        private TextBox textBoxContent;
        private ComboBox comboBoxType;
        private Label label1;
        private Button GreetButton_Cancel;
        private Button GreetButton_Enter;
        private Label labelparentid;
        private Label labeltype;

        /// <summary>
        /// Leaves id at 0, so the confirm handler adds a new entry and nothing is loaded.
        /// </summary>
        public GreetModifyForm()
        {
            InitializeComponent();

            setSearchBox();
        }

        public GreetModifyForm(int id)
        {
            this.id = id;
            
            InitializeComponent();

            setSearchBox();

            // Must run after setSearchBox. SelectedValue only selects an item once the combo boxes
            // have their data sources.
            read(id);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="id"></param>
        private void read(int id)
        {
            GreetInfo obj = new GreetInfo();

            GreetDB objDao = new GreetDB();

            // The fields of obj are read right after this call, so read relies on get to fill them
            // for this id.
            objDao.get(id, obj);

            textBoxContent.Text = obj.name.ToString();
            this.comboBoxParentId.SelectedValue = Convert.ToInt32(obj.parentid);
            this.comboBoxType.SelectedValue = Convert.ToInt32(obj.type);
            // Type 0 shows the folder-name caption; every other type shows the text caption.
            if (obj.type == 0)
            {
                label1.Text = "目录名称：";
            }
            else
            {
                label1.Text = "文本内容：";
            }


            // A folder shows its name (set above); only a text shows its content.
            if (obj.type != 0) textBoxContent.Text = obj.content.ToString();
            this.Refresh();
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GreetButton_Enter_Click(object sender, EventArgs e)
        {
            GreetInfo obj = new GreetInfo();

            GreetDB objDao = new GreetDB();

            // The type list only offers 0 and 1. Each type checks and saves a different field, and
            // any other value is refused without saving.
            int type = Convert.ToInt32(this.comboBoxType.SelectedValue);
            // For example, type 1 with an empty box shows the content prompt and returns, so the
            // dialog stays open and nothing is saved.
            if (type == 0)
            {
                if (textBoxContent.Text == "")
                {
                    CrmMessageBox.Show("请输入目录名称", "提醒窗口");
                    return;
                }
                // A folder sets only name and a text sets only content. The other field keeps
                // whatever a new GreetInfo holds, and the object goes to add or update that way.
                obj.name = textBoxContent.Text;
            }
            else if (type == 1)
            {
                if (textBoxContent.Text == "")
                {
                    CrmMessageBox.Show("请输入文本内容", "提醒窗口");
                    return;
                }
                obj.content = textBoxContent.Text;
            }
            else
            {
                CrmMessageBox.Show("目录类型有误", "提醒窗口");
                return;
            }
            obj.type = type;
            // The value comes from the parent list's id member. It is -1 for the placeholder, or
            // else the id of one of the root folders, because only root folders are offered as
            // parents.
            obj.parentid = Convert.ToInt32(this.comboBoxParentId.SelectedValue);
            // Every save, both add and update, sets status to 1.
            obj.status = 1;

            if (id == 0)
            {
                objDao.add(obj);
            }
            else
            {
                objDao.update(id, obj);
            }

            // Reached only after validation passes. Each refusal above returns first, so the user
            // can correct the input.
            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GreetButton_Cancel_Click(object sender, EventArgs e)
        {
            // The button is also the form's CancelButton and has DialogResult.Cancel, so Escape
            // closes the dialog too.
            this.Close();
        }

        /// <summary>
        /// Assigns data sources to controls made by InitializeComponent, so it must run after that
        /// method and before read.
        /// </summary>
        private void setSearchBox()
        {
            List<GreetInfo> lists = new List<GreetInfo>();
            GreetInfo info = new GreetInfo();
            GreetDB db = new GreetDB();

            // Placeholder top entry with id -1, listed ahead of the root folders. New entries
            // default to it, and choosing it saves parentid -1.
            info.id = -1;
            info.name = "初始目录";
            lists.Add(info);

            List<GreetInfo> tmep = new List<GreetInfo>();
            // The fetched list is appended after the placeholder. With two root folders, for
            // example, the parent list holds three items, and the placeholder is first.
            db.getRootLst(tmep);

            lists.AddRange(tmep);

            this.comboBoxParentId.DataSource = lists;
            comboBoxParentId.DisplayMember = "name";
            comboBoxParentId.ValueMember = "id";

            // The ids 0 and 1 here must match the type checks in read, the confirm handler and
            // comboBoxType_SelectedIndexChanged.
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("value", typeof(string));
            DataRow dr = dt.NewRow();
            dr[0] = 0;
            dr[1] = "目录";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr[0] = 1;
            dr[1] = "文本";
            dt.Rows.Add(dr);
            comboBoxType.DataSource = dt;
            comboBoxType.DisplayMember = "value";
            comboBoxType.ValueMember = "id";
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = 0;
            // Setting DataSource before ValueMember raises this event while SelectedValue is still
            // the bound row, so the conversion throws. The type then stays 0 and the folder
            // caption is shown.
            try
            {
                type = Convert.ToInt32(this.comboBoxType.SelectedValue);
            }
            catch (Exception)
            {
            }
            // Shares its rule with read: 0 means folder, and any other value, including a failed
            // conversion, means text.
            if (type == 0)
            {
                label1.Text = "目录名称：";
            }
            else
            {
                label1.Text = "文本内容：";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the three handlers. AcceptButton makes Enter
        /// run the confirm handler, and CancelButton makes Escape run the cancel handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GreetModifyForm));
            this.comboBoxParentId = new ComboBox();
            this.textBoxContent = new TextBox();
            this.comboBoxType = new ComboBox();
            this.label1 = new Label();
            this.GreetButton_Cancel = new Button();
            this.GreetButton_Enter = new Button();
            this.labelparentid = new Label();
            this.labeltype = new Label();
            this.SuspendLayout();
            // 
            // comboBoxParentId
            // 
            this.comboBoxParentId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxParentId.FormattingEnabled = true;
            this.comboBoxParentId.Location = new Point(75, 9);
            this.comboBoxParentId.Name = "comboBoxParentId";
            this.comboBoxParentId.Size = new Size(116, 20);
            this.comboBoxParentId.TabIndex = 1;
            // 
            // textBoxContent
            // 
            this.textBoxContent.BackColor = Color.White;
            this.textBoxContent.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxContent.ForeColor = Color.Black;
            this.textBoxContent.Location = new Point(75, 40);
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.Size = new Size(275, 117);
            this.textBoxContent.TabIndex = 3;
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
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
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "内    容：";
            // 
            // GreetButton_Cancel
            // 
            this.GreetButton_Cancel.BackColor = Color.FromArgb(42, 86, 155);
            this.GreetButton_Cancel.DialogResult = DialogResult.Cancel;
            this.GreetButton_Cancel.FlatStyle = FlatStyle.Popup;
            this.GreetButton_Cancel.ForeColor = Color.White;
            this.GreetButton_Cancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.GreetButton_Cancel.Location = new Point(274, 163);
            this.GreetButton_Cancel.Name = "GreetButton_Cancel";
            this.GreetButton_Cancel.Size = new Size(75, 23);
            this.GreetButton_Cancel.TabIndex = 5;
            this.GreetButton_Cancel.Text = "取消";
            this.GreetButton_Cancel.UseVisualStyleBackColor = false;
            this.GreetButton_Cancel.Click += new EventHandler(this.GreetButton_Cancel_Click);
            // 
            // GreetButton_Enter
            // 
            this.GreetButton_Enter.BackColor = Color.FromArgb(42, 86, 155);
            this.GreetButton_Enter.FlatStyle = FlatStyle.Popup;
            this.GreetButton_Enter.ForeColor = Color.White;
            this.GreetButton_Enter.ImageAlign = ContentAlignment.MiddleLeft;
            this.GreetButton_Enter.Location = new Point(184, 163);
            this.GreetButton_Enter.Name = "GreetButton_Enter";
            this.GreetButton_Enter.Size = new Size(75, 23);
            this.GreetButton_Enter.TabIndex = 4;
            this.GreetButton_Enter.Text = "确定";
            this.GreetButton_Enter.UseVisualStyleBackColor = false;
            this.GreetButton_Enter.Click += new EventHandler(this.GreetButton_Enter_Click);
            // 
            // labelparentid
            // 
            this.labelparentid.AutoSize = true;
            this.labelparentid.Location = new Point(13, 13);
            this.labelparentid.Name = "labelparentid";
            this.labelparentid.Size = new Size(65, 12);
            this.labelparentid.TabIndex = 0;
            this.labelparentid.Text = "归属目录：";
            // 
            // labeltype
            // 
            this.labeltype.AutoSize = true;
            this.labeltype.Location = new Point(206, 13);
            this.labeltype.Name = "labeltype";
            this.labeltype.Size = new Size(41, 12);
            this.labeltype.TabIndex = 0;
            this.labeltype.Text = "类型：";
            // 
            // GreetModifyForm
            // 
            this.AcceptButton = this.GreetButton_Enter;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.CancelButton = this.GreetButton_Cancel;
            this.ClientSize = new Size(362, 194);
            this.Controls.Add(this.comboBoxParentId);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GreetButton_Cancel);
            this.Controls.Add(this.GreetButton_Enter);
            this.Controls.Add(this.labelparentid);
            this.Controls.Add(this.labeltype);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GreetModifyForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Silver;
            this.Text = "GreetModifyForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
