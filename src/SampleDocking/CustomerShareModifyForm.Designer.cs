using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class CustomerShareModifyForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelCustomer;
        private TextBox textBoxCustomer;
        private Label labelToUser;
        private TextBox textBoxToUser;
        private LinkLabel linkLabelSelectUser;
        private Label labelBegin;
        private DateTimePicker dateTimePickerBegin;
        private Label labelEnd;
        private DateTimePicker dateTimePickerEnd;
        private Label labelContent;
        private RichTextBox richTextBoxContent;
        private Button buttonSure;
        private Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Label newLabel(string name, string text, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(20, y);
            label.Name = name;
            label.Text = text;
            return label;
        }

        private DateTimePicker newPicker(string name, int y, int tab)
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = "yyyy-MM-dd";
            picker.Location = new Point(90, y - 4);
            picker.Name = name;
            picker.Size = new Size(140, 21);
            picker.TabIndex = tab;
            return picker;
        }

        private void InitializeComponent()
        {
            this.labelCustomer = newLabel("labelCustomer", "客户：", 20);
            this.textBoxCustomer = new TextBox();
            this.labelToUser = newLabel("labelToUser", "共享给：", 50);
            this.textBoxToUser = new TextBox();
            this.linkLabelSelectUser = new LinkLabel();
            this.labelBegin = newLabel("labelBegin", "开始日期：", 80);
            this.dateTimePickerBegin = newPicker("dateTimePickerBegin", 80, 3);
            this.labelEnd = newLabel("labelEnd", "结束日期：", 110);
            this.dateTimePickerEnd = newPicker("dateTimePickerEnd", 110, 4);
            this.labelContent = newLabel("labelContent", "留言：", 140);
            this.richTextBoxContent = new RichTextBox();
            this.buttonSure = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // textBoxCustomer
            // 
            this.textBoxCustomer.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxCustomer.Location = new Point(90, 16);
            this.textBoxCustomer.Name = "textBoxCustomer";
            this.textBoxCustomer.ReadOnly = true;
            this.textBoxCustomer.Size = new Size(260, 21);
            this.textBoxCustomer.TabIndex = 0;
            // 
            // textBoxToUser
            // 
            this.textBoxToUser.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxToUser.Location = new Point(90, 46);
            this.textBoxToUser.Name = "textBoxToUser";
            this.textBoxToUser.ReadOnly = true;
            this.textBoxToUser.Size = new Size(210, 21);
            this.textBoxToUser.TabIndex = 1;
            // 
            // linkLabelSelectUser
            // 
            this.linkLabelSelectUser.AutoSize = true;
            this.linkLabelSelectUser.Location = new Point(310, 50);
            this.linkLabelSelectUser.Name = "linkLabelSelectUser";
            this.linkLabelSelectUser.TabIndex = 2;
            this.linkLabelSelectUser.TabStop = true;
            this.linkLabelSelectUser.Text = "选择";
            this.linkLabelSelectUser.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSelectUser_LinkClicked);
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Location = new Point(90, 136);
            this.richTextBoxContent.MaxLength = 255;
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.Size = new Size(260, 80);
            this.richTextBoxContent.TabIndex = 5;
            this.richTextBoxContent.Text = "";
            // 
            // buttonSure
            // 
            this.buttonSure.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonSure.FlatStyle = FlatStyle.Popup;
            this.buttonSure.ForeColor = Color.White;
            this.buttonSure.Location = new Point(90, 230);
            this.buttonSure.Name = "buttonSure";
            this.buttonSure.Size = new Size(75, 23);
            this.buttonSure.TabIndex = 6;
            this.buttonSure.Text = "确定";
            this.buttonSure.UseVisualStyleBackColor = false;
            this.buttonSure.Click += new System.EventHandler(this.buttonSure_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.FlatStyle = FlatStyle.Popup;
            this.buttonCancel.ForeColor = Color.White;
            this.buttonCancel.Location = new Point(200, 230);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CustomerShareModifyForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(375, 268);
            this.Controls.Add(this.labelCustomer);
            this.Controls.Add(this.textBoxCustomer);
            this.Controls.Add(this.labelToUser);
            this.Controls.Add(this.textBoxToUser);
            this.Controls.Add(this.linkLabelSelectUser);
            this.Controls.Add(this.labelBegin);
            this.Controls.Add(this.dateTimePickerBegin);
            this.Controls.Add(this.labelEnd);
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.labelContent);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.buttonSure);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerShareModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "共享客户";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
