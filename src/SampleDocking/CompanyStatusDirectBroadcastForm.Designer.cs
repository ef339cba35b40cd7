using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class CompanyStatusDirectBroadcastForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelCustomerName;
        private Label labelCustomerNameValue;
        private Label labelStatus;
        private ComboBox comboBoxStatus;
        private Label labelDate;
        private DateTimePicker dateTimePickerDate;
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
            this.labelStatus = newLabel("labelStatus", "直播室：", 20, 50);
            this.comboBoxStatus = new ComboBox();
            this.comboBoxStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStatus.Location = new Point(100, 46);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new Size(150, 20);
            this.comboBoxStatus.TabIndex = 1;
            this.labelDate = newLabel("labelDate", "开通日期：", 20, 80);
            this.dateTimePickerDate = new DateTimePicker();
            this.dateTimePickerDate.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerDate.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerDate.Location = new Point(100, 76);
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.dateTimePickerDate.Size = new Size(150, 21);
            this.dateTimePickerDate.TabIndex = 2;
            this.buttonSure = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // buttonSure
            // 
            this.buttonSure.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonSure.FlatStyle = FlatStyle.Popup;
            this.buttonSure.ForeColor = Color.White;
            this.buttonSure.Location = new Point(60, 116);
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
            this.buttonCancel.Location = new Point(165, 116);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CompanyStatusDirectBroadcastForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(300, 155);
            this.Controls.Add(this.labelCustomerName);
            this.Controls.Add(this.labelCustomerNameValue);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.comboBoxStatus);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.dateTimePickerDate);
            this.Controls.Add(this.buttonSure);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompanyStatusDirectBroadcastForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "开通直播室";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
