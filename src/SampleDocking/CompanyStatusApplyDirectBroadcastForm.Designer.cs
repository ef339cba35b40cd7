using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class CompanyStatusApplyDirectBroadcastForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelCustomerName;
        private Label labelCustomerNameValue;
        private Label labelStatus;
        private Label labelStatusValue;
        private Label labelNotes;
        private RichTextBox richTextBoxNotes;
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

        private Label newLabel(string name, string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Name = name;
            label.Text = text;
            return label;
        }

        private void InitializeComponent()
        {
            this.labelCustomerName = newLabel("labelCustomerName", "客户：", 20, 20);
            this.labelCustomerNameValue = newLabel("labelCustomerNameValue", "", 100, 20);
            this.labelStatus = newLabel("labelStatus", "直播室：", 20, 46);
            this.labelStatusValue = newLabel("labelStatusValue", "", 100, 46);
            this.labelNotes = newLabel("labelNotes", "申请说明：", 20, 72);
            this.richTextBoxNotes = new RichTextBox();
            this.richTextBoxNotes.Location = new Point(100, 70);
            this.richTextBoxNotes.MaxLength = 200;
            this.richTextBoxNotes.Name = "richTextBoxNotes";
            this.richTextBoxNotes.Size = new Size(180, 70);
            this.richTextBoxNotes.TabIndex = 1;
            this.richTextBoxNotes.Text = "";
            this.buttonSure = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // buttonSure
            // 
            this.buttonSure.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonSure.FlatStyle = FlatStyle.Popup;
            this.buttonSure.ForeColor = Color.White;
            this.buttonSure.Location = new Point(60, 156);
            this.buttonSure.Name = "buttonSure";
            this.buttonSure.Size = new Size(75, 23);
            this.buttonSure.TabIndex = 5;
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
            this.buttonCancel.Location = new Point(165, 156);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CompanyStatusApplyDirectBroadcastForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(300, 195);
            this.Controls.Add(this.labelCustomerName);
            this.Controls.Add(this.labelCustomerNameValue);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelStatusValue);
            this.Controls.Add(this.labelNotes);
            this.Controls.Add(this.richTextBoxNotes);
            this.Controls.Add(this.buttonSure);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompanyStatusApplyDirectBroadcastForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "申请开通直播室";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
