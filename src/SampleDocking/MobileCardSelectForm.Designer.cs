namespace SampleDocking
{
    partial class MobileCardSelectForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileCardSelectForm));
            this.label1 = new System.Windows.Forms.Label();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.ContactButton_Cancel = new System.Windows.Forms.Button();
            this.ContactButton_Enter = new System.Windows.Forms.Button();
            this.labelNotes = new System.Windows.Forms.Label();
            this.dataGridView_MobileCard = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MobileCard)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "手机号码：";
            // 
            // searchBox
            // 
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchBox.Location = new System.Drawing.Point(81, 16);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(101, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.WordWrap = false;
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(188, 15);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 2;
            this.searchButton.Text = "搜索";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // ContactButton_Cancel
            // 
            this.ContactButton_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ContactButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.ContactButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ContactButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ContactButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.ContactButton_Cancel.Location = new System.Drawing.Point(362, 273);
            this.ContactButton_Cancel.Name = "ContactButton_Cancel";
            this.ContactButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.ContactButton_Cancel.TabIndex = 5;
            this.ContactButton_Cancel.Text = "取消";
            this.ContactButton_Cancel.UseVisualStyleBackColor = false;
            this.ContactButton_Cancel.Click += new System.EventHandler(this.ContactButton_Cancel_Click);
            // 
            // ContactButton_Enter
            // 
            this.ContactButton_Enter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ContactButton_Enter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.ContactButton_Enter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ContactButton_Enter.ForeColor = System.Drawing.Color.White;
            this.ContactButton_Enter.Location = new System.Drawing.Point(259, 273);
            this.ContactButton_Enter.Name = "ContactButton_Enter";
            this.ContactButton_Enter.Size = new System.Drawing.Size(75, 23);
            this.ContactButton_Enter.TabIndex = 4;
            this.ContactButton_Enter.Text = "确定";
            this.ContactButton_Enter.UseVisualStyleBackColor = false;
            this.ContactButton_Enter.Click += new System.EventHandler(this.ContactButton_Enter_Click);
            // 
            // labelNotes
            // 
            this.labelNotes.AutoSize = true;
            this.labelNotes.Location = new System.Drawing.Point(295, 20);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(0, 12);
            this.labelNotes.TabIndex = 0;
            // 
            // dataGridView_MobileCard
            // 
            this.dataGridView_MobileCard.AllowUserToAddRows = false;
            this.dataGridView_MobileCard.AllowUserToDeleteRows = false;
            this.dataGridView_MobileCard.AllowUserToOrderColumns = true;
            this.dataGridView_MobileCard.BackgroundColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.dataGridView_MobileCard.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView_MobileCard.ColumnHeadersHeight = 27;
            this.dataGridView_MobileCard.Location = new System.Drawing.Point(19, 47);
            this.dataGridView_MobileCard.Name = "dataGridView_MobileCard";
            this.dataGridView_MobileCard.ReadOnly = true;
            this.dataGridView_MobileCard.RowHeadersWidth = 25;
            this.dataGridView_MobileCard.RowTemplate.Height = 23;
            this.dataGridView_MobileCard.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_MobileCard.Size = new System.Drawing.Size(418, 213);
            this.dataGridView_MobileCard.TabIndex = 7;
            this.dataGridView_MobileCard.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_UserMobile_DataBindingComplete);
            // 
            // MobileCardSelectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(451, 301);
            this.Controls.Add(this.dataGridView_MobileCard);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.ContactButton_Cancel);
            this.Controls.Add(this.ContactButton_Enter);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.labelNotes);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MobileCardSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = ((Crownwood.DotNetMagic.Common.VisualStyle)(4));
            this.Tag = "9";
            this.Text = "选择手机";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_MobileCard)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button ContactButton_Cancel;
        private System.Windows.Forms.Button ContactButton_Enter;
        private System.Windows.Forms.Label labelNotes;
        private System.Windows.Forms.DataGridView dataGridView_MobileCard;
    }
}
