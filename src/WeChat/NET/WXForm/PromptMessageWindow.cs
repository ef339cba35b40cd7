using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace WeChat.NET.WXForm
{
    /// <summary>
    /// 屏幕右下角的提醒窗口（转账、红包等）：好友、微信号、时间、说明
    /// </summary>
    public class PromptMessageWindow : DotNetMagicForm
    {
        private Label labelTitle;
        private Label labelFriend;
        private Label labelOwner;
        private Label labelTime;
        private Label labelInfo;
        private Button buttonOK;

        public PromptMessageWindow()
        {
            InitializeComponent();
            this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Width,
                Screen.PrimaryScreen.WorkingArea.Height - this.Height);
        }

        private Label addLabel(string name, int y, int h)
        {
            Label l = new Label();
            l.Name = name;
            l.Location = new Point(10, y);
            l.Size = new Size(280, h);
            this.Controls.Add(l);
            return l;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelTitle = addLabel("labelTitle", 8, 20);
            this.labelTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.labelFriend = addLabel("labelFriend", 32, 18);
            this.labelOwner = addLabel("labelOwner", 52, 18);
            this.labelTime = addLabel("labelTime", 72, 18);
            this.labelInfo = addLabel("labelInfo", 94, 40);
            this.buttonOK = new Button();
            this.buttonOK.Location = new Point(215, 138);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 25);
            this.buttonOK.Text = "知道了";
            this.buttonOK.Click += delegate { this.Close(); };
            this.Controls.Add(this.buttonOK);
            this.ClientSize = new Size(300, 170);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "PromptMessageWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "微信提醒";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        public void reset(string strFriendName, string strOwnerName, string strTimes, string strInfo, string strTitle)
        {
            this.labelTitle.Text = strTitle;
            this.labelFriend.Text = "好友：" + strFriendName;
            this.labelOwner.Text = "微信号：" + strOwnerName;
            this.labelTime.Text = "时间：" + strTimes;
            this.labelInfo.Text = strInfo;
        }
    }
}
