namespace SampleDocking
{
    partial class RolePrivilegeModifyForm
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
            this.labelResource = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxTarget = new System.Windows.Forms.ComboBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.buttonRevoke = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelResource
            // 
            this.labelResource.Location = new System.Drawing.Point(20, 15);
            this.labelResource.Name = "labelResource";
            this.labelResource.Size = new System.Drawing.Size(320, 30);
            this.labelResource.Text = "";
            this.labelResource.AutoSize = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 12);
            this.label1.Text = "角色：";
            this.label1.AutoSize = true;
            // 
            // comboBoxTarget
            // 
            this.comboBoxTarget.Location = new System.Drawing.Point(75, 55);
            this.comboBoxTarget.Name = "comboBoxTarget";
            this.comboBoxTarget.Size = new System.Drawing.Size(260, 20);
            this.comboBoxTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // buttonEnter
            // 
            this.buttonEnter.Location = new System.Drawing.Point(40, 115);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(75, 23);
            this.buttonEnter.Text = "授予";
            this.buttonEnter.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonEnter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonEnter.ForeColor = System.Drawing.Color.White;
            this.buttonEnter.UseVisualStyleBackColor = false;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // buttonRevoke
            // 
            this.buttonRevoke.Location = new System.Drawing.Point(140, 115);
            this.buttonRevoke.Name = "buttonRevoke";
            this.buttonRevoke.Size = new System.Drawing.Size(75, 23);
            this.buttonRevoke.Text = "收回";
            this.buttonRevoke.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonRevoke.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonRevoke.ForeColor = System.Drawing.Color.White;
            this.buttonRevoke.UseVisualStyleBackColor = false;
            this.buttonRevoke.Click += new System.EventHandler(this.buttonRevoke_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(240, 115);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // RolePrivilegeModifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 170);
            this.Controls.Add(this.labelResource);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxTarget);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.buttonRevoke);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RolePrivilegeModifyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改角色权限";
            this.CancelButton = this.buttonCancel;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelResource;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxTarget;
        private System.Windows.Forms.Button buttonEnter;
        private System.Windows.Forms.Button buttonRevoke;
        private System.Windows.Forms.Button buttonCancel;
    }
}
