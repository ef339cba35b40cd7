namespace SampleDocking
{
    partial class AvgAllocCustomerForm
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
            this.labelCount = new System.Windows.Forms.Label();
            this.checkedListBoxUser = new System.Windows.Forms.CheckedListBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(20, 14);
            this.labelCount.Name = "labelCount";
            this.checkedListBoxUser.CheckOnClick = true;
            this.checkedListBoxUser.Location = new System.Drawing.Point(20, 38);
            this.checkedListBoxUser.Name = "checkedListBoxUser";
            this.checkedListBoxUser.Size = new System.Drawing.Size(280, 212);
            this.buttonOk.Location = new System.Drawing.Point(120, 262);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            this.buttonCancel.Location = new System.Drawing.Point(225, 262);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.ClientSize = new System.Drawing.Size(322, 300);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.checkedListBoxUser);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AvgAllocCustomerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "平均分配客户";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.CheckedListBox checkedListBoxUser;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}
