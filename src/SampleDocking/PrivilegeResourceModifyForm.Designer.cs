namespace SampleDocking
{
    partial class PrivilegeResourceModifyForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.numericResourceId = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxResourceName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxParent = new System.Windows.Forms.ComboBox();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.checkBoxUser = new System.Windows.Forms.CheckBox();
            this.checkBoxGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxMaster = new System.Windows.Forms.CheckBox();
            this.checkBoxSpecial = new System.Windows.Forms.CheckBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 12);
            this.label1.Text = "功能号：";
            this.label1.AutoSize = true;
            // 
            // numericResourceId
            // 
            this.numericResourceId.Location = new System.Drawing.Point(100, 15);
            this.numericResourceId.Name = "numericResourceId";
            this.numericResourceId.Size = new System.Drawing.Size(100, 21);
            this.numericResourceId.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 12);
            this.label2.Text = "功能名称：";
            this.label2.AutoSize = true;
            // 
            // textBoxResourceName
            // 
            this.textBoxResourceName.Location = new System.Drawing.Point(100, 45);
            this.textBoxResourceName.Name = "textBoxResourceName";
            this.textBoxResourceName.Size = new System.Drawing.Size(210, 21);
            this.textBoxResourceName.Text = "";
            this.textBoxResourceName.MaxLength = 120;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 12);
            this.label3.Text = "父功能：";
            this.label3.AutoSize = true;
            // 
            // comboBoxParent
            // 
            this.comboBoxParent.Location = new System.Drawing.Point(100, 75);
            this.comboBoxParent.Name = "comboBoxParent";
            this.comboBoxParent.Size = new System.Drawing.Size(210, 20);
            this.comboBoxParent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.Location = new System.Drawing.Point(100, 105);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(100, 20);
            this.checkBoxAll.Text = "所有人";
            // 
            // checkBoxUser
            // 
            this.checkBoxUser.Location = new System.Drawing.Point(210, 105);
            this.checkBoxUser.Name = "checkBoxUser";
            this.checkBoxUser.Size = new System.Drawing.Size(100, 20);
            this.checkBoxUser.Text = "普通员工";
            // 
            // checkBoxGroup
            // 
            this.checkBoxGroup.Location = new System.Drawing.Point(100, 130);
            this.checkBoxGroup.Name = "checkBoxGroup";
            this.checkBoxGroup.Size = new System.Drawing.Size(100, 20);
            this.checkBoxGroup.Text = "部门主管";
            // 
            // checkBoxMaster
            // 
            this.checkBoxMaster.Location = new System.Drawing.Point(210, 130);
            this.checkBoxMaster.Name = "checkBoxMaster";
            this.checkBoxMaster.Size = new System.Drawing.Size(100, 20);
            this.checkBoxMaster.Text = "公司高层";
            // 
            // checkBoxSpecial
            // 
            this.checkBoxSpecial.Location = new System.Drawing.Point(100, 155);
            this.checkBoxSpecial.Name = "checkBoxSpecial";
            this.checkBoxSpecial.Size = new System.Drawing.Size(100, 20);
            this.checkBoxSpecial.Text = "机密";
            // 
            // buttonEnter
            // 
            this.buttonEnter.Location = new System.Drawing.Point(70, 230);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(75, 23);
            this.buttonEnter.Text = "确认";
            this.buttonEnter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonEnter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonEnter.ForeColor = System.Drawing.Color.White;
            this.buttonEnter.UseVisualStyleBackColor = false;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(185, 230);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // PrivilegeResourceModifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 280);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericResourceId);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxResourceName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxParent);
            this.Controls.Add(this.checkBoxAll);
            this.Controls.Add(this.checkBoxUser);
            this.Controls.Add(this.checkBoxGroup);
            this.Controls.Add(this.checkBoxMaster);
            this.Controls.Add(this.checkBoxSpecial);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrivilegeResourceModifyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "资源权限";
            this.AcceptButton = this.buttonEnter;
            this.CancelButton = this.buttonCancel;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericResourceId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxResourceName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxParent;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.CheckBox checkBoxUser;
        private System.Windows.Forms.CheckBox checkBoxGroup;
        private System.Windows.Forms.CheckBox checkBoxMaster;
        private System.Windows.Forms.CheckBox checkBoxSpecial;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.Button buttonCancel;
    }
}
