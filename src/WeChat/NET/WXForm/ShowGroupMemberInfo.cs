using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using com.solvetec.crm.objs;
using SampleDocking;

namespace WeChat.NET.WXForm
{
    /// <summary>
    /// 群成员资料（群成员窗口双击、群消息头像）：昵称、群昵称、微信号、地区、签名；
    /// 可改成员备注，是好友时可私聊，不是好友时可加为好友
    /// </summary>
    public class ShowGroupMemberInfo : DotNetMagicForm
    {
        private WXUser mGroup = null;
        private WeixinGroupMembersInfo mInfo = null;
        private IWXMainUI mMainUI = null;
        private Form mOwnerForm = null;

        private PictureBox pictureBox_header;
        private Label label_nick_name;
        private Label label_display_name;
        private Label label_alias;
        private Label label_area;
        private Label label_signature;
        private Label label_remark;
        private TextBox textBox_remark;
        private Button button_save;
        private Button button_chat;
        private Button button_add_friend;

        public ShowGroupMemberInfo(WXUser group, WeixinGroupMembersInfo info, IWXMainUI mainUI, Form owner)
        {
            InitializeComponent();
            mGroup = group;
            mInfo = info;
            mMainUI = mainUI;
            mOwnerForm = owner;
            if (info == null) return;

            this.Text = info.nick_name;
            Image img = fileutils.FileUtils.FromFile(info.headerImageFileName);
            pictureBox_header.Image = img ?? info.icon ?? Wechat.WXForm.Properties.Resources.defaulthdr;
            label_nick_name.Text = "昵称：" + info.nick_name;
            label_display_name.Text = "群昵称：" + info.display_name;
            label_alias.Text = "微信号：" + info.Alias;
            label_area.Text = "地区：" + info.Province + " " + info.City;
            label_signature.Text = "签名：" + info.Signature;
            textBox_remark.Text = info.remark_name ?? "";

            WXUser friend = friendOf();
            bool isMe = group != null && group.wxService != null && group.wxService.me != null
                && info.user_name != null && info.user_name.Equals(group.wxService.me.UserName);
            button_chat.Visible = friend != null && mMainUI != null;
            button_add_friend.Visible = friend == null && !isMe;
        }

        // 这个成员若是本帐号的好友，返回好友
        private WXUser friendOf()
        {
            if (mGroup == null || mGroup.wxService == null || mInfo == null || mInfo.user_name == null) return null;
            WXUser u = mGroup.wxService.get(mInfo.user_name);
            if (u == null || u.UserName.StartsWith("@@")) return null;
            return u;
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            if (mGroup == null || mGroup.wxService == null || mInfo == null) return;
            string s = textBox_remark.Text.Trim();
            if (s.Equals(mInfo.remark_name ?? "")) return;
            if (mGroup.wxService.changeGroupMemberRemarkName(mInfo.user_name, s) != 0)
            {
                CrmMessageBox.Show("修改备注失败，请稍后再试", "提醒窗口");
                return;
            }
            mInfo.remark_name = s;
            Close();
        }

        private void button_chat_Click(object sender, EventArgs e)
        {
            WXUser friend = friendOf();
            if (friend == null || mMainUI == null) return;
            Close();
            if (mOwnerForm != null) mOwnerForm.Close();
            mMainUI.onChangeChatFriend(friend, 1);
        }

        private void button_add_friend_Click(object sender, EventArgs e)
        {
            if (mGroup == null || mGroup.wxService == null || mInfo == null) return;
            WXUser me = mGroup.wxService.me;
            string content = "我是" + (me == null ? "" : me.ShowName);
            if (mGroup.wxService.addGroupMemberVerify(content, mInfo.user_name) == 0)
                CrmMessageBox.Show("好友申请已发送", "提醒窗口");
            else
                CrmMessageBox.Show("好友申请发送失败", "提醒窗口");
        }

        private void InitializeComponent()
        {
            this.pictureBox_header = new PictureBox();
            this.label_nick_name = new Label();
            this.label_display_name = new Label();
            this.label_alias = new Label();
            this.label_area = new Label();
            this.label_signature = new Label();
            this.label_remark = new Label();
            this.textBox_remark = new TextBox();
            this.button_save = new Button();
            this.button_chat = new Button();
            this.button_add_friend = new Button();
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
            initLabel(this.label_display_name, "label_display_name", 32);
            initLabel(this.label_alias, "label_alias", 52);
            initLabel(this.label_area, "label_area", 72);
            initLabel(this.label_signature, "label_signature", 92);
            // 
            // label_remark
            // 
            this.label_remark.AutoSize = true;
            this.label_remark.Location = new Point(12, 124);
            this.label_remark.Name = "label_remark";
            this.label_remark.Text = "备注：";
            // 
            // textBox_remark
            // 
            this.textBox_remark.BorderStyle = BorderStyle.FixedSingle;
            this.textBox_remark.Location = new Point(56, 120);
            this.textBox_remark.MaxLength = 64;
            this.textBox_remark.Name = "textBox_remark";
            this.textBox_remark.Size = new Size(164, 21);
            // 
            // buttons
            // 
            initButton(this.button_save, "button_save", "保存", new Point(226, 119), new Size(50, 23), this.button_save_Click);
            initButton(this.button_chat, "button_chat", "私聊", new Point(120, 152), new Size(75, 23), this.button_chat_Click);
            initButton(this.button_add_friend, "button_add_friend", "加为好友", new Point(201, 152), new Size(75, 23), this.button_add_friend_Click);
            // 
            // ShowGroupMemberInfo
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(239, 239, 242);
            this.ClientSize = new Size(288, 186);
            this.Controls.Add(this.pictureBox_header);
            this.Controls.Add(this.label_nick_name);
            this.Controls.Add(this.label_display_name);
            this.Controls.Add(this.label_alias);
            this.Controls.Add(this.label_area);
            this.Controls.Add(this.label_signature);
            this.Controls.Add(this.label_remark);
            this.Controls.Add(this.textBox_remark);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.button_chat);
            this.Controls.Add(this.button_add_friend);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ShowGroupMemberInfo";
            this.StartPosition = FormStartPosition.Manual;
            this.Style = VisualStyle.IDE2005;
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

        private static void initButton(Button b, string name, string text, Point p, Size s, EventHandler click)
        {
            b.BackColor = Color.FromArgb(42, 86, 155);
            b.FlatStyle = FlatStyle.Popup;
            b.ForeColor = Color.White;
            b.Location = p;
            b.Name = name;
            b.Size = s;
            b.Text = text;
            b.UseVisualStyleBackColor = false;
            b.Click += click;
        }
    }
}
