namespace SampleDocking
{
    partial class UserLevelModifyForm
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
            this.textBoxLevelName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericAllocScale = new System.Windows.Forms.NumericUpDown();
            this.checkBoxDisableAlloc = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericPromoteDays = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxPromoteTo = new System.Windows.Forms.ComboBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 12);
            this.label1.Text = "等级名称：";
            this.label1.AutoSize = true;
            // 
            // textBoxLevelName
            // 
            this.textBoxLevelName.Location = new System.Drawing.Point(120, 15);
            this.textBoxLevelName.Name = "textBoxLevelName";
            this.textBoxLevelName.Size = new System.Drawing.Size(190, 21);
            this.textBoxLevelName.Text = "";
            this.textBoxLevelName.MaxLength = 60;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 12);
            this.label2.Text = "分配比例：";
            this.label2.AutoSize = true;
            // 
            // numericAllocScale
            // 
            this.numericAllocScale.Location = new System.Drawing.Point(120, 45);
            this.numericAllocScale.Name = "numericAllocScale";
            this.numericAllocScale.Size = new System.Drawing.Size(100, 21);
            this.numericAllocScale.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // checkBoxDisableAlloc
            // 
            this.checkBoxDisableAlloc.Location = new System.Drawing.Point(120, 75);
            this.checkBoxDisableAlloc.Name = "checkBoxDisableAlloc";
            this.checkBoxDisableAlloc.Size = new System.Drawing.Size(150, 20);
            this.checkBoxDisableAlloc.Text = "禁止分配客户";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 12);
            this.label3.Text = "晋级天数：";
            this.label3.AutoSize = true;
            // 
            // numericPromoteDays
            // 
            this.numericPromoteDays.Location = new System.Drawing.Point(120, 105);
            this.numericPromoteDays.Name = "numericPromoteDays";
            this.numericPromoteDays.Size = new System.Drawing.Size(100, 21);
            this.numericPromoteDays.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(20, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 12);
            this.label4.Text = "晋级到：";
            this.label4.AutoSize = true;
            // 
            // comboBoxPromoteTo
            // 
            this.comboBoxPromoteTo.Location = new System.Drawing.Point(120, 135);
            this.comboBoxPromoteTo.Name = "comboBoxPromoteTo";
            this.comboBoxPromoteTo.Size = new System.Drawing.Size(190, 20);
            this.comboBoxPromoteTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // buttonEnter
            // 
            this.buttonEnter.Location = new System.Drawing.Point(70, 185);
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
            this.buttonCancel.Location = new System.Drawing.Point(185, 185);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // UserLevelModifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 230);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxLevelName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericAllocScale);
            this.Controls.Add(this.checkBoxDisableAlloc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericPromoteDays);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxPromoteTo);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserLevelModifyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "员工等级";
            this.AcceptButton = this.buttonEnter;
            this.CancelButton = this.buttonCancel;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxLevelName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericAllocScale;
        private System.Windows.Forms.CheckBox checkBoxDisableAlloc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericPromoteDays;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxPromoteTo;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.Button buttonCancel;
    }
}
