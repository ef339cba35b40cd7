using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.solvetec.crm.objs;
using com.solvetec.crm.WeixinApp;

namespace Wechat.WXForm
{
    /// <summary>
    /// 扫码登录微信：显示二维码，手机扫描后显示头像等待确认，登录结束后关闭；
    /// 登录完成前关闭窗口即取消这次登录
    /// </summary>
    public class frmLogin : Form, IWXAccountListener
    {
        private PictureBox pictureBoxQRCode;
        private Label labelTip;
        private WXAccountService mAccount = null;
        private bool mbLoginEnd = false;

        public frmLogin()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pictureBoxQRCode = new PictureBox();
            this.labelTip = new Label();
            this.SuspendLayout();
            this.pictureBoxQRCode.Location = new Point(35, 20);
            this.pictureBoxQRCode.Name = "pictureBoxQRCode";
            this.pictureBoxQRCode.Size = new Size(230, 230);
            this.pictureBoxQRCode.SizeMode = PictureBoxSizeMode.Zoom;
            this.labelTip.Location = new Point(10, 260);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new Size(280, 40);
            this.labelTip.Text = "正在获取二维码……";
            this.labelTip.TextAlign = ContentAlignment.MiddleCenter;
            this.ClientSize = new Size(300, 310);
            this.Controls.Add(this.pictureBoxQRCode);
            this.Controls.Add(this.labelTip);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "微信登录";
            this.FormClosed += new FormClosedEventHandler(this.frmLogin_FormClosed);
            this.ResumeLayout(false);
        }

        public void setAcctount(WXAccountService account)
        {
            mAccount = account;
        }

        private void runUI(Action a)
        {
            if (this.IsDisposed)
                return;
            if (this.IsHandleCreated && this.InvokeRequired)
                this.BeginInvoke(a);
            else
                a();
        }

        private void frmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // a logged-in account goes on calling its listeners on its own thread, so the closed window stays one
            // (it ignores them) rather than change the list under that thread
            if (mAccount == null || mbLoginEnd)
                return;
            //没有登录完就关闭：取消这次登录
            mAccount.removeListener(this);
            mAccount.stop();
        }

        public void onGetQRCode(Image qrCodeImage, IWXAccountService was)
        {
            runUI(() =>
            {
                this.pictureBoxQRCode.Image = qrCodeImage;
                this.labelTip.Text = "请用手机微信扫描二维码登录";
            });
        }

        public void onUserScanQRCode(Image img, IWXAccountService was)
        {
            runUI(() =>
            {
                if (img != null)
                    this.pictureBoxQRCode.Image = img;
                this.labelTip.Text = "扫描成功，请在手机上确认登录";
            });
        }

        public void onLoginResult(int nError, IWXAccountService was)
        {
            mbLoginEnd = true;
            runUI(() =>
            {
                if (nError == 0)
                {
                    this.Close();
                    return;
                }
                this.pictureBoxQRCode.Image = null;
                this.labelTip.Text = "登录失败，请关闭后重新登录";
            });
        }

        public void onGetSelfInfo(WXUser me, IWXAccountService was) { }
        public void onGetLatestContract(List<WXUser> latest, IWXAccountService was) { }
        public void onGetAllContract(List<object> lst, IWXAccountService was) { }
        public void onNewMessage(WXMsg msg, IWXAccountService was) { }
        public void onWXLogOut(IWXAccountService was) { }
        public void onGetNewUser(WXUser newUser, IWXAccountService was) { }
        public void onLogMessage(string strModule, string msg) { }
        public int onWeixinInitComplete(IWXAccountService was) { return 0; }
        public void onGetSelfWeixinAlias(WXUser me) { }
        public void onGetBackFriendList(List<WXUser> latest, IWXAccountService was) { }
        public void onCheckQRCode(WXMsgImage msg) { }
    }
}
