namespace SampleDocking
{
    partial class UserPrivilegeDetailForm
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
            this.labelUser = new System.Windows.Forms.Label();
            this.dataGridView_Privilege = new System.Windows.Forms.DataGridView();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelUser
            // 
            this.labelUser.Location = new System.Drawing.Point(10, 10);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(400, 12);
            this.labelUser.Text = "";
            this.labelUser.AutoSize = true;
            // 
            // dataGridView_Privilege
            // 
            this.dataGridView_Privilege.Location = new System.Drawing.Point(10, 30);
            this.dataGridView_Privilege.Name = "dataGridView_Privilege";
            this.dataGridView_Privilege.Size = new System.Drawing.Size(500, 350);
            this.dataGridView_Privilege.AllowUserToAddRows = false;
            this.dataGridView_Privilege.AllowUserToDeleteRows = false;
            this.dataGridView_Privilege.ReadOnly = true;
            this.dataGridView_Privilege.RowHeadersVisible = false;
            this.dataGridView_Privilege.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_Privilege.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(222, 388);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "关闭";
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // UserPrivilegeDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 420);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.dataGridView_Privilege);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserPrivilegeDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "员工权限";
            this.CancelButton = this.buttonCancel;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.DataGridView dataGridView_Privilege;
        private System.Windows.Forms.Button buttonCancel;
    }
}
