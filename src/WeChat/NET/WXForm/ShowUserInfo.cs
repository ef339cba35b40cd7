using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.objs;

namespace WeChat.NET.WXForm
{
    /// <summary>
    /// 好友资料（点聊天框标题打开）：头像、昵称、微信号、地区、签名，可修改备注
    /// </summary>
    public class ShowUserInfo : DotNetMagicForm
    {
        public event SampleDocking.onFriendRemarkChanged mFriendRemarkChanged;

        private WXUser mFriend = null;

        private PictureBox pictureBox_header;
        private Label label_nick_name;
        private Label label_alias;
        private Label label_area;
        private Label label_signature;
        private Label label_remark;
        private TextBox textBox_remark;
        private Button button_save;

        public ShowUserInfo(WXUser friend)
        {
            InitializeComponent();
            mFriend = friend;
            if (friend == null) return;
            this.Text = friend.ShowName;
            pictureBox_header.Image = friend.Icon ?? Wechat.WXForm.Properties.Resources.defaulthdr;
            label_nick_name.Text = "昵称：" + friend.NickName;
            label_alias.Text = "微信号：" + friend.Alias;
            label_area.Text = "地区：" + friend.Province + " " + friend.City;
            label_signature.Text = "签名：" + friend.Signature;
            textBox_remark.Text = friend.RemarkName ?? "";
        }

        /// <summary>
        /// 备注先改到微信上，成功后再改本地联系人和数据库
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            if (mFriend == null || mFriend.wxService == null) return;
            string s = textBox_remark.Text.Trim();
            if (s.Equals(mFriend.RemarkName ?? ""))
            {
                Close();
                return;
            }
            if (mFriend.wxService.updateRemarkByUI(mFriend, s) != 0)
            {
                CrmMessageBox.Show("修改备注失败，请稍后再试", "提醒窗口");
                return;
            }
            mFriend.wxService.updateFriendNickName(mFriend, s);
            if (mFriendRemarkChanged != null)
                mFriendRemarkChanged(mFriend);
            Close();
        }

        private void InitializeComponent()
        {
            this.pictureBox_header = new PictureBox();
            this.label_nick_name = new Label();
            this.label_alias = new Label();
            this.label_area = new Label();
            this.label_signature = new Label();
            this.label_remark = new Label();
            this.textBox_remark = new TextBox();
            this.button_save = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_header)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_header
            // 
            this.pictureBox_header.Location = new Point(12, 12);
            this.pictureBox_header.Name = "pictureBox_header";
            this.pictureBox_header.Size = new Size(64, 64);
            this.pictureBox_header.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // labels
            // 
            initLabel(this.label_nick_name, "label_nick_name", 12);
            initLabel(this.label_alias, "label_alias", 34);
            initLabel(this.label_area, "label_area", 56);
            initLabel(this.label_signature, "label_signature", 78);
            this.label_signature.Size = new Size(190, 36);
            // 
            // label_remark
            // 
            this.label_remark.AutoSize = true;
            this.label_remark.Location = new Point(12, 126);
            this.label_remark.Name = "label_remark";
            this.label_remark.Text = "备注：";
            // 
            // textBox_remark
            // 
            this.textBox_remark.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_remark.Location = new Point(56, 122);
            this.textBox_remark.MaxLength = 64;
            this.textBox_remark.Name = "textBox_remark";
            this.textBox_remark.Size = new Size(164, 21);
            // 
            // button_save
            // 
            this.button_save.BackColor = Color.FromArgb(42, 86, 155);
            this.button_save.FlatStyle = FlatStyle.Popup;
            this.button_save.ForeColor = Color.White;
            this.button_save.Location = new Point(226, 121);
            this.button_save.Name = "button_save";
            this.button_save.Size = new Size(50, 23);
            this.button_save.Text = "保存";
            this.button_save.UseVisualStyleBackColor = false;
            this.button_save.Click += new EventHandler(this.button_save_Click);
            // 
            // ShowUserInfo
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(288, 156);
            this.Controls.Add(this.pictureBox_header);
            this.Controls.Add(this.label_nick_name);
            this.Controls.Add(this.label_alias);
            this.Controls.Add(this.label_area);
            this.Controls.Add(this.label_signature);
            this.Controls.Add(this.label_remark);
            this.Controls.Add(this.textBox_remark);
            this.Controls.Add(this.button_save);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ShowUserInfo";
            this.StartPosition = FormStartPosition.Manual;
            this.Style = VisualStyle.IDE2005;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_header)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void initLabel(Label l, string name, int y)
        {
            l.AutoEllipsis = true;
            l.Location = new Point(86, y);
            l.Name = name;
            l.Size = new Size(190, 18);
        }
    }
}
