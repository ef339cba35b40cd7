namespace SampleDocking
{
    partial class SmsModifyForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelToUser;
        private System.Windows.Forms.TextBox textBoxToUser;
        private System.Windows.Forms.LinkLabel linkLabelSelectUser;
        private System.Windows.Forms.Label labelContent;
        private System.Windows.Forms.RichTextBox richTextBoxContent;
        private System.Windows.Forms.Label labelAttach;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelToUser = new System.Windows.Forms.Label();
            this.textBoxToUser = new System.Windows.Forms.TextBox();
            this.linkLabelSelectUser = new System.Windows.Forms.LinkLabel();
            this.labelContent = new System.Windows.Forms.Label();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.labelAttach = new System.Windows.Forms.Label();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelToUser
            // 
            this.labelToUser.AutoSize = true;
            this.labelToUser.Location = new System.Drawing.Point(14, 17);
            this.labelToUser.Name = "labelToUser";
            this.labelToUser.Size = new System.Drawing.Size(53, 12);
            this.labelToUser.TabIndex = 0;
            this.labelToUser.Text = "收信人：";
            // 
            // textBoxToUser
            // 
            this.textBoxToUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxToUser.Location = new System.Drawing.Point(70, 13);
            this.textBoxToUser.Name = "textBoxToUser";
            this.textBoxToUser.ReadOnly = true;
            this.textBoxToUser.Size = new System.Drawing.Size(312, 21);
            this.textBoxToUser.TabIndex = 1;
            // 
            // linkLabelSelectUser
            // 
            this.linkLabelSelectUser.AutoSize = true;
            this.linkLabelSelectUser.Location = new System.Drawing.Point(390, 17);
            this.linkLabelSelectUser.Name = "linkLabelSelectUser";
            this.linkLabelSelectUser.Size = new System.Drawing.Size(29, 12);
            this.linkLabelSelectUser.TabIndex = 2;
            this.linkLabelSelectUser.TabStop = true;
            this.linkLabelSelectUser.Text = "选择";
            this.linkLabelSelectUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelectUser_LinkClicked);
            // 
            // labelContent
            // 
            this.labelContent.AutoSize = true;
            this.labelContent.Location = new System.Drawing.Point(14, 46);
            this.labelContent.Name = "labelContent";
            this.labelContent.Size = new System.Drawing.Size(41, 12);
            this.labelContent.TabIndex = 3;
            this.labelContent.Text = "内容：";
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Location = new System.Drawing.Point(70, 43);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.Size = new System.Drawing.Size(349, 180);
            this.richTextBoxContent.TabIndex = 4;
            this.richTextBoxContent.Text = "";
            // 
            // labelAttach
            // 
            this.labelAttach.AutoSize = true;
            this.labelAttach.Location = new System.Drawing.Point(68, 233);
            this.labelAttach.Name = "labelAttach";
            this.labelAttach.Size = new System.Drawing.Size(0, 12);
            this.labelAttach.TabIndex = 5;
            // 
            // buttonSend
            // 
            this.buttonSend.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonSend.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonSend.ForeColor = System.Drawing.Color.White;
            this.buttonSend.Location = new System.Drawing.Point(263, 256);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(75, 23);
            this.buttonSend.TabIndex = 6;
            this.buttonSend.Text = "发送";
            this.buttonSend.UseVisualStyleBackColor = false;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(344, 256);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SmsModifyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(433, 291);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.labelAttach);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.labelContent);
            this.Controls.Add(this.linkLabelSelectUser);
            this.Controls.Add(this.textBoxToUser);
            this.Controls.Add(this.labelToUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SmsModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "发送站内短信";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
