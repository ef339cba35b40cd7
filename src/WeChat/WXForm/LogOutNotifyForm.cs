using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.WeixinApp;

namespace Wechat.WXForm.WXForm
{
    /// <summary>
    /// 微信号已退出登录的提醒（手机上退出、网页版被踢下线或连接断开）
    /// </summary>
    public class LogOutNotifyForm : DotNetMagicForm
    {
        private Label labelText;
        private Button buttonOK;

        public LogOutNotifyForm(IWXAccountService was)
        {
            InitializeComponent();
            this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Width,
                Screen.PrimaryScreen.WorkingArea.Height - this.Height);
            string name = was == null || was.me == null ? "" : was.me.ShowName;
            this.labelText.Text = "微信号“" + name + "”已经退出登录，需要时请重新扫码登录。";
        }

        private void InitializeComponent()
        {
            this.labelText = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            this.labelText.Location = new Point(10, 12);
            this.labelText.Name = "labelText";
            this.labelText.Size = new Size(260, 50);
            this.buttonOK.Location = new Point(195, 68);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 25);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += delegate { this.Close(); };
            this.ClientSize = new Size(280, 100);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "LogOutNotifyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "微信退出提醒";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
