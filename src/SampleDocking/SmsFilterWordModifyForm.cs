/*
 * A small dialog that adds a new SMS filter word or edits an existing one, by id. A word_id of 0,
 * which the parameterless constructor leaves in place, means a new word is added on confirm. Any
 * other id loads that word into the text box and updates it on confirm.
 */
using com.solvetec.crm.bean;
using com.solvetec.crm.dao;
using Crownwood.DotNetMagic.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace SampleDocking
{
	public class SmsFilterWordModifyForm : DotNetMagicForm
	{
		private int word_id;
		private IContainer components;
		private Label labelword;
		private TextBox SmsFilterWordTextBox_word;
		private Button SmsFilterWordButton_Enter;
		private Button SmsFilterWordButton_Cancel;
		public SmsFilterWordModifyForm()
		{
			this.InitializeComponent();
		}
		public SmsFilterWordModifyForm(int word_id)
		{
			this.word_id = word_id;
			this.InitializeComponent();
			// word_id is stored before loading, so the confirm handler later takes the update
			// branch for this record.
			this.read(word_id);
		}
		private void read(int word_id)
		{
			SmsFilterWordDB smsFilterWordDB = new SmsFilterWordDB();
			SmsFilterWordInfo smsFilterWordInfo = new SmsFilterWordInfo();
			smsFilterWordDB.get(word_id, smsFilterWordInfo);
			this.SmsFilterWordTextBox_word.Text = smsFilterWordInfo.word.ToString();
			this.Refresh();
		}
		private void SmsFilterWordButton_Enter_Click(object sender, EventArgs e)
		{
			SmsFilterWordDB smsFilterWordDB = new SmsFilterWordDB();
			SmsFilterWordInfo smsFilterWordInfo = new SmsFilterWordInfo();
			if (this.word_id == 0)
			{
				smsFilterWordInfo.word = this.SmsFilterWordTextBox_word.Text;
				smsFilterWordDB.add(smsFilterWordInfo);
			}
			else
			{
				// The stored record is loaded again before the word is overwritten, so its other
				// fields go back unchanged in the update.
				smsFilterWordDB.get(this.word_id, smsFilterWordInfo);
				smsFilterWordInfo.word = this.SmsFilterWordTextBox_word.Text;
				smsFilterWordDB.update(this.word_id, smsFilterWordInfo);
			}
			base.Close();
		}
		private void SmsFilterWordButton_Cancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// AcceptButton makes Enter confirm, and CancelButton makes Esc close without saving.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SmsFilterWordModifyForm));
			this.labelword = new Label();
			this.SmsFilterWordTextBox_word = new TextBox();
			this.SmsFilterWordButton_Enter = new Button();
			this.SmsFilterWordButton_Cancel = new Button();
			base.SuspendLayout();
			this.labelword.AutoSize = true;
			this.labelword.Location = new Point(22, 26);
			this.labelword.Name = "labelword";
			this.labelword.Size = new Size(53, 12);
			this.labelword.TabIndex = 0;
			this.labelword.Text = "过滤词：";
			this.SmsFilterWordTextBox_word.BorderStyle = BorderStyle.FixedSingle;
			this.SmsFilterWordTextBox_word.Location = new Point(70, 22);
			this.SmsFilterWordTextBox_word.Name = "SmsFilterWordTextBox_word";
			this.SmsFilterWordTextBox_word.Size = new Size(135, 21);
			this.SmsFilterWordTextBox_word.TabIndex = 1;
			this.SmsFilterWordButton_Enter.BackColor = Color.FromArgb(42, 86, 155);
			this.SmsFilterWordButton_Enter.FlatStyle = FlatStyle.Popup;
			this.SmsFilterWordButton_Enter.ForeColor = Color.White;
			this.SmsFilterWordButton_Enter.Location = new Point(22, 60);
			this.SmsFilterWordButton_Enter.Name = "SmsFilterWordButton_Enter";
			this.SmsFilterWordButton_Enter.Size = new Size(75, 23);
			this.SmsFilterWordButton_Enter.TabIndex = 2;
			this.SmsFilterWordButton_Enter.Text = "确定";
			this.SmsFilterWordButton_Enter.UseVisualStyleBackColor = false;
			this.SmsFilterWordButton_Enter.Click += new EventHandler(this.SmsFilterWordButton_Enter_Click);
			this.SmsFilterWordButton_Cancel.BackColor = Color.FromArgb(42, 86, 155);
			this.SmsFilterWordButton_Cancel.DialogResult = DialogResult.Cancel;
			this.SmsFilterWordButton_Cancel.FlatStyle = FlatStyle.Popup;
			this.SmsFilterWordButton_Cancel.ForeColor = Color.White;
			this.SmsFilterWordButton_Cancel.Location = new Point(130, 60);
			this.SmsFilterWordButton_Cancel.Name = "SmsFilterWordButton_Cancel";
			this.SmsFilterWordButton_Cancel.Size = new Size(75, 23);
			this.SmsFilterWordButton_Cancel.TabIndex = 2;
			this.SmsFilterWordButton_Cancel.Text = "取消";
			this.SmsFilterWordButton_Cancel.UseVisualStyleBackColor = false;
			this.SmsFilterWordButton_Cancel.Click += new EventHandler(this.SmsFilterWordButton_Cancel_Click);
			base.AcceptButton = this.SmsFilterWordButton_Enter;
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.FromArgb(239, 239, 242);
			base.CancelButton = this.SmsFilterWordButton_Cancel;
			base.ClientSize = new Size(231, 98);
			base.Controls.Add(this.SmsFilterWordTextBox_word);
			base.Controls.Add(this.SmsFilterWordButton_Cancel);
			base.Controls.Add(this.SmsFilterWordButton_Enter);
			base.Controls.Add(this.labelword);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SmsFilterWordModifyForm";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
			this.Text = "短信过滤词";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
