namespace SampleDocking
{
    partial class SmsDetailForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelFromUser;
        private System.Windows.Forms.Label labelToUser;
        private System.Windows.Forms.Label labelPdate;
        private System.Windows.Forms.Label labelAttach;
        private System.Windows.Forms.RichTextBox richTextBoxContent;
        private System.Windows.Forms.Button buttonClose;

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
            this.labelFromUser = new System.Windows.Forms.Label();
            this.labelToUser = new System.Windows.Forms.Label();
            this.labelPdate = new System.Windows.Forms.Label();
            this.labelAttach = new System.Windows.Forms.Label();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFromUser
            // 
            this.labelFromUser.AutoSize = true;
            this.labelFromUser.Location = new System.Drawing.Point(14, 12);
            this.labelFromUser.Name = "labelFromUser";
            this.labelFromUser.Size = new System.Drawing.Size(53, 12);
            this.labelFromUser.TabIndex = 0;
            this.labelFromUser.Text = "发信人：";
            // 
            // labelToUser
            // 
            this.labelToUser.AutoSize = true;
            this.labelToUser.Location = new System.Drawing.Point(180, 12);
            this.labelToUser.Name = "labelToUser";
            this.labelToUser.Size = new System.Drawing.Size(53, 12);
            this.labelToUser.TabIndex = 1;
            this.labelToUser.Text = "收信人：";
            // 
            // labelPdate
            // 
            this.labelPdate.AutoSize = true;
            this.labelPdate.Location = new System.Drawing.Point(14, 34);
            this.labelPdate.Name = "labelPdate";
            this.labelPdate.Size = new System.Drawing.Size(41, 12);
            this.labelPdate.TabIndex = 2;
            this.labelPdate.Text = "时间：";
            // 
            // labelAttach
            // 
            this.labelAttach.AutoSize = true;
            this.labelAttach.Location = new System.Drawing.Point(180, 34);
            this.labelAttach.Name = "labelAttach";
            this.labelAttach.Size = new System.Drawing.Size(0, 12);
            this.labelAttach.TabIndex = 3;
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Location = new System.Drawing.Point(14, 56);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.ReadOnly = true;
            this.richTextBoxContent.Size = new System.Drawing.Size(420, 200);
            this.richTextBoxContent.TabIndex = 4;
            this.richTextBoxContent.Text = "";
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Location = new System.Drawing.Point(359, 266);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // SmsDetailForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(448, 300);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.labelAttach);
            this.Controls.Add(this.labelPdate);
            this.Controls.Add(this.labelToUser);
            this.Controls.Add(this.labelFromUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SmsDetailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "短信详情";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
