namespace SampleDocking
{
    partial class GroupSendDetailForm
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
            this.labelWeixin = new System.Windows.Forms.Label();
            this.dataGridView_GroupSend = new System.Windows.Forms.DataGridView();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelWeixin
            // 
            this.labelWeixin.Location = new System.Drawing.Point(10, 10);
            this.labelWeixin.Name = "labelWeixin";
            this.labelWeixin.Size = new System.Drawing.Size(600, 12);
            this.labelWeixin.Text = "";
            this.labelWeixin.AutoSize = true;
            // 
            // dataGridView_GroupSend
            // 
            this.dataGridView_GroupSend.Location = new System.Drawing.Point(10, 30);
            this.dataGridView_GroupSend.Name = "dataGridView_GroupSend";
            this.dataGridView_GroupSend.Size = new System.Drawing.Size(620, 350);
            this.dataGridView_GroupSend.AllowUserToAddRows = false;
            this.dataGridView_GroupSend.AllowUserToDeleteRows = false;
            this.dataGridView_GroupSend.ReadOnly = true;
            this.dataGridView_GroupSend.RowHeadersVisible = false;
            this.dataGridView_GroupSend.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_GroupSend.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(282, 388);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "关闭";
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // GroupSendDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.labelWeixin);
            this.Controls.Add(this.dataGridView_GroupSend);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupSendDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "群发历史";
            this.CancelButton = this.buttonCancel;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelWeixin;
        private System.Windows.Forms.DataGridView dataGridView_GroupSend;
        private System.Windows.Forms.Button buttonCancel;
    }
}
