namespace SampleDocking
{
    partial class PrivilegeCopyForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrivilegeCopyForm));
            this.labelprovince_id = new System.Windows.Forms.Label();
            this.CityInfoButton_Cancel = new System.Windows.Forms.Button();
            this.comboBoxGroupSource = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxGroupDest = new System.Windows.Forms.ComboBox();
            this.btnGroupCopy = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxRoleSource = new System.Windows.Forms.ComboBox();
            this.comboBoxRoleDest = new System.Windows.Forms.ComboBox();
            this.btnRoleCopy = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnUserCopy = new System.Windows.Forms.Button();
            this.comboBoxUserDest = new System.Windows.Forms.ComboBox();
            this.comboBoxUserSource = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelprovince_id
            // 
            this.labelprovince_id.AutoSize = true;
            this.labelprovince_id.Location = new System.Drawing.Point(17, 43);
            this.labelprovince_id.Name = "labelprovince_id";
            this.labelprovince_id.Size = new System.Drawing.Size(53, 12);
            this.labelprovince_id.TabIndex = 0;
            this.labelprovince_id.Text = "从部门：";
            // 
            // CityInfoButton_Cancel
            // 
            this.CityInfoButton_Cancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.CityInfoButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CityInfoButton_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CityInfoButton_Cancel.ForeColor = System.Drawing.Color.White;
            this.CityInfoButton_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CityInfoButton_Cancel.Location = new System.Drawing.Point(297, 193);
            this.CityInfoButton_Cancel.Name = "CityInfoButton_Cancel";
            this.CityInfoButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.CityInfoButton_Cancel.TabIndex = 10;
            this.CityInfoButton_Cancel.Text = "关闭";
            this.CityInfoButton_Cancel.UseVisualStyleBackColor = false;
            this.CityInfoButton_Cancel.Click += new System.EventHandler(this.CityInfoButton_Cancel_Click);
            // 
            // comboBoxGroupSource
            // 
            this.comboBoxGroupSource.DropDownHeight = 150;
            this.comboBoxGroupSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroupSource.DropDownWidth = 200;
            this.comboBoxGroupSource.FormattingEnabled = true;
            this.comboBoxGroupSource.IntegralHeight = false;
            this.comboBoxGroupSource.Location = new System.Drawing.Point(66, 39);
            this.comboBoxGroupSource.Name = "comboBoxGroupSource";
            this.comboBoxGroupSource.Size = new System.Drawing.Size(95, 20);
            this.comboBoxGroupSource.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(168, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "复制到：";
            // 
            // comboBoxGroupDest
            // 
            this.comboBoxGroupDest.DropDownHeight = 150;
            this.comboBoxGroupDest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroupDest.DropDownWidth = 200;
            this.comboBoxGroupDest.FormattingEnabled = true;
            this.comboBoxGroupDest.IntegralHeight = false;
            this.comboBoxGroupDest.Location = new System.Drawing.Point(215, 39);
            this.comboBoxGroupDest.Name = "comboBoxGroupDest";
            this.comboBoxGroupDest.Size = new System.Drawing.Size(95, 20);
            this.comboBoxGroupDest.TabIndex = 2;
            // 
            // btnGroupCopy
            // 
            this.btnGroupCopy.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.btnGroupCopy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnGroupCopy.ForeColor = System.Drawing.Color.White;
            this.btnGroupCopy.Location = new System.Drawing.Point(317, 38);
            this.btnGroupCopy.Name = "btnGroupCopy";
            this.btnGroupCopy.Size = new System.Drawing.Size(55, 23);
            this.btnGroupCopy.TabIndex = 3;
            this.btnGroupCopy.Text = "开始";
            this.btnGroupCopy.UseVisualStyleBackColor = false;
            this.btnGroupCopy.Click += new System.EventHandler(this.btnGroupCopy_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "从角色：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(168, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "复制到：";
            // 
            // comboBoxRoleSource
            // 
            this.comboBoxRoleSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRoleSource.FormattingEnabled = true;
            this.comboBoxRoleSource.Location = new System.Drawing.Point(66, 101);
            this.comboBoxRoleSource.Name = "comboBoxRoleSource";
            this.comboBoxRoleSource.Size = new System.Drawing.Size(95, 20);
            this.comboBoxRoleSource.TabIndex = 4;
            // 
            // comboBoxRoleDest
            // 
            this.comboBoxRoleDest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRoleDest.FormattingEnabled = true;
            this.comboBoxRoleDest.Location = new System.Drawing.Point(215, 101);
            this.comboBoxRoleDest.Name = "comboBoxRoleDest";
            this.comboBoxRoleDest.Size = new System.Drawing.Size(95, 20);
            this.comboBoxRoleDest.TabIndex = 5;
            // 
            // btnRoleCopy
            // 
            this.btnRoleCopy.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.btnRoleCopy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRoleCopy.ForeColor = System.Drawing.Color.White;
            this.btnRoleCopy.Location = new System.Drawing.Point(317, 100);
            this.btnRoleCopy.Name = "btnRoleCopy";
            this.btnRoleCopy.Size = new System.Drawing.Size(55, 23);
            this.btnRoleCopy.TabIndex = 6;
            this.btnRoleCopy.Text = "开始";
            this.btnRoleCopy.UseVisualStyleBackColor = false;
            this.btnRoleCopy.Click += new System.EventHandler(this.btnRoleCopy_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(269, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "当创建了新的部门，其权限要和之前某个部门一样";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.Black;
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox1.Location = new System.Drawing.Point(18, 67);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(352, 1);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(269, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "当创建了新的角色，其权限要和之前某个角色一样";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.Black;
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox2.Location = new System.Drawing.Point(18, 132);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(352, 1);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            // 
            // btnUserCopy
            // 
            this.btnUserCopy.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.btnUserCopy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUserCopy.ForeColor = System.Drawing.Color.White;
            this.btnUserCopy.Location = new System.Drawing.Point(317, 160);
            this.btnUserCopy.Name = "btnUserCopy";
            this.btnUserCopy.Size = new System.Drawing.Size(55, 23);
            this.btnUserCopy.TabIndex = 9;
            this.btnUserCopy.Text = "开始";
            this.btnUserCopy.UseVisualStyleBackColor = false;
            this.btnUserCopy.Click += new System.EventHandler(this.btnUserCopy_Click);
            // 
            // comboBoxUserDest
            // 
            this.comboBoxUserDest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserDest.FormattingEnabled = true;
            this.comboBoxUserDest.Location = new System.Drawing.Point(215, 161);
            this.comboBoxUserDest.Name = "comboBoxUserDest";
            this.comboBoxUserDest.Size = new System.Drawing.Size(95, 20);
            this.comboBoxUserDest.TabIndex = 8;
            // 
            // comboBoxUserSource
            // 
            this.comboBoxUserSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserSource.FormattingEnabled = true;
            this.comboBoxUserSource.Location = new System.Drawing.Point(66, 161);
            this.comboBoxUserSource.Name = "comboBoxUserSource";
            this.comboBoxUserSource.Size = new System.Drawing.Size(95, 20);
            this.comboBoxUserSource.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(168, 165);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "复制到：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 141);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(329, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = "当创建了新的工号，其单独设置的个人权限要和某个工号一样";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 165);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 13;
            this.label9.Text = "从个人：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 198);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "注意：复制admin权限无意义";
            // 
            // PrivilegeCopyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(390, 224);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnUserCopy);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.comboBoxUserDest);
            this.Controls.Add(this.btnRoleCopy);
            this.Controls.Add(this.comboBoxUserSource);
            this.Controls.Add(this.btnGroupCopy);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBoxRoleDest);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxGroupDest);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboBoxRoleSource);
            this.Controls.Add(this.comboBoxGroupSource);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.CityInfoButton_Cancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelprovince_id);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrivilegeCopyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Blue;
            this.Text = "权限复制";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelprovince_id;
        private System.Windows.Forms.Button CityInfoButton_Cancel;
        private System.Windows.Forms.ComboBox comboBoxGroupSource;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxGroupDest;
        private System.Windows.Forms.Button btnGroupCopy;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxRoleSource;
        private System.Windows.Forms.ComboBox comboBoxRoleDest;
        private System.Windows.Forms.Button btnRoleCopy;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnUserCopy;
        private System.Windows.Forms.ComboBox comboBoxUserDest;
        private System.Windows.Forms.ComboBox comboBoxUserSource;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label1;
    }
}
