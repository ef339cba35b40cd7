namespace Wechat.WXForm
{
    partial class ErrorAlertForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.labelText = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button_OK = new System.Windows.Forms.Button();
            this.button_CANCEL = new System.Windows.Forms.Button();
            this.label_time_count = new System.Windows.Forms.Label();
            this.label_user = new System.Windows.Forms.Label();
            this.label_uin = new System.Windows.Forms.Label();
            this.label_weixin_number = new System.Windows.Forms.Label();
            this.textBox_weixin_number = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(25, 21);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(251, 40);
            this.labelText.TabIndex = 1;
            this.labelText.Text = "text";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_OK.ForeColor = System.Drawing.Color.White;
            this.button_OK.Location = new System.Drawing.Point(70, 105);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(61, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_CANCEL
            // 
            this.button_CANCEL.BackColor = System.Drawing.Color.FromArgb(42, 86, 155);
            this.button_CANCEL.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_CANCEL.ForeColor = System.Drawing.Color.White;
            this.button_CANCEL.Location = new System.Drawing.Point(166, 105);
            this.button_CANCEL.Name = "button_CANCEL";
            this.button_CANCEL.Size = new System.Drawing.Size(61, 23);
            this.button_CANCEL.TabIndex = 2;
            this.button_CANCEL.Text = "取消";
            this.button_CANCEL.UseVisualStyleBackColor = false;
            this.button_CANCEL.Click += new System.EventHandler(this.button_CANCEL_Click);
            // 
            // label_time_count
            // 
            this.label_time_count.AutoSize = true;
            this.label_time_count.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_time_count.ForeColor = System.Drawing.Color.Red;
            this.label_time_count.Location = new System.Drawing.Point(269, 0);
            this.label_time_count.Name = "label_time_count";
            this.label_time_count.Size = new System.Drawing.Size(36, 28);
            this.label_time_count.TabIndex = 3;
            this.label_time_count.Text = "25";
            // 
            // label_user
            // 
            this.label_user.AutoSize = true;
            this.label_user.Location = new System.Drawing.Point(25, 68);
            this.label_user.Name = "label_user";
            this.label_user.Size = new System.Drawing.Size(65, 12);
            this.label_user.TabIndex = 4;
            this.label_user.Text = "归属工号：";
            this.label_user.Visible = false;
            // 
            // label_uin
            // 
            this.label_uin.AutoSize = true;
            this.label_uin.Location = new System.Drawing.Point(157, 68);
            this.label_uin.Name = "label_uin";
            this.label_uin.Size = new System.Drawing.Size(59, 12);
            this.label_uin.TabIndex = 5;
            this.label_uin.Text = "微信UIN：";
            this.label_uin.Visible = false;
            // 
            // label_weixin_number
            // 
            this.label_weixin_number.AutoSize = true;
            this.label_weixin_number.Location = new System.Drawing.Point(25, 68);
            this.label_weixin_number.Name = "label_weixin_number";
            this.label_weixin_number.Size = new System.Drawing.Size(53, 12);
            this.label_weixin_number.TabIndex = 6;
            this.label_weixin_number.Text = "微信号：";
            this.label_weixin_number.Visible = false;
            // 
            // textBox_weixin_number
            // 
            this.textBox_weixin_number.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_weixin_number.Location = new System.Drawing.Point(80, 64);
            this.textBox_weixin_number.Name = "textBox_weixin_number";
            this.textBox_weixin_number.Size = new System.Drawing.Size(196, 21);
            this.textBox_weixin_number.TabIndex = 7;
            this.textBox_weixin_number.Visible = false;
            // 
            // ErrorAlertForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(239, 239, 242);
            this.ClientSize = new System.Drawing.Size(305, 138);
            this.Controls.Add(this.textBox_weixin_number);
            this.Controls.Add(this.label_weixin_number);
            this.Controls.Add(this.label_uin);
            this.Controls.Add(this.label_user);
            this.Controls.Add(this.label_time_count);
            this.Controls.Add(this.button_CANCEL);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.labelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorAlertForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Style = (Crownwood.DotNetMagic.Common.VisualStyle)4;
            this.Text = "CrmMessageBox";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ErrorAlertForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_CANCEL;
        private System.Windows.Forms.Label label_time_count;
        private System.Windows.Forms.Label label_user;
        private System.Windows.Forms.Label label_uin;
        private System.Windows.Forms.Label label_weixin_number;
        private System.Windows.Forms.TextBox textBox_weixin_number;
    }
}
