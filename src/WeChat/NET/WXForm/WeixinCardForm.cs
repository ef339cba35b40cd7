using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.objs;

namespace WeChat.NET.WXForm
{
    /// <summary>
    /// 好友发来名片的提醒：谁推荐给哪个微信号，名片的昵称、微信号和地区
    /// </summary>
    public class WeixinCardForm : DotNetMagicForm
    {
        private Label labelFrom;
        private Label labelCard;
        private Button buttonOK;

        public WeixinCardForm(WXMsgCard card, WXUser me, WXUser friend)
        {
            InitializeComponent();
            this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Width,
                Screen.PrimaryScreen.WorkingArea.Height - this.Height);
            this.labelFrom.Text = "好友" + (friend == null ? "" : friend.ShowName) + "向" + (me == null ? "" : me.ShowName) + "推荐了一张名片：";
            this.labelCard.Text = "昵称：" + card.Ver_NickName + "\n微信号：" + card.Ver_Alias
                + "\n地区：" + card.Ver_Province + " " + card.Ver_City;
        }

        private void InitializeComponent()
        {
            this.labelFrom = new Label();
            this.labelCard = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            this.labelFrom.Location = new Point(10, 10);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new Size(280, 36);
            this.labelCard.Location = new Point(10, 50);
            this.labelCard.Name = "labelCard";
            this.labelCard.Size = new Size(280, 56);
            this.buttonOK.Location = new Point(215, 112);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 25);
            this.buttonOK.Text = "知道了";
            this.buttonOK.Click += delegate { this.Close(); };
            this.ClientSize = new Size(300, 145);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.labelCard);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "WeixinCardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
