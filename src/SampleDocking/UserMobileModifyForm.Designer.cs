namespace SampleDocking
{
    partial class UserMobileModifyForm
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
            this.label_mobile = new System.Windows.Forms.Label();
            this.textBox_mobile = new System.Windows.Forms.TextBox();
            this.label_label = new System.Windows.Forms.Label();
            this.textBox_label = new System.Windows.Forms.TextBox();
            this.label_brand = new System.Windows.Forms.Label();
            this.textBox_brand = new System.Windows.Forms.TextBox();
            this.label_model = new System.Windows.Forms.Label();
            this.textBox_model = new System.Windows.Forms.TextBox();
            this.label_android_version = new System.Windows.Forms.Label();
            this.textBox_android_version = new System.Windows.Forms.TextBox();
            this.label_buy_cost = new System.Windows.Forms.Label();
            this.textBox_buy_cost = new System.Windows.Forms.TextBox();
            this.label_notes = new System.Windows.Forms.Label();
            this.textBox_notes = new System.Windows.Forms.TextBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_mobile
            // 
            this.label_mobile.Location = new System.Drawing.Point(20, 18);
            this.label_mobile.Name = "label_mobile";
            this.label_mobile.Size = new System.Drawing.Size(90, 12);
            this.label_mobile.Text = "手机号码：";
            this.label_mobile.AutoSize = true;
            // 
            // textBox_mobile
            // 
            this.textBox_mobile.Location = new System.Drawing.Point(120, 15);
            this.textBox_mobile.Name = "textBox_mobile";
            this.textBox_mobile.Size = new System.Drawing.Size(230, 21);
            this.textBox_mobile.Text = "";
            this.textBox_mobile.MaxLength = 30;
            // 
            // label_label
            // 
            this.label_label.Location = new System.Drawing.Point(20, 46);
            this.label_label.Name = "label_label";
            this.label_label.Size = new System.Drawing.Size(90, 12);
            this.label_label.Text = "标签：";
            this.label_label.AutoSize = true;
            // 
            // textBox_label
            // 
            this.textBox_label.Location = new System.Drawing.Point(120, 43);
            this.textBox_label.Name = "textBox_label";
            this.textBox_label.Size = new System.Drawing.Size(230, 21);
            this.textBox_label.Text = "";
            this.textBox_label.MaxLength = 60;
            // 
            // label_brand
            // 
            this.label_brand.Location = new System.Drawing.Point(20, 74);
            this.label_brand.Name = "label_brand";
            this.label_brand.Size = new System.Drawing.Size(90, 12);
            this.label_brand.Text = "品牌：";
            this.label_brand.AutoSize = true;
            // 
            // textBox_brand
            // 
            this.textBox_brand.Location = new System.Drawing.Point(120, 71);
            this.textBox_brand.Name = "textBox_brand";
            this.textBox_brand.Size = new System.Drawing.Size(230, 21);
            this.textBox_brand.Text = "";
            this.textBox_brand.MaxLength = 60;
            // 
            // label_model
            // 
            this.label_model.Location = new System.Drawing.Point(20, 102);
            this.label_model.Name = "label_model";
            this.label_model.Size = new System.Drawing.Size(90, 12);
            this.label_model.Text = "型号：";
            this.label_model.AutoSize = true;
            // 
            // textBox_model
            // 
            this.textBox_model.Location = new System.Drawing.Point(120, 99);
            this.textBox_model.Name = "textBox_model";
            this.textBox_model.Size = new System.Drawing.Size(230, 21);
            this.textBox_model.Text = "";
            this.textBox_model.MaxLength = 60;
            // 
            // label_android_version
            // 
            this.label_android_version.Location = new System.Drawing.Point(20, 130);
            this.label_android_version.Name = "label_android_version";
            this.label_android_version.Size = new System.Drawing.Size(90, 12);
            this.label_android_version.Text = "系统版本：";
            this.label_android_version.AutoSize = true;
            // 
            // textBox_android_version
            // 
            this.textBox_android_version.Location = new System.Drawing.Point(120, 127);
            this.textBox_android_version.Name = "textBox_android_version";
            this.textBox_android_version.Size = new System.Drawing.Size(230, 21);
            this.textBox_android_version.Text = "";
            this.textBox_android_version.MaxLength = 30;
            // 
            // label_buy_cost
            // 
            this.label_buy_cost.Location = new System.Drawing.Point(20, 158);
            this.label_buy_cost.Name = "label_buy_cost";
            this.label_buy_cost.Size = new System.Drawing.Size(90, 12);
            this.label_buy_cost.Text = "价格：";
            this.label_buy_cost.AutoSize = true;
            // 
            // textBox_buy_cost
            // 
            this.textBox_buy_cost.Location = new System.Drawing.Point(120, 155);
            this.textBox_buy_cost.Name = "textBox_buy_cost";
            this.textBox_buy_cost.Size = new System.Drawing.Size(230, 21);
            this.textBox_buy_cost.Text = "";
            this.textBox_buy_cost.MaxLength = 30;
            // 
            // label_notes
            // 
            this.label_notes.Location = new System.Drawing.Point(20, 186);
            this.label_notes.Name = "label_notes";
            this.label_notes.Size = new System.Drawing.Size(90, 12);
            this.label_notes.Text = "备注：";
            this.label_notes.AutoSize = true;
            // 
            // textBox_notes
            // 
            this.textBox_notes.Location = new System.Drawing.Point(120, 183);
            this.textBox_notes.Name = "textBox_notes";
            this.textBox_notes.Size = new System.Drawing.Size(230, 21);
            this.textBox_notes.Text = "";
            this.textBox_notes.MaxLength = 250;
            // 
            // buttonEnter
            // 
            this.buttonEnter.Location = new System.Drawing.Point(80, 221);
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
            this.buttonCancel.Location = new System.Drawing.Point(215, 221);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // UserMobileModifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 261);
            this.Controls.Add(this.label_mobile);
            this.Controls.Add(this.textBox_mobile);
            this.Controls.Add(this.label_label);
            this.Controls.Add(this.textBox_label);
            this.Controls.Add(this.label_brand);
            this.Controls.Add(this.textBox_brand);
            this.Controls.Add(this.label_model);
            this.Controls.Add(this.textBox_model);
            this.Controls.Add(this.label_android_version);
            this.Controls.Add(this.textBox_android_version);
            this.Controls.Add(this.label_buy_cost);
            this.Controls.Add(this.textBox_buy_cost);
            this.Controls.Add(this.label_notes);
            this.Controls.Add(this.textBox_notes);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserMobileModifyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改员工手机";
            this.AcceptButton = this.buttonEnter;
            this.CancelButton = this.buttonCancel;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_mobile;
        private System.Windows.Forms.TextBox textBox_mobile;
        private System.Windows.Forms.Label label_label;
        private System.Windows.Forms.TextBox textBox_label;
        private System.Windows.Forms.Label label_brand;
        private System.Windows.Forms.TextBox textBox_brand;
        private System.Windows.Forms.Label label_model;
        private System.Windows.Forms.TextBox textBox_model;
        private System.Windows.Forms.Label label_android_version;
        private System.Windows.Forms.TextBox textBox_android_version;
        private System.Windows.Forms.Label label_buy_cost;
        private System.Windows.Forms.TextBox textBox_buy_cost;
        private System.Windows.Forms.Label label_notes;
        private System.Windows.Forms.TextBox textBox_notes;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.Button buttonCancel;
    }
}
