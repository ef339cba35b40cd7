/*
 * Fixed alert dialog shown when no customers are found, giving database repair steps. The OK
 * button carries DialogResult.OK and also calls Close, so it dismisses the form whether it was
 * shown modally or not.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SampleDocking
{
	public class NoCustomerAlertForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
	{					
		private System.ComponentModel.IContainer components;
		private Button buttonOK;
		private Label labelText;
		
		public NoCustomerAlertForm()
		{
            InitializeComponent();         

		}

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        	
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoCustomerAlertForm));
            this.buttonOK = new Button();
            this.labelText = new Label();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = Color.FromArgb(42, 86, 155);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.FlatStyle = FlatStyle.Popup;
            this.buttonOK.ForeColor = Color.White;
            this.buttonOK.Location = new Point(188, 127);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "我知道了";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Location = new Point(18, 19);
            this.labelText.Name = "labelText";
            this.labelText.Size = new Size(245, 84);
            this.labelText.TabIndex = 1;
            this.labelText.Text = "提示：发现整个统中一个客户都没有，如果是\r\n由于多次断电引起数据库不正常，请登admin\r\n工号，系统设置->数据库备份，看看有哪一行\r\n标红色，在标红色的行上点鼠标右键“修复\r\n数据表”，如果依旧没有解决，全选所有表，\r\n再点右键“检查状态”，没有标OK的行，都在\r\n上面点鼠标右键“修复数据表”。\r\n";
            // 
            // NoCustomerAlertForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(293, 157);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoCustomerAlertForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007Silver;
            this.Text = "错误提醒";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

	}
}
