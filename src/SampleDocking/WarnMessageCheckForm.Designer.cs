namespace SampleDocking
{
    partial class WarnMessageCheckForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ListView listViewRequest;
        private System.Windows.Forms.ColumnHeader columnHeaderUser;
        private System.Windows.Forms.ColumnHeader columnHeaderWeixin;
        private System.Windows.Forms.ColumnHeader columnHeaderWarnWord;
        private System.Windows.Forms.Label labelWarnWord;
        private System.Windows.Forms.RichTextBox richTextBoxContent;
        private System.Windows.Forms.Label labelAdvice;
        private System.Windows.Forms.TextBox textBoxAdvice;
        private System.Windows.Forms.Label labelTotalCount;
        private System.Windows.Forms.Button buttonAgree;
        private System.Windows.Forms.Button buttonRefuse;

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
            this.labelTitle = new System.Windows.Forms.Label();
            this.listViewRequest = new System.Windows.Forms.ListView();
            this.columnHeaderUser = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWeixin = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWarnWord = new System.Windows.Forms.ColumnHeader();
            this.labelWarnWord = new System.Windows.Forms.Label();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.labelAdvice = new System.Windows.Forms.Label();
            this.textBoxAdvice = new System.Windows.Forms.TextBox();
            this.labelTotalCount = new System.Windows.Forms.Label();
            this.buttonAgree = new System.Windows.Forms.Button();
            this.buttonRefuse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(14, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(197, 12);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "以下微信消息含有敏感词，请审核：";
            // 
            // listViewRequest
            // 
            this.listViewRequest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderUser,
            this.columnHeaderWeixin,
            this.columnHeaderWarnWord});
            this.listViewRequest.FullRowSelect = true;
            this.listViewRequest.GridLines = true;
            this.listViewRequest.HideSelection = false;
            this.listViewRequest.Location = new System.Drawing.Point(14, 30);
            this.listViewRequest.MultiSelect = false;
            this.listViewRequest.Name = "listViewRequest";
            this.listViewRequest.Size = new System.Drawing.Size(369, 90);
            this.listViewRequest.TabIndex = 1;
            this.listViewRequest.UseCompatibleStateImageBehavior = false;
            this.listViewRequest.View = System.Windows.Forms.View.Details;
            this.listViewRequest.SelectedIndexChanged += new System.EventHandler(this.listViewRequest_SelectedIndexChanged);
            // 
            // columnHeaderUser
            // 
            this.columnHeaderUser.Text = "员工";
            this.columnHeaderUser.Width = 80;
            // 
            // columnHeaderWeixin
            // 
            this.columnHeaderWeixin.Text = "微信";
            this.columnHeaderWeixin.Width = 120;
            // 
            // columnHeaderWarnWord
            // 
            this.columnHeaderWarnWord.Text = "敏感词";
            this.columnHeaderWarnWord.Width = 160;
            // 
            // labelWarnWord
            // 
            this.labelWarnWord.AutoSize = true;
            this.labelWarnWord.ForeColor = System.Drawing.Color.Red;
            this.labelWarnWord.Location = new System.Drawing.Point(14, 126);
            this.labelWarnWord.Name = "labelWarnWord";
            this.labelWarnWord.Size = new System.Drawing.Size(0, 12);
            this.labelWarnWord.TabIndex = 2;
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Location = new System.Drawing.Point(14, 142);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.ReadOnly = true;
            this.richTextBoxContent.Size = new System.Drawing.Size(369, 60);
            this.richTextBoxContent.TabIndex = 3;
            this.richTextBoxContent.Text = "";
            // 
            // labelAdvice
            // 
            this.labelAdvice.AutoSize = true;
            this.labelAdvice.Location = new System.Drawing.Point(14, 212);
            this.labelAdvice.Name = "labelAdvice";
            this.labelAdvice.Size = new System.Drawing.Size(65, 12);
            this.labelAdvice.TabIndex = 4;
            this.labelAdvice.Text = "审核意见：";
            // 
            // textBoxAdvice
            // 
            this.textBoxAdvice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxAdvice.Location = new System.Drawing.Point(80, 208);
            this.textBoxAdvice.Name = "textBoxAdvice";
            this.textBoxAdvice.Size = new System.Drawing.Size(303, 21);
            this.textBoxAdvice.TabIndex = 5;
            // 
            // labelTotalCount
            // 
            this.labelTotalCount.AutoSize = true;
            this.labelTotalCount.Location = new System.Drawing.Point(14, 244);
            this.labelTotalCount.Name = "labelTotalCount";
            this.labelTotalCount.Size = new System.Drawing.Size(65, 12);
            this.labelTotalCount.TabIndex = 6;
            this.labelTotalCount.Text = "共0条待审核";
            // 
            // buttonAgree
            // 
            this.buttonAgree.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonAgree.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonAgree.ForeColor = System.Drawing.Color.White;
            this.buttonAgree.Location = new System.Drawing.Point(210, 239);
            this.buttonAgree.Name = "buttonAgree";
            this.buttonAgree.Size = new System.Drawing.Size(92, 23);
            this.buttonAgree.TabIndex = 7;
            this.buttonAgree.Text = "同意发送";
            this.buttonAgree.UseVisualStyleBackColor = false;
            this.buttonAgree.Click += new System.EventHandler(this.buttonAgree_Click);
            // 
            // buttonRefuse
            // 
            this.buttonRefuse.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonRefuse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonRefuse.ForeColor = System.Drawing.Color.White;
            this.buttonRefuse.Location = new System.Drawing.Point(308, 239);
            this.buttonRefuse.Name = "buttonRefuse";
            this.buttonRefuse.Size = new System.Drawing.Size(75, 23);
            this.buttonRefuse.TabIndex = 8;
            this.buttonRefuse.Text = "拒绝";
            this.buttonRefuse.UseVisualStyleBackColor = false;
            this.buttonRefuse.Click += new System.EventHandler(this.buttonRefuse_Click);
            // 
            // WarnMessageCheckForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(395, 272);
            this.Controls.Add(this.buttonRefuse);
            this.Controls.Add(this.buttonAgree);
            this.Controls.Add(this.labelTotalCount);
            this.Controls.Add(this.textBoxAdvice);
            this.Controls.Add(this.labelAdvice);
            this.Controls.Add(this.richTextBoxContent);
            this.Controls.Add(this.labelWarnWord);
            this.Controls.Add(this.listViewRequest);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "WarnMessageCheckForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "敏感词审核";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WarnMessageCheckForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
