using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class CustomerImportFastForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox textBoxContent;
        private Button buttonImport;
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
            this.label1 = new Label();
            this.textBoxContent = new TextBox();
            this.buttonImport = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "每行一个客户：姓名 电话（姓名可省略）";
            // 
            // textBoxContent
            // 
            this.textBoxContent.Location = new Point(12, 32);
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ScrollBars = ScrollBars.Vertical;
            this.textBoxContent.Size = new Size(396, 150);
            this.textBoxContent.TabIndex = 0;
            // 
            // buttonImport
            // 
            this.buttonImport.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonImport.FlatStyle = FlatStyle.Popup;
            this.buttonImport.ForeColor = Color.White;
            this.buttonImport.Location = new Point(246, 194);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new Size(75, 23);
            this.buttonImport.TabIndex = 1;
            this.buttonImport.Text = "导入";
            this.buttonImport.UseVisualStyleBackColor = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonCancel.FlatStyle = FlatStyle.Popup;
            this.buttonCancel.ForeColor = Color.White;
            this.buttonCancel.Location = new Point(333, 194);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CustomerImportFastForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(420, 230);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerImportFastForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "快速导入客户";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
