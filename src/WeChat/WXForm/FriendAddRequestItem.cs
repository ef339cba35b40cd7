/*
 * One row of a friend-add request list. It holds the verification message, the current user and
 * the sender, draws the avatar, nickname and request text into a given rectangle, and owns a 32x32
 * PictureBox accept button that draw positions. reset must run before draw or a click, since both
 * read the message it stores. For messages with an alias, a click first checks whether a matching
 * contact already belongs to another account under role and property rules. If none does, it
 * raises mUserAgreeEvent, and a return of 0 marks the request as accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using com.solvetec.crm.cache;
using Wechat.WXForm.Controls;
using com.solvetec.crm.util;
using com.solvetec.crm.bean;
using com.solvetec.crm.objs;
using WeChat.NET;
using com.solvetec.crm.WeixinApp;
using System.Drawing;
using WeChat.NET.WXForm;
using EmojiLable;

namespace Wechat.WXForm
{
    class FriendAddRequestItem
    {
        /// <summary>
        /// Raised on an accept click with the message, current user and sender. A return of 0 is
        /// treated as accepted; with no subscriber the click does nothing.
        /// </summary>
        public event onClickAgreeButton mUserAgreeEvent = null;

        private PictureBox mBtn = new PictureBox();

        private WXMsgVerify mMsg = null;

        private WXUser mMeUser = null;

        private WXUser mSender = null;
         
        public FriendAddRequestItem()
        {
            mMsg = null;

            mBtn.Width = 32;
            mBtn.Height = 32;

            mBtn.SizeMode = PictureBoxSizeMode.StretchImage;

            mBtn.Image = Properties.Resources.accept;
            mBtn.BackColor = Color.Transparent;
        }

        public PictureBox button
        {
            get { return mBtn; }
        }

        /// <summary>
        /// Two requests are the same if they are the same object or have equal non-null
        /// Ver_UserName values.
        /// </summary>
        public bool isSame(WXMsgVerify msg)
        {
            if (msg == null) return false;
            if (mMsg == msg) return true;

            if (mMsg.Ver_UserName != null && msg.Ver_UserName != null && mMsg.Ver_UserName.Equals(msg.Ver_UserName)) return true;

            return false;
        }

        public void reset(WXMsgVerify msg,WXUser me,WXUser sender)
        {
            if (msg == null) return ;

            mMsg = msg;
            mBtn.Visible = true;
            mBtn.Enabled = false;

            // Is_Send 1 means already accepted: the button stays disabled and shows accept_3. Any
            // other value enables it with the normal image.
            if (mMsg.Is_Send == 1)  mBtn.Image = Properties.Resources.accept_3;
            else
            {
                mBtn.Enabled = true;
                mBtn.Image = Properties.Resources.accept;
            }

            mBtn.Tag = msg;
            // Removing the handler before adding it keeps exactly one handler when reset is called
            // repeatedly on the same item.
            mBtn.Click -= new EventHandler(onBtnClicked);
            mBtn.Click += new EventHandler(onBtnClicked);

            mMeUser = me;

            // A null sender keeps the previously stored one.
            if (sender != null)
            {
                mSender = sender;
            }
        }

        public void draw(Graphics gr, Pen p, Font f, Rectangle bound)
        {
            Image image = null;
            // The avatar is decoded from icon_data, falling back to image\defaulthdr.png under the
            // startup folder. It is disposed right after drawing.
            byte[] buffer = mMsg.icon_data;
            if (buffer != null)  image = BytesToImage(buffer);
            if (image == null)
            {
                string name = Application.StartupPath + "\\image\\defaulthdr.png";
                if (System.IO.File.Exists(name)) image = Image.FromFile(name);
            }

            if (image != null)
            {
                gr.DrawImage(image, new Rectangle(bound.X + 10, bound.Y + 10, 50, 50));
                image.Dispose();
            }

            IEmojiNameLable lb = EmojiLableApp.emojLable();
            lb.Text = mMsg.Ver_NickName;
            lb.draw(gr, f, Brushes.Black, new PointF(bound.X + 70, bound.Y + 8));
            lb.Dispose();
            lb = null;

            if (mMsg.Ver_Content != null && mMsg.Ver_Content.Length  > 0)
            {
                Font fm = new Font("微软雅黑",10);
                gr.DrawString(mMsg.Ver_Content, fm, Brushes.Black, new PointF(bound.X + 70, bound.Y + 34));
                fm.Dispose();
            }

            // The button is right-aligned, leaving room for a vertical scrollbar, and centered
            // vertically. For example, bound X 0, width 400 and scrollbar 17 put it at left 351;
            // negative values clamp to 0.
            int w = SystemInformation.VerticalScrollBarWidth;
            int x = bound.X + bound.Width - mBtn.Width - w;
            if (x < 0) x = 0;
            mBtn.Left = x;
            mBtn.Top = bound.Y + (bound.Height - mBtn.Height) / 2;
        }

        private void onBtnClicked(object sender, EventArgs e)
        {
            if (mUserAgreeEvent == null) return;

            if (mMsg.Ver_Alias != null && !mMsg.Ver_Alias.Equals(""))
            {
                CommonDataCache cache = CommonDataCache.getInstance();
                UserRoleInfo role = new UserRoleInfo();
                cache.getRoleInfo(RunContext.getInstance().user.role_id, role);

                // Parses a comma-separated list of property ids, skipping blanks and non-integers.
                // For example, "3, ,x,5" gives [3,5].
                string[] s = Config.PROPERTY_ID_CHECK_CUSTOMER_ONLY.Split(new char[] { ',' });
                List<int> li = new List<int>();
                for (int i = 0; i < s.Length; i++)
                {
                    string str = s[i].Trim();
                    if (str.Equals("")) continue;
                    try
                    {
                        int n = Convert.ToInt32(str);
                        li.Add(n);
                    }
                    catch (Exception)
                    { }
                }
                
                // The duplicate check runs only when the role is check-only or some property ids
                // are configured.
                if (role.is_check_only == 1 || li.Count > 0)
                {
                    if (mMsg == null) return;

                    com.solvetec.crm.dao.WeixinRcontactDB d = new com.solvetec.crm.dao.WeixinRcontactDB();
                    List<com.solvetec.crm.bean.WeixinRcontactInfo> list = new List<com.solvetec.crm.bean.WeixinRcontactInfo>();
                    d.getListByAlias(mMsg.Ver_Alias, list);

                    foreach (com.solvetec.crm.bean.WeixinRcontactInfo ri in list)
                    {
                        if (ri == null) continue;

                        // A contact matches if its property id is listed or, for check-only roles,
                        // if its owner user has the same role as the current user.
                        bool b = false;
                        if (li.Contains(ri.property_id)) b = true;

                        if (!b && role.is_check_only == 1)
                        {
                            int roleid = cache.getRoleIdByUserId(ri.user_id);
                            if ((roleid == role.role_id)) b = true;
                        }

                        if (b)
                        {
                            // Only a match owned by a different WeChat account blocks acceptance.
                            // A notice goes to that contact's user through SendSms.add, a dialog
                            // shows the owner's real name and nickname, and the method returns
                            // without accepting.
                            if (ri.owner_uin != mMeUser.Uin)
                            {
                                string realname = "";
                                string nikename = "";

                                UserWeixinInfo info = new UserWeixinInfo();
                                cache.getUserWeixin(ri.owner_uin, info);
                                nikename = info.nick_name;
                                realname = cache.getUserRealName(info.user_id);
								
                                string asd = "好友重复添加  好友名称：";
                                if (!ri.content.Equals(""))  asd += ri.content;
                                else asd += ri.nick_name;
                                asd += "  添加的微信：" + cache.getWeixinNumber(((WXMsg)mMsg).UIN) + "  归属人：" + cache.getUserRealName(((WXMsg)mMsg).User_id) + cache.getGroupName(((WXMsg)mMsg).Group_id);
                                SendSms.add(asd, ri.user_id);

                                FriendExistForm fm = new FriendExistForm(realname, nikename);
                                fm.ShowDialog();
                                return;
                            }
                        }
                    }
                }
            }

            // The button is disabled while the handler runs and re-enabled with the normal image
            // when the result is non-zero.
            mBtn.Enabled = false;
            if (mUserAgreeEvent(mMsg, mMeUser, mSender) == 0)
            {
                mBtn.Image = Properties.Resources.accept_3;
                mMsg.Is_Send = 1;
            }
            else
            {
                mBtn.Enabled = true;
                mBtn.Image = Properties.Resources.accept;
            }
            
        }

        public void Dispose()
        {
            if (mBtn != null) mBtn.Dispose();

            mMsg = null;
            mBtn = null;
        }

        private System.Drawing.Image BytesToImage(byte[] buffer)
        {
            try
            {
                if (buffer == null) return null;

                // The stream is left open because Image.FromStream needs it for the image's
                // lifetime. Any decode error returns null, so draw falls back to the default
                // avatar.
                System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer);
                System.Drawing.Image image = System.Drawing.Image.FromStream(ms);

                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
