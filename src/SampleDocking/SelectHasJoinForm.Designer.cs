using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class SelectHasJoinForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelHasJoin;
        private ComboBox comboBoxHasJoin;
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
            this.labelHasJoin = new Label();
            this.comboBoxHasJoin = new ComboBox();
            this.buttonSure = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelHasJoin
            // 
            this.labelHasJoin.AutoSize = true;
            this.labelHasJoin.Location = new Point(20, 24);
            this.labelHasJoin.Name = "labelHasJoin";
            this.labelHasJoin.Size = new Size(77, 12);
            this.labelHasJoin.TabIndex = 0;
            this.labelHasJoin.Text = "是否合作过：";
            // 
            // comboBoxHasJoin
            // 
            this.comboBoxHasJoin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxHasJoin.Location = new Point(101, 20);
            this.comboBoxHasJoin.Name = "comboBoxHasJoin";
            this.comboBoxHasJoin.Size = new Size(130, 20);
            this.comboBoxHasJoin.TabIndex = 1;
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
            // SelectHasJoinForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(260, 100);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSure);
            this.Controls.Add(this.comboBoxHasJoin);
            this.Controls.Add(this.labelHasJoin);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectHasJoinForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "是否合作过";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
