using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class CustomerStockModifyForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelStock;
        private ComboBox comboBoxStock;
        private Label labelCost;
        private TextBox textBoxCost;
        private Label labelCount;
        private TextBox textBoxCount;
        private Label labelStatus;
        private ComboBox comboBoxStatus;
        private Label labelRecommend;
        private ComboBox comboBoxRecommend;
        private Label labelBuy;
        private DateTimePicker dateTimePickerBuy;
        private Label labelSell;
        private DateTimePicker dateTimePickerSell;
        private Label labelLoss;
        private TextBox textBoxLoss;
        private Label labelNotes;
        private TextBox textBoxNotes;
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

        private ComboBox newCombo(string name, int y, int tab)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(100, y - 4);
            combo.Name = name;
            combo.Size = new Size(160, 20);
            combo.TabIndex = tab;
            return combo;
        }

        private TextBox newTextBox(string name, int y, int tab)
        {
            TextBox box = new TextBox();
            box.BorderStyle = BorderStyle.FixedSingle;
            box.Location = new Point(100, y - 4);
            box.Name = name;
            box.Size = new Size(160, 21);
            box.TabIndex = tab;
            return box;
        }

        private DateTimePicker newPicker(string name, int y, int tab)
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = "yyyy-MM-dd";
            picker.Location = new Point(100, y - 4);
            picker.Name = name;
            picker.Size = new Size(160, 21);
            picker.TabIndex = tab;
            return picker;
        }

        private void InitializeComponent()
        {
            this.labelStock = newLabel("labelStock", "股票：", 20);
            this.comboBoxStock = newCombo("comboBoxStock", 20, 1);
            this.labelCost = newLabel("labelCost", "成本价：", 50);
            this.textBoxCost = newTextBox("textBoxCost", 50, 2);
            this.labelCount = newLabel("labelCount", "股数：", 80);
            this.textBoxCount = newTextBox("textBoxCount", 80, 3);
            this.labelStatus = newLabel("labelStatus", "状态：", 110);
            this.comboBoxStatus = newCombo("comboBoxStatus", 110, 4);
            this.labelRecommend = newLabel("labelRecommend", "属性：", 140);
            this.comboBoxRecommend = newCombo("comboBoxRecommend", 140, 5);
            this.labelBuy = newLabel("labelBuy", "买入日期：", 170);
            this.dateTimePickerBuy = newPicker("dateTimePickerBuy", 170, 6);
            this.labelSell = newLabel("labelSell", "卖出日期：", 200);
            this.dateTimePickerSell = newPicker("dateTimePickerSell", 200, 7);
            this.dateTimePickerSell.ShowCheckBox = true;
            this.labelLoss = newLabel("labelLoss", "平仓盈亏：", 230);
            this.textBoxLoss = newTextBox("textBoxLoss", 230, 8);
            this.labelNotes = newLabel("labelNotes", "备注：", 260);
            this.textBoxNotes = newTextBox("textBoxNotes", 260, 9);
            this.textBoxNotes.Multiline = true;
            this.textBoxNotes.Size = new Size(160, 50);
            this.buttonSure = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // buttonSure
            // 
            this.buttonSure.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonSure.FlatStyle = FlatStyle.Popup;
            this.buttonSure.ForeColor = Color.White;
            this.buttonSure.Location = new Point(60, 325);
            this.buttonSure.Name = "buttonSure";
            this.buttonSure.Size = new Size(75, 23);
            this.buttonSure.TabIndex = 10;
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
            this.buttonCancel.Location = new Point(160, 325);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CustomerStockModifyForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(290, 362);
            this.Controls.Add(this.labelStock);
            this.Controls.Add(this.comboBoxStock);
            this.Controls.Add(this.labelCost);
            this.Controls.Add(this.textBoxCost);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.textBoxCount);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.comboBoxStatus);
            this.Controls.Add(this.labelRecommend);
            this.Controls.Add(this.comboBoxRecommend);
            this.Controls.Add(this.labelBuy);
            this.Controls.Add(this.dateTimePickerBuy);
            this.Controls.Add(this.labelSell);
            this.Controls.Add(this.dateTimePickerSell);
            this.Controls.Add(this.labelLoss);
            this.Controls.Add(this.textBoxLoss);
            this.Controls.Add(this.labelNotes);
            this.Controls.Add(this.textBoxNotes);
            this.Controls.Add(this.buttonSure);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerStockModifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "客户荐股";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
