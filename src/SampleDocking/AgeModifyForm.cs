/*
 * Lets the user edit an age in a modal dialog: the constructor fills the label and box, buttonSure
 * checks that the entry is a whole number from 0 to 100, and the caller reads the accepted value
 * through getAge after an OK result. An invalid entry shows a message and keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.util;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;

namespace SampleDocking
{
	public class AgeModifyForm : DotNetMagicForm
	{
		private IContainer components;
		private Label labelAge;
		private TextBox textBoxAge;
		private Button buttonSure;
		private Button buttonCancel;
		/// <summary>
		/// Stays -1 unless a confirmed entry passed validation, so getAge returns -1 when nothing
		/// valid was accepted.
		/// </summary>
		private int mAge = -1;

        public AgeModifyForm(string labelText, int age)
        {
            InitializeComponent();
			setLabel(labelText, age);
        }

		/// <summary>
		/// A null caption falls back to the default, and a negative age is shown as 0.
		/// </summary>
		private void setLabel(string text, int age)
        {
			if(text == null)
            {
				text = "年龄";
			}
			labelAge.Text = text + "：";
			if(age < 0)
            {
				age = 0;
			}
			textBoxAge.Text = age + "";
		}
		private void buttonSure_Click(object sender, EventArgs e)
        {
			string editText = textBoxAge.Text;
			if (Tools.isNull(editText) || !Tools.IsNumber(editText))
			{
				CrmMessageBox.Show("请输入正确的数值", "提醒窗口", MessageBoxButtons.OK);
				// Setting None stops ShowDialog from returning, so the user can correct the entry.
				this.DialogResult = DialogResult.None;
				return;
			}
			// If conversion throws, age stays -1 and the 0–100 check below rejects it.
			int age = -1;
			try
			{
				age = Convert.ToInt32(editText);
			}
			catch (Exception)
			{
			}
			// Example: "150" passes the Tools checks and converts, but fails this range check, so
			// mAge is left unchanged and the dialog stays open.
			if (age < 0 || age > 100)
			{
				CrmMessageBox.Show("请输入正确的数值", "提醒窗口", MessageBoxButtons.OK);
				this.DialogResult = DialogResult.None;
				return;
			}
			// This is the only place the OK result is set, so an OK result always comes with an
			// mAge from 0 to 100.
			mAge = age;
			this.DialogResult = DialogResult.OK;
		}

		public int getAge()
        {
			return mAge;
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelAge = new Label();
			this.textBoxAge = new TextBox();
			this.buttonSure = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// labelAge
			// 
			this.labelAge.AutoSize = true;
			this.labelAge.Location = new Point(24, 24);
			this.labelAge.Name = "labelAge";
			this.labelAge.Size = new Size(41, 12);
			this.labelAge.TabIndex = 0;
			this.labelAge.Text = "年龄：";
			// 
			// textBoxAge
			// 
			this.textBoxAge.BorderStyle = BorderStyle.FixedSingle;
			this.textBoxAge.Location = new Point(71, 20);
			this.textBoxAge.Name = "textBoxAge";
			this.textBoxAge.Size = new Size(111, 21);
			this.textBoxAge.TabIndex = 1;
			// 
			// buttonSure
			// 
			this.buttonSure.BackColor = Color.FromArgb(42, 86, 155);
			this.buttonSure.DialogResult = DialogResult.None;
			this.buttonSure.FlatStyle = FlatStyle.Popup;
			this.buttonSure.ForeColor = Color.White;
			this.buttonSure.Location = new Point(26, 62);
			this.buttonSure.Name = "buttonSure";
			this.buttonSure.Size = new Size(75, 23);
			this.buttonSure.TabIndex = 2;
			this.buttonSure.Text = "确定";
			this.buttonSure.UseVisualStyleBackColor = false;
			this.buttonSure.Click += new EventHandler(this.buttonSure_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = Color.FromArgb(42, 86, 155);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.FlatStyle = FlatStyle.Popup;
			this.buttonCancel.ForeColor = Color.White;
			this.buttonCancel.Location = new Point(107, 62);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// AgeModifyForm
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(198, 98);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSure);
			this.Controls.Add(this.textBoxAge);
			this.Controls.Add(this.labelAge);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AgeModifyForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Style = VisualStyle.Office2007Blue;
			this.Text = "修改年龄";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
