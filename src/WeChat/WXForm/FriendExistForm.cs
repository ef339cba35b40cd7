using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace Wechat.WXForm
{
    /// <summary>
    /// 加好友被拦下：这个人已经是别的员工微信号的好友（归属人、那个微信号的昵称）
    /// </summary>
    public class FriendExistForm : DotNetMagicForm
    {
        private Label labelText;
        private Button buttonOK;

        public FriendExistForm(string realname, string nikename)
        {
            InitializeComponent();
            this.labelText.Text = "该好友已经是其他员工的微信好友，不能重复添加。\n归属人：" + realname + "\n微信号：" + nikename;
        }

        private void InitializeComponent()
        {
            this.labelText = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            this.labelText.Location = new Point(12, 12);
            this.labelText.Name = "labelText";
            this.labelText.Size = new Size(280, 60);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(217, 78);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 25);
            this.buttonOK.Text = "确定";
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new Size(304, 112);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FriendExistForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "好友重复";
            this.ResumeLayout(false);
        }
    }
}
