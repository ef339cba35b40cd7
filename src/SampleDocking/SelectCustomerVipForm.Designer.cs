using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class SelectCustomerVipForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelCustomer;
        private Label labelCustomerName;
        private Label labelVip;
        private ComboBox comboBoxVip;
        private Label labelStart;
        private DateTimePicker dateTimePickerStart;
        private Label labelOver;
        private DateTimePicker dateTimePickerOver;
        private Label labelExten;
        private DateTimePicker dateTimePickerExten;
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

        private Label newLabel(string name, string text, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(20, y);
            label.Name = name;
            label.Text = text;
            return label;
        }

        private DateTimePicker newPicker(string name, int y, int tab)
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = "yyyy-MM-dd";
            picker.ShowCheckBox = true;
            picker.Location = new Point(110, y - 4);
            picker.Name = name;
            picker.Size = new Size(150, 21);
            picker.TabIndex = tab;
            return picker;
        }

        private void InitializeComponent()
        {
            this.labelCustomer = newLabel("labelCustomer", "客户：", 20);
            this.labelCustomerName = newLabel("labelCustomerName", "", 20);
            this.labelCustomerName.Location = new Point(110, 20);
            this.labelVip = newLabel("labelVip", "合作用户类别：", 52);
            this.comboBoxVip = new ComboBox();
            this.labelStart = newLabel("labelStart", "服务开始日期：", 84);
            this.dateTimePickerStart = newPicker("dateTimePickerStart", 84, 2);
            this.labelOver = newLabel("labelOver", "服务到期日期：", 116);
            this.dateTimePickerOver = newPicker("dateTimePickerOver", 116, 3);
            this.labelExten = newLabel("labelExten", "服务延期日期：", 148);
            this.dateTimePickerExten = newPicker("dateTimePickerExten", 148, 4);
            this.buttonSure = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // comboBoxVip
            // 
            this.comboBoxVip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxVip.Location = new Point(110, 48);
            this.comboBoxVip.Name = "comboBoxVip";
            this.comboBoxVip.Size = new Size(150, 20);
            this.comboBoxVip.TabIndex = 1;
            // 
            // buttonSure
            // 
            this.buttonSure.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonSure.FlatStyle = FlatStyle.Popup;
            this.buttonSure.ForeColor = Color.White;
            this.buttonSure.Location = new Point(60, 186);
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
            this.buttonCancel.Location = new Point(160, 186);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SelectCustomerVipForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(290, 224);
            this.Controls.Add(this.labelCustomer);
            this.Controls.Add(this.labelCustomerName);
            this.Controls.Add(this.labelVip);
            this.Controls.Add(this.comboBoxVip);
            this.Controls.Add(this.labelStart);
            this.Controls.Add(this.dateTimePickerStart);
            this.Controls.Add(this.labelOver);
            this.Controls.Add(this.dateTimePickerOver);
            this.Controls.Add(this.labelExten);
            this.Controls.Add(this.dateTimePickerExten);
            this.Controls.Add(this.buttonSure);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectCustomerVipForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "修改合作用户";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
