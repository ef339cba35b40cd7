using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace SampleDocking
{
    partial class CustomerExportForm
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxField;
        private RadioButton radioButtonFieldBase;
        private RadioButton radioButtonFieldContact;
        private RadioButton radioButtonFieldAll;
        private GroupBox groupBoxFormat;
        private RadioButton radioButtonExcel;
        private RadioButton radioButtonTxt;
        private GroupBox groupBoxRange;
        private RadioButton radioButtonRangeSelect;
        private RadioButton radioButtonRangePage;
        private RadioButton radioButtonRangeQuery;
        private RadioButton radioButtonRangeAll;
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

        private RadioButton newRadio(string name, string text, int x, int y, bool check)
        {
            RadioButton radio = new RadioButton();
            radio.AutoSize = true;
            radio.Location = new Point(x, y);
            radio.Name = name;
            radio.Text = text;
            radio.Checked = check;
            return radio;
        }

        private GroupBox newGroup(string name, string text, int y, int height)
        {
            GroupBox group = new GroupBox();
            group.Location = new Point(12, y);
            group.Name = name;
            group.Size = new Size(336, height);
            group.Text = text;
            return group;
        }

        private void InitializeComponent()
        {
            this.groupBoxField = newGroup("groupBoxField", "导出字段", 10, 50);
            this.radioButtonFieldBase = newRadio("radioButtonFieldBase", "基本资料", 12, 20, true);
            this.radioButtonFieldContact = newRadio("radioButtonFieldContact", "联系方式", 112, 20, false);
            this.radioButtonFieldAll = newRadio("radioButtonFieldAll", "全部资料", 212, 20, false);
            this.groupBoxField.Controls.Add(this.radioButtonFieldBase);
            this.groupBoxField.Controls.Add(this.radioButtonFieldContact);
            this.groupBoxField.Controls.Add(this.radioButtonFieldAll);

            this.groupBoxFormat = newGroup("groupBoxFormat", "导出格式", 66, 50);
            this.radioButtonExcel = newRadio("radioButtonExcel", "Excel文件(*.xls)", 12, 20, true);
            this.radioButtonTxt = newRadio("radioButtonTxt", "文本文件(*.txt)", 172, 20, false);
            this.groupBoxFormat.Controls.Add(this.radioButtonExcel);
            this.groupBoxFormat.Controls.Add(this.radioButtonTxt);

            this.groupBoxRange = newGroup("groupBoxRange", "导出范围", 122, 74);
            this.radioButtonRangeSelect = newRadio("radioButtonRangeSelect", "选择的客户", 12, 20, true);
            this.radioButtonRangePage = newRadio("radioButtonRangePage", "当前搜索页", 172, 20, false);
            this.radioButtonRangeQuery = newRadio("radioButtonRangeQuery", "当前条件的全部结果", 12, 46, false);
            this.radioButtonRangeAll = newRadio("radioButtonRangeAll", "全部客户", 172, 46, false);
            this.groupBoxRange.Controls.Add(this.radioButtonRangeSelect);
            this.groupBoxRange.Controls.Add(this.radioButtonRangePage);
            this.groupBoxRange.Controls.Add(this.radioButtonRangeQuery);
            this.groupBoxRange.Controls.Add(this.radioButtonRangeAll);

            this.buttonSure = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // buttonSure
            // 
            this.buttonSure.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonSure.FlatStyle = FlatStyle.Popup;
            this.buttonSure.ForeColor = Color.White;
            this.buttonSure.Location = new Point(100, 210);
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
            this.buttonCancel.FlatStyle = FlatStyle.Popup;
            this.buttonCancel.ForeColor = Color.White;
            this.buttonCancel.Location = new Point(190, 210);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CustomerExportForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(360, 246);
            this.Controls.Add(this.groupBoxField);
            this.Controls.Add(this.groupBoxFormat);
            this.Controls.Add(this.groupBoxRange);
            this.Controls.Add(this.buttonSure);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerExportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Blue;
            this.Text = "导出客户资料";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
