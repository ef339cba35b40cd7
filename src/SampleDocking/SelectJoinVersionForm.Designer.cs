using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class SelectJoinVersionForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelJoinVersion;
        private ComboBox comboBoxJoinVersion;
        private Button buttonSure;
        private Button buttonCancel;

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
            this.labelJoinVersion = new Label();
            this.comboBoxJoinVersion = new ComboBox();
            this.buttonSure = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelJoinVersion
            // 
            this.labelJoinVersion.AutoSize = true;
            this.labelJoinVersion.Location = new Point(20, 24);
            this.labelJoinVersion.Name = "labelJoinVersion";
            this.labelJoinVersion.Size = new Size(65, 12);
            this.labelJoinVersion.TabIndex = 0;
            this.labelJoinVersion.Text = "合作版本：";
            // 
            // comboBoxJoinVersion
            // 
            this.comboBoxJoinVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxJoinVersion.Location = new Point(91, 20);
            this.comboBoxJoinVersion.Name = "comboBoxJoinVersion";
            this.comboBoxJoinVersion.Size = new Size(140, 20);
            this.comboBoxJoinVersion.TabIndex = 1;
            // 
            // buttonSure
            // 
            this.buttonSure.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonSure.FlatStyle = FlatStyle.Popup;
            this.buttonSure.ForeColor = Color.White;
            this.buttonSure.Location = new Point(50, 62);
            this.buttonSure.Name = "buttonSure";
            this.buttonSure.Size = new Size(75, 23);
            this.buttonSure.TabIndex = 2;
            this.buttonSure.Text = "确定";
            this.buttonSure.UseVisualStyleBackColor = false;
            this.buttonSure.Click += new System.EventHandler(this.buttonSure_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.FlatStyle = FlatStyle.Popup;
            this.buttonCancel.ForeColor = Color.White;
            this.buttonCancel.Location = new Point(140, 62);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SelectJoinVersionForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(260, 100);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSure);
            this.Controls.Add(this.comboBoxJoinVersion);
            this.Controls.Add(this.labelJoinVersion);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectJoinVersionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "选择合作版本";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
